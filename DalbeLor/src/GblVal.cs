using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace DalbeLor
{
    /// <summary>
    /// Values shared by the plug-in and its two palettes: the stege and ränna size lists, the
    /// component list read from XML, and the XML read/write used by import and export.
    /// </summary>
    public static class GblVal
    {
        public static List<ComponentItem> listsizes2d;
        public static List<ComponentItem> listsizesranna2d;
        public static Component3DList Globalcomponents;
        public static string configFilename;

        public static bool Is64BitOperatingSystem
        {
            get { return Environment.Is64BitOperatingSystem; }
        }

        /// <summary>
        /// Reads an XML file written by XmlSerializer. Returns null when the file is missing or
        /// does not hold a T.
        /// </summary>
        public static T DeserialiseObject<T>(string path) where T : class
        {
            try
            {
                using (StreamReader reader = new StreamReader(path))
                {
                    return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the lists named in names ("Stege 2D", "Ränna 2D") into file as one
        /// Component3DList, each as a Component3D of type "stege" or "ranna" in draw mode "2d".
        /// </summary>
        public static void Export(string file, List<string> names)
        {
            Component3DList export = new Component3DList();
            export.Components = new List<Component3D>();

            foreach (string name in names)
            {
                if (name.ToLower() == "stege 2d")
                {
                    export.Components.Add(new Component3D() { ComponentType = "stege", Drawmode = "2d", List = listsizes2d.Select(v => v.ItemString).ToList() });
                }
                else if (name.ToLower() == "ränna 2d")
                {
                    export.Components.Add(new Component3D() { ComponentType = "ranna", Drawmode = "2d", List = listsizesranna2d.Select(v => v.ItemString).ToList() });
                }
            }

            using (StreamWriter writer = new StreamWriter(file))
            {
                new XmlSerializer(typeof(Component3DList)).Serialize(writer, export);
            }
        }
    }
}
