// Stand-in for I2 Localization: a term's text comes from the CSV "I2Languages" under Resources,
// one "term,text" a row (the text may be quoted); a term with no row is shown as itself.
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
    public static class ScriptLocalization
    {
        private static Dictionary<string, string> texts;

        public static string Get(string term)
        {
            if (texts == null)
                texts = Load();
            return term != null && texts.TryGetValue(term, out string text) ? text : term;
        }

        private static Dictionary<string, string> Load()
        {
            Dictionary<string, string> rows = new Dictionary<string, string>();
            TextAsset csv = Resources.Load<TextAsset>("I2Languages");
            if (csv == null)
                return rows;

            foreach (string line in csv.text.Split('\n'))
            {
                string row = line.TrimEnd('\r');
                int comma = row.IndexOf(',');
                if (comma <= 0)
                    continue;
                string text = row.Substring(comma + 1);
                if (text.Length > 1 && text[0] == '"' && text[text.Length - 1] == '"')
                    text = text.Substring(1, text.Length - 2).Replace("\"\"", "\"");
                rows[row.Substring(0, comma)] = text;
            }
            return rows;
        }
    }
}
