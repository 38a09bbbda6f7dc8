// A config table read from CSV text: the header row names the row type's properties, each further row becomes
// one item with its cells converted to the property types, keyed by the text of its first column; items keep the
// file's row order. Cells may be quoted ("a, b", "say ""hi"""); a list property takes its values separated by '|',
// a Vector3 its x|y|z.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace RalviTor.Utils.CVS
{
    /// <summary>
    /// T is the concrete table class itself, so the static LoadConfig can create and fill that
    /// exact type; DataConfigBase&lt;SkuConfig&gt;.LoadConfig(text) builds a SkuConfig.
    /// </summary>
    public abstract class DataConfigBase<T> where T : DataConfigBase<T>
    {
        protected OrderedDictionary<string, IConfigItem> itemSets = new OrderedDictionary<string, IConfigItem>();

        public abstract string GetCsvFile();

        protected abstract Type GetItemType();

        /// <summary>
        /// The true argument lets Activator use a non-public parameterless constructor of T; the
        /// filled table comes back as object, so the caller casts it.
        /// </summary>
        public static object LoadConfig(string csvText)
        {
            T config = (T)Activator.CreateInstance(typeof(T), true);
            config.Load(csvText);
            return config;
        }

        /// <summary>
        /// Clears the old items first, so a second Load replaces the table instead of adding to it;
        /// empty or blank text leaves it empty.
        /// </summary>
        public void Load(string csvText)
        {
            itemSets.Clear();
            List<List<string>> rows = ParseCsv(csvText);
            if (rows.Count == 0)
            {
                return;
            }
            Type itemType = GetItemType();
            List<string> header = rows[0];
            PropertyInfo[] properties = new PropertyInfo[header.Count];
            for (int i = 0; i < header.Count; i++)
            {
                // Header names are trimmed, then matched case-sensitively against public instance
                // properties, so a column "id" does not find ID.
                properties[i] = itemType.GetProperty(header[i].Trim(), BindingFlags.Public | BindingFlags.Instance);
                if (properties[i] == null)
                {
                    // An unmatched column only logs a warning, and its cells are skipped in every
                    // row.
                    Debug.LogWarning(GetCsvFile() + ": " + itemType.Name + " has no property " + header[i]);
                }
            }
            for (int r = 1; r < rows.Count; r++)
            {
                List<string> cells = rows[r];
                IConfigItem item = (IConfigItem)Activator.CreateInstance(itemType);
                // A short row leaves the remaining properties at their defaults; cells past the
                // header's width are ignored.
                for (int i = 0; i < cells.Count && i < properties.Length; i++)
                {
                    if (properties[i] != null)
                    {
                        // A cell that cannot be converted, such as "abc" for an int, throws out of
                        // Load, since nothing here catches it.
                        properties[i].SetValue(item, Convert(cells[i], properties[i].PropertyType));
                    }
                }
                // cells always has at least one entry, because ParseCsv adds the last cell at each
                // line end; the key is that cell untrimmed, so " 7" is not found by
                // GetItemById(7).
                itemSets[cells[0]] = item;
            }
        }

        protected IConfigItem _GetItemById(object id)
        {
            IConfigItem item;
            // The id becomes invariant text, so 7 and "7" look up the same row.
            itemSets.TryGetValue(System.Convert.ToString(id, CultureInfo.InvariantCulture), out item);
            return item;
        }

        private static object Convert(string text, Type type)
        {
            if (type == typeof(string))
            {
                return text;
            }
            // Lists are split before any trimming and each part is converted on its own: "1|2|3"
            // gives [1, 2, 3] for List<int>, string parts keep their spaces, and a blank cell
            // gives an empty list.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                if (text.Trim().Length > 0)
                {
                    foreach (string part in text.Split('|'))
                    {
                        list.Add(Convert(part, type.GetGenericArguments()[0]));
                    }
                }
                return list;
            }
            text = text.Trim();
            if (text.Length == 0)
            {
                // After trimming, an empty cell gives the type's default: 0, false or Vector3.zero
                // for value types, null for others.
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            if (type == typeof(bool))
            {
                // Only "1" or "true" in any letter case give true; "0", "yes" and "false" all give
                // false.
                return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
            }
            if (type == typeof(Vector3))
            {
                string[] xyz = text.Split('|');
                // Needs three parts, so "1|2" throws IndexOutOfRangeException.
                return new Vector3(float.Parse(xyz[0], CultureInfo.InvariantCulture), float.Parse(xyz[1], CultureInfo.InvariantCulture), float.Parse(xyz[2], CultureInfo.InvariantCulture));
            }
            // Other types, such as int and float, use invariant culture, so "1.5" parses the same
            // on any device locale.
            return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        // Rows of cells; blank lines are skipped and a leading byte-order mark is dropped.
        private static List<List<string>> ParseCsv(string text)
        {
            List<List<string>> rows = new List<List<string>>();
            List<string> row = new List<string>();
            StringBuilder cell = new StringBuilder();
            bool quoted = false;
            bool rowHasText = false;
            // Skipping a leading byte-order mark keeps the first header name matching its
            // property.
            int start = text.Length > 0 && text[0] == '\uFEFF' ? 1 : 0;
            // The loop runs one step past the end and reads a virtual '\n' there, so the last line
            // is flushed even without a trailing newline.
            for (int i = start; i <= text.Length; i++)
            {
                char c = i < text.Length ? text[i] : '\n';
                if (quoted)
                {
                    // Inside quotes a doubled quote stands for one quote, and commas, '\r' and
                    // newlines stay in the cell, so a quoted cell may span lines.
                    if (c == '"' && i + 1 < text.Length && text[i + 1] == '"')
                    {
                        cell.Append('"');
                        i++;
                    }
                    else if (c == '"')
                    {
                        quoted = false;
                    }
                    else
                    {
                        cell.Append(c);
                    }
                }
                else if (c == '"')
                {
                    // A quote opens quoting even mid-cell, so a"b,c"d reads as the single cell
                    // ab,cd.
                    quoted = true;
                    rowHasText = true;
                }
                else if (c == ',')
                {
                    row.Add(cell.ToString());
                    cell.Clear();
                    rowHasText = true;
                }
                else if (c == '\n')
                {
                    row.Add(cell.ToString());
                    cell.Clear();
                    // A line of only whitespace is dropped, but a line holding just a quoted empty
                    // cell "" is kept.
                    if (rowHasText)
                    {
                        rows.Add(row);
                    }
                    row = new List<string>();
                    rowHasText = false;
                }
                else if (c != '\r')
                {
                    cell.Append(c);
                    rowHasText |= !char.IsWhiteSpace(c);
                }
            }
            return rows;
        }
    }
}
