using System.Collections;
using System.Linq;

namespace PeldeNia
{
    /// <summary>The forms of the CAD product search that the TelmeNix cleanup calls.</summary>
    public partial class Regfun
    {
        /// <summary>
        /// Runs doAutoCAD for one registry key, collecting what it finds into entries
        /// (string[] { product, folder, key, version }) instead of Vars.acadList.
        /// </summary>
        public void doAutoCADReturn(string curKey, ref ArrayList entries)
        {
            ArrayList found = Vars.acadList;
            Vars.acadList = entries;
            try
            {
                doAutoCAD(curKey);
            }
            finally
            {
                entries = Vars.acadList;
                Vars.acadList = found;
            }
        }

        /// <summary>The CAD product registry keys found under curKey.</summary>
        public string[] GetRegKeydoCAD(string curKey)
        {
            ArrayList entries = new ArrayList();
            doAutoCADReturn(curKey, ref entries);
            return entries.Cast<string[]>().Select(e => e[2]).ToArray();
        }
    }
}
