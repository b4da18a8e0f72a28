// Stand-in for the I2 Localization add-on's LocalizationManager (outside code that no registry serves):
// the terms of Resources/I2Languages.csv, header "Key,<language>,<language>...", the first language
// the starting one.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        private static List<string> languages;
        private static Dictionary<string, List<string>> terms;
        private static string currentLanguage;

        /// <summary>
        /// Setting it localizes every active Localize again.
        /// </summary>
        public static string CurrentLanguage
        {
            get
            {
                Load();
                return currentLanguage;
            }
            set
            {
                Load();
                currentLanguage = value;
                foreach (Localize localize in Localize.Active.ToArray())
                    localize.OnLocalize();
            }
        }

        /// <summary>
        /// The current language's text; null for a term missing from the table.
        /// </summary>
        public static string GetTranslation(string Term)
        {
            Load();
            int column = languages.IndexOf(CurrentLanguage);
            if (Term == null || !terms.TryGetValue(Term, out List<string> row) || column < 0 || column >= row.Count)
                return null;
            return row[column];
        }

        public static List<string> GetAllLanguages(bool SkipDisabled = true)
        {
            Load();
            return new List<string>(languages);
        }

        private static void Load()
        {
            if (terms != null)
                return;
            terms = new Dictionary<string, List<string>>();
            string[] lines = File.ReadAllLines(Path.Combine(System.AppContext.BaseDirectory, "Resources", "I2Languages.csv"));
            List<string> header = Fields(lines[0]);
            languages = header.GetRange(1, header.Count - 1);
            currentLanguage = languages[0];
            for (int i = 1; i < lines.Length; i++)
            {
                List<string> row = Fields(lines[i]);
                if (row.Count > 1)
                    terms[row[0]] = row.GetRange(1, row.Count - 1);
            }
        }

        /// <summary>
        /// One CSV line; a quoted field may hold commas and doubled quotes.
        /// </summary>
        private static List<string> Fields(string line)
        {
            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (quoted && c == '"' && i + 1 < line.Length && line[i + 1] == '"')
                    field.Append(line[++i]);
                else if (c == '"')
                    quoted = !quoted;
                else if (c == ',' && !quoted)
                {
                    fields.Add(field.ToString());
                    field.Clear();
                }
                else
                    field.Append(c);
            }
            fields.Add(field.ToString());
            return fields;
        }
    }
}
