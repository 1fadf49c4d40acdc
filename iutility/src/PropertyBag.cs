using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace iutility
{
    /// <summary>
    /// The setting values behind Properties. The settings file (properties.config) is an
    /// appSettings-style XML file: every &lt;add key="..." value="..." /&gt; element anywhere in it
    /// gives one key and its value; a later key of the same name replaces an earlier one.
    /// </summary>
    public class PropertyBag
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        // owner is the Properties instance the values belong to; the bag keeps them itself.
        public void Load(object owner, string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            foreach (XmlElement add in doc.GetElementsByTagName("add"))
            {
                if (add.HasAttribute("key"))
                    values[add.GetAttribute("key")] = add.GetAttribute("value");
            }
        }

        // A key the file does not hold gives null.
        public string Get(string key)
        {
            string value;
            return values.TryGetValue(key, out value) ? value : null;
        }

        // A missing or non-numeric value throws.
        public int GetInt(string key)
        {
            return int.Parse(Get(key), CultureInfo.InvariantCulture);
        }

        public void Clear()
        {
            values.Clear();
        }
    }
}
