using System.Collections.Generic;

namespace iutility
{
    /// <summary>
    /// Named string values that keep the order in which they were set; SetLTCXData writes them to
    /// the drawing in that order.
    /// </summary>
    public class DataMap
    {
        private readonly List<string> keys = new List<string>();
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public void SetStrParam(string key, string value)
        {
            if (!values.ContainsKey(key))
                keys.Add(key);
            values[key] = value;
        }

        public IEnumerable<string> GetKeys()
        {
            return keys.ToArray();
        }

        public string GetStrParam(string key)
        {
            string value;
            return values.TryGetValue(key, out value) ? value : null;
        }
    }
}
