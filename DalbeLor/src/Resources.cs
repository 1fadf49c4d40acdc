using System.Drawing;

namespace DalbeLor.Properties1
{
    /// <summary>
    /// The palettes' pictures. The product's image files are not in the repository, so each is
    /// a blank white placeholder of the picture boxes' size.
    /// </summary>
    internal class Resources
    {
        private static Bitmap ladder2d;
        private static Bitmap ladder3d;

        internal static Bitmap ladder2d_white
        {
            get { return ladder2d ?? (ladder2d = Blank()); }
        }

        internal static Bitmap ladder3d_white
        {
            get { return ladder3d ?? (ladder3d = Blank()); }
        }

        private static Bitmap Blank()
        {
            Bitmap bitmap = new Bitmap(143, 100);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
            }
            return bitmap;
        }
    }
}
