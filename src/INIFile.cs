using System;
using System.IO;


namespace MCXShape
{
    /// <summary>
    /// Reads values from a Windows-style ini file ([section] headers and key=value lines).
    /// Section and key names match without regard to case, as on Windows.
    /// </summary>
    public class INIFile
    {
        private string m_Path;

        public INIFile(string path)
        {
            m_Path = path;
        }

        /// <summary>
        /// Returns the value of key in section, trimmed of surrounding blanks and of one pair of
        /// enclosing quotes. The first matching section and key win. defaultValue is returned
        /// when the file, the section or the key is missing.
        /// </summary>
        public string Read(string section, string key, string defaultValue)
        {
            if (!File.Exists(m_Path))
            {
                return defaultValue;
            }

            bool inSection = false;
            foreach (string rawLine in File.ReadAllLines(m_Path))
            {
                string line = rawLine.Trim();
                if (line.Length == 0 || line.StartsWith(";"))
                {
                    continue;
                }

                if (line.StartsWith("["))
                {
                    // Past the wanted section there is nothing more to find.
                    if (inSection)
                    {
                        break;
                    }
                    int close = line.IndexOf(']');
                    string name = (close > 0) ? line.Substring(1, close - 1) : line.Substring(1);
                    inSection = string.Equals(name.Trim(), section, StringComparison.OrdinalIgnoreCase);
                    continue;
                }

                if (!inSection)
                {
                    continue;
                }

                int eq = line.IndexOf('=');
                if (eq < 0)
                {
                    continue;
                }
                if (string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    string value = line.Substring(eq + 1).Trim();
                    if (value.Length >= 2
                        && ((value[0] == '"' && value[value.Length - 1] == '"')
                            || (value[0] == '\'' && value[value.Length - 1] == '\'')))
                    {
                        value = value.Substring(1, value.Length - 2);
                    }
                    return value;
                }
            }
            return defaultValue;
        }
    }
}
