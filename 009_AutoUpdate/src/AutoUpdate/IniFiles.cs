/*
 * Parses an INI file once, in the constructor, into one dictionary per section, and then answers
 * every read from memory without opening the file again. Each line is trimmed first. Blank lines
 * and lines starting with ';' are skipped, a line starting with '[' opens or reopens a section,
 * and a 'key=value' line goes into the current section. _sectionNames keeps the sections in the
 * order they first appear, for IniGetAllSectionNames, while _sections gives case-insensitive
 * lookup for IniReadvalue.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace AutoUpdate
{
    /// <summary>
    /// INI文件读取（托管代码，不调用kernel32，Mono下可用）
    /// 节名和键名不区分大小写，重复的节或键以第一个为准，以;开头的行为注释
    /// </summary>
    public class IniFiles
    {
        public string FileName;

        /// <summary>
        /// Holds the section names in first-seen order, kept beside _sections because the
        /// dictionary does not guarantee its enumeration order.
        /// </summary>
        private readonly List<string> _sectionNames = new List<string>();
        private readonly Dictionary<string, Dictionary<string, string>> _sections =
            new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// 从文件加载ini，文件不存在时为空
        /// </summary>
        /// <param name="iniPath">ini文件路径</param>
        public IniFiles(string iniPath)
        {
            FileName = iniPath;
            if (!File.Exists(iniPath))
                return;

            Dictionary<string, string> current = null;
            // Decodes with Encoding.Default, so how non-ASCII text reads depends on the platform's
            // default encoding.
            foreach (string raw in File.ReadAllLines(iniPath, Encoding.Default))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == ';')
                    continue;

                if (line[0] == '[')
                {
                    int end = line.IndexOf(']');
                    // Takes the text up to the first ']': "[ Main ] x" gives "Main", "[Main" gives
                    // "Main", and "[]" gives an empty name, which still becomes a section.
                    string name = (end > 0 ? line.Substring(1, end - 1) : line.Substring(1)).Trim();
                    // A repeated header reopens the existing dictionary, so keys from both blocks
                    // merge and the earlier value of a key wins.
                    if (!_sections.TryGetValue(name, out current))
                    {
                        current = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        _sections.Add(name, current);
                        _sectionNames.Add(name);
                    }
                    continue;
                }

                int eq = line.IndexOf('=');
                // Skips lines before any header, lines without '=', and lines whose '=' comes
                // first (an empty key); "a=b=c" splits at the first '=' into key "a" and value
                // "b=c".
                if (current == null || eq <= 0)
                    continue;
                string key = line.Substring(0, eq).Trim();
                if (!current.ContainsKey(key))
                    current.Add(key, line.Substring(eq + 1).Trim());
            }
        }

        /// <summary>
        /// 读取ini中某节某键的值，没有时返回空字符串
        /// </summary>
        public string IniReadvalue(string section, string key)
        {
            // An unknown section or key gives an empty string, the same as a key with an empty
            // value; a null section or key throws ArgumentNullException from the dictionary.
            Dictionary<string, string> values;
            string value;
            if (_sections.TryGetValue(section, out values) && values.TryGetValue(key, out value))
                return value;
            return string.Empty;
        }

        /// <summary>
        /// 读取ini中所有的节名
        /// </summary>
        public string[] IniGetAllSectionNames()
        {
            // Returns a new array each call, so callers cannot change the stored list.
            return _sectionNames.ToArray();
        }
    }
}
