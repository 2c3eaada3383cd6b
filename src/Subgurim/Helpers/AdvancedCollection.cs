using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;

namespace Subgurim.Helpers
{
    /// <summary>
    /// Ordered list of items, each a value with an optional name, written as
    /// StartOfCollection + name NameValueSeparator value, joined by NameValuesSeparator +
    /// EndOfCollection. An item added with a false condition is not kept at all. A value given
    /// the type string is written in single quotes; a bool is written in lower case; numbers are
    /// written with '.' as decimal separator; anything else is written as its ToString.
    /// </summary>
    [Serializable]
    public class AdvancedCollection
    {
        private readonly List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>>();

        private string _startOfCollection = string.Empty;
        private string _endOfCollection = string.Empty;
        private string _nameValueSeparator = "=";
        private string _nameValuesSeparator = "&";

        public string StartOfCollection
        {
            get { return _startOfCollection; }
            set { _startOfCollection = value; }
        }

        public string EndOfCollection
        {
            get { return _endOfCollection; }
            set { _endOfCollection = value; }
        }

        public string NameValueSeparator
        {
            get { return _nameValueSeparator; }
            set { _nameValueSeparator = value; }
        }

        public string NameValuesSeparator
        {
            get { return _nameValuesSeparator; }
            set { _nameValuesSeparator = value; }
        }

        public bool HasElements
        {
            get { return items.Count > 0; }
        }

        /// <summary>
        /// The named items, with their values as they are written.
        /// </summary>
        public NameValueCollection NameValueCollection
        {
            get
            {
                NameValueCollection nvc = new NameValueCollection();
                foreach (KeyValuePair<string, string> item in items)
                {
                    if (item.Key != null) nvc.Add(item.Key, item.Value);
                }
                return nvc;
            }
        }

        public void Add(object value) { Add(null, value, true, null); }
        public void Add(object value, bool condition) { Add(null, value, condition, null); }
        public void Add(object value, Type type) { Add(null, value, true, type); }
        public void Add(string value, Type type) { Add(null, value, true, type); }
        public void Add(object value, bool condition, Type type) { Add(null, value, condition, type); }
        public void Add(string name, object value) { Add(name, value, true, null); }
        public void Add(string name, object value, bool condition) { Add(name, value, condition, null); }
        public void Add(string name, object value, Type type) { Add(name, value, true, type); }

        public void Add(string name, object value, bool condition, Type type)
        {
            if (condition)
            {
                items.Add(new KeyValuePair<string, string>(name, Format(value, type)));
            }
        }

        public void Clear()
        {
            items.Clear();
        }

        /// <summary>
        /// Adds every element as a bare value.
        /// </summary>
        public void Fill(IEnumerable values)
        {
            foreach (object value in values)
            {
                Add(value);
            }
        }

        /// <summary>
        /// Reads text written with the same separators back into named items; pieces without a
        /// name or a value are skipped.
        /// </summary>
        public void FillFromString(string source)
        {
            if (string.IsNullOrEmpty(source)) return;

            if (StartOfCollection.Length > 0 && source.StartsWith(StartOfCollection)) source = source.Substring(StartOfCollection.Length);
            if (EndOfCollection.Length > 0 && source.EndsWith(EndOfCollection)) source = source.Substring(0, source.Length - EndOfCollection.Length);

            foreach (string nameValue in source.Split(new string[] { NameValuesSeparator }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] pair = nameValue.Split(new string[] { NameValueSeparator }, StringSplitOptions.None);
                if (pair.Length >= 2 && pair[0].Length > 0 && pair[1].Length > 0)
                {
                    items.Add(new KeyValuePair<string, string>(pair[0], pair[1]));
                }
            }
        }

        private static string Format(object value, Type type)
        {
            if (type == typeof(string)) return string.Format("'{0}'", value);
            if (value == null) return string.Empty;
            if (value is bool || type == typeof(bool)) return value.ToString().ToLower();
            if (value is IFormattable) return ((IFormattable)value).ToString(null, System.Globalization.CultureInfo.InvariantCulture);
            return value.ToString();
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder(StartOfCollection);
            for (int i = 0; i < items.Count; i++)
            {
                if (i > 0) sb.Append(NameValuesSeparator);
                if (items[i].Key != null) sb.Append(items[i].Key).Append(NameValueSeparator);
                sb.Append(items[i].Value);
            }
            return sb.Append(EndOfCollection).ToString();
        }
    }
}
