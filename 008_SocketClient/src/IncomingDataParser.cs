/*
 * Parses a text reply made of name=value lines into a command string and parallel lists of
 * lowercase names and values, then answers lookups by name. DecodeProtocolText must run for each
 * reply before any lookup; it clears the previous names and values, so one instance holds one
 * message at a time. The typed GetValue overloads find the first entry whose name matches and
 * convert it, returning false when the name is missing or the text does not parse. The list
 * overload returns every value for a repeated name.
 */
using System;
using System.Collections.Generic;

namespace SocketClient
{
    public class IncomingDataParser
    {
        string m_header;
        string m_command;

        //参数名称
        List<string> m_names;
        /// <summary>
        /// Parallel to m_names: m_values[i] belongs to m_names[i].
        /// </summary>
        List<string> m_values;

        public string Header
        {
            get { return m_header; }
        }
        public string Command
        {
            get { return m_command; }
        }
        public List<string> Names
        {
            get { return m_names; }
        }
        public List<string> Values
        {
            get { return m_values; }
        }

        //构造
        public IncomingDataParser()
        {
            m_names = new List<string>();
            m_values = new List<string>();
        }

        //解释协议文本
        //如果成功返回true,否则返回false
        public bool DecodeProtocolText(string protocolText)
        {
            // m_header is emptied and never filled here; m_command is not reset, so text with no
            // command line keeps the previous command.
            m_header = "";
            m_names.Clear();
            m_values.Clear();

            // Text without ProtocolKey.ReturnWrap is rejected before parsing, which leaves the
            // lists empty.
            int firstReturnWrap = protocolText.IndexOf(ProtocolKey.ReturnWrap);
            if (firstReturnWrap < 0) return false;

            // Replacing '\n' with a space lets "\r\n" line ends split on '\r'; the leading space
            // this leaves on the next line is removed when the name is trimmed.
            protocolText = protocolText.Replace('\n', ' ');

            string[] lines = protocolText.Split('\r');
            if (lines.Length < 2) return false;

            for (int i = 0; i < lines.Length; ++i)
            {
                // A line without '=' yields a single part and is skipped.
                string[] parts = lines[i].Split('=');
                if (parts.Length > 1)
                {
                    if (parts[0].Trim().Equals(ProtocolKey.Command, StringComparison.CurrentCultureIgnoreCase))
                    {
                        // The command value is kept untrimmed, as every other value is.
                        m_command = parts[1];
                        continue;
                    }

                    if (parts.Length > 2)
                    {
                        m_names.Add(parts[0].Trim().ToLower());

                        string value = parts[1];
                        // Rejoins values that contain '=': "data=a=b" splits into three parts and
                        // stores the name "data" with the value "a=b".
                        for (int j = 2; j < parts.Length; ++j) value += "=" + parts[j];

                        m_values.Add(value);
                    }
                    else
                    {
                        m_names.Add(parts[0].Trim().ToLower());
                        m_values.Add(parts[1]);
                    }
                }

            }

            return true;
        }

        //获取参数的值
        public bool GetValue(string protocolKey, ref string value)
        {
            // IndexOf returns the first match, so with a repeated name only its first value is
            // seen; the list overload returns all of them.
            int i = m_names.IndexOf(protocolKey.ToLower());
            if (i > -1)
            {
                value = m_values[i];
                return true;
            }

            return false;
        }

        //获取参数的值
        public List<string> GetValue(string protocolKey)
        {
            List<string> lst = new List<string>();
            for (int i = 0; i < m_names.Count; i++)
            {
                if (protocolKey.Equals(m_names[i], StringComparison.CurrentCultureIgnoreCase))
                    lst.Add(m_values[i]);
            }
            return lst;
        }

        public bool GetValue(string protocolKey, ref Int16 value)
        {
            int i = m_names.IndexOf(protocolKey.ToLower());
            if (i > -1)
            {
                try
                {
                    // Parse throws before the assignment, so on failure the caller's value stays
                    // unchanged.
                    value = Int16.Parse(m_values[i]);
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            return false;
        }

        public bool GetValue(string protocolKey, ref Int32 value)
        {
            int i = m_names.IndexOf(protocolKey.ToLower());
            if (i > -1)
            {
                try
                {
                    value = Int32.Parse(m_values[i]);
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            return false;
        }

        public bool GetValue(string protocolKey, ref Int64 value)
        {
            int i = m_names.IndexOf(protocolKey.ToLower());
            if (i > -1)
            {
                try
                {
                    value = Int64.Parse(m_values[i]);
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            return false;
        }

        public bool GetValue(string protocolKey, ref float value)
        {
            int i = m_names.IndexOf(protocolKey.ToLower());
            if (i > -1)
            {
                try
                {
                    // float and double parse with the current culture, so the decimal separator
                    // follows the machine's settings.
                    value = float.Parse(m_values[i]);
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            return false;
        }

        public bool GetValue(string protocolKey, ref double value)
        {
            int i = m_names.IndexOf(protocolKey.ToLower());
            if (i > -1)
            {
                try
                {
                    value = double.Parse(m_values[i]);
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            return false;
        }
    }
}
