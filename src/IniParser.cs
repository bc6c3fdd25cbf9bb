namespace SwissArmyKnife
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// This class provides simple parsing of INI files.
    /// </summary>
    public sealed class IniParser
    {
        /// <summary>
        /// Shared instance with no entries, so every lookup on it falls back to the default value.
        /// </summary>
        public static readonly IniParser Empty = new IniParser();

        #region Operators

        /// <summary>
        /// Retrieves the value of a key within the specified section. Returns string.Empty if the key is not found.
        /// </summary>
        /// <param name="section">Specifies a section from the INI file.</param>
        /// <param name="key">Specifies a key from the INI file.</param>
        /// <returns>Returns the value associated with the key within the specified section.</returns>
        public string this[string section, string key] => GetValue(section, key, "");

        #endregion Operators

        /// <summary>
        /// Keys are stored as "[section]key", so one flat dictionary holds all sections; "[db]host"
        /// and "[]host" never collide.
        /// </summary>
        private readonly Dictionary<string, string> _dictionary;

        #region Constructors

        /// <summary>
        /// Uses the default comparer, which is ordinal and case-sensitive, matching the Empty
        /// instance's needs since it holds nothing.
        /// </summary>
        private IniParser() => _dictionary = new Dictionary<string, string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="IniParser"/> class with a specified INI file
        /// and case-sensitivity setting for key names, using ';' as the comment delimiter.
        /// </summary>
        /// <param name="file">Specifies an INI file.</param>
        /// <param name="ignoreCase">Determines whether key names are case-sensitive. True = case-insensitive; false = case-sensitive.</param>
        public IniParser(string file, bool ignoreCase) :
            this(file, ';', ignoreCase)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="IniParser"/> class with a specified INI file, 
        /// comment delimiter, and case-sensitivity setting for key names.
        /// </summary>
        /// <param name="file">Specifies an INI file.</param>
        /// <param name="commentDelimiter">Specifies the character that delimits comments within the specified file.</param>
        /// <param name="ignoreCase">Determines whether key names are case-sensitive. True = case-insensitive; false = case-sensitive.</param>
        public IniParser(string file, char commentDelimiter = ';', bool ignoreCase = false)
        {
            // The comparer applies to the whole composite key, so ignoreCase also makes section
            // names case-insensitive.
            _dictionary = new Dictionary<string, string>(ignoreCase ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal);

            // A missing or unreadable file throws from here; no partial instance is returned.
            using (var reader = new StreamReader(file))
            {
                string line;
                // Keys seen before any section header are stored under "[]", reachable with a null
                // or empty section name.
                string section = null;

                while ((line = reader.ReadLine()) != null)
                {
                    // Trim the line
                    line = line.Trim();

                    // Skip empty lines and comment lines
                    if (line.Length == 0 || line[0] == commentDelimiter)
                        continue;

                    // check if the section is declared here
                    if (line[0] == '[')
                    {
                        // Only the first ']' ends the header; text after it, such as a trailing
                        // comment, is ignored.
                        int idx_current_section = line.IndexOf(']');

                        // A line starting with '[' but lacking ']' is not a header and falls
                        // through to key parsing, so "[a=b" yields key "[a".
                        if (idx_current_section != -1)
                        {
                            // For "[ db ]" this takes " db " and trims it to "db".
                            var current_section = line.Substring(1, idx_current_section - 1).Trim();

                            // don't allow [] as section name
                            if (string.IsNullOrEmpty(current_section))
                                continue;

                            // An empty header such as "[]" leaves the previous section in effect.
                            section = current_section;
                            continue;
                        }
                    }

                    // Find the first equals in the line
                    int idx_equal = line.IndexOf('=');
                    // Lines without '=' are silently ignored.
                    if (idx_equal == -1)
                    {
                        continue;
                    }

                    // Extract the key value pairs from the line.
                    string key = line.Substring(0, idx_equal).TrimEnd();
                    // Splitting at the first '=' keeps later '=' characters in the value, so
                    // "a=b=c" gives "b=c".
                    string value = line.Substring(idx_equal + 1).TrimStart();

                    // set key only if the name is not empty
                    if (!string.IsNullOrEmpty(key))
                    {
                        // Section is null before any header, and concatenation turns that into
                        // "[]".
                        key = "[" + section + "]" + key;

                        // remove surrounding quotes from the value
                        int length = value.Length;
                        // Length must exceed 1 so a lone '"' is kept rather than stripped to
                        // nothing; '""' becomes empty.
                        if (length > 1 && value[0] == '"' && value[length - 1] == '"')
                            value = value.Substring(1, length - 2);

                        // A repeated key in the same section overwrites, so the last occurrence
                        // wins.
                        if (_dictionary.ContainsKey(key))
                            _dictionary[key] = value;
                        else
                            _dictionary.Add(key, value);
                    }
                }
            }
        }
        #endregion Constructors

        #region Public methods

        /// <summary>
        /// Returns the value for the given section, key pair. Returns defaultValue if the key is not found.
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Key name</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns></returns>
        public string GetValue(string section, string key, string defaultValue = "") => TryGetValue(section, key, out string value) ? value : defaultValue;

        /// <summary>
        /// Gets the value for the given section, key pair.
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Key name</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        private bool TryGetValue(string section, string key, out string value)
        {
            // A null section is accepted and maps to the "[]" prefix, matching keys defined before
            // any header.
            if (key == null)
                throw new ArgumentNullException(nameof(key));

            // The key must be built exactly as the constructor builds it, or lookups miss.
            return _dictionary.TryGetValue("[" + section + "]" + key, out value);
        }

        #endregion Public methods
    }
}
