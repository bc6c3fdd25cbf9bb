/*
 * Writes a temporary INI file with one line per parsing rule, then checks the values that the
 * default parser, a case-insensitive parser and a parser with '#' as comment character each
 * return. It also checks the shared Empty instance and that a missing file throws.
 */
using System;
using System.IO;
using Xunit;

namespace SwissArmyKnife.Tests
{
    public class IniParserTests
    {
        private static string WriteIni()
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, new[]
            {
                "; note=skipped",
                "top=level",
                "[ db ]",
                "Host = \"local host\"",
                "a=b=c",
                "port=1",
                "port=2",
                "no equals here",
                "#port=3",
            });
            return file;
        }

        [Fact]
        public void ParsesSectionsKeysAndValuesByTheFilesRules()
        {
            string file = WriteIni();
            try
            {
                var ini = new IniParser(file);
                // Keys before the first section header belong to a section that null and "" both
                // address.
                Assert.Equal("level", ini[null, "top"]);
                Assert.Equal("level", ini["", "top"]);
                // Spaces inside the brackets and around '=' are trimmed, and the surrounding
                // quotes are removed.
                Assert.Equal("local host", ini["db", "Host"]);
                // Only the first '=' splits a line, so later ones stay in the value.
                Assert.Equal("b=c", ini["db", "a"]);
                Assert.Equal("2", ini["db", "port"]);
                // With ';' as the comment character, "#port=3" is an ordinary key named "#port".
                Assert.Equal("3", ini["db", "#port"]);
                Assert.Equal("none", ini.GetValue("db", "no equals here", "none"));
                Assert.Equal("none", ini.GetValue("", "; note", "none"));
                // Lookup is case-sensitive by default, and the indexer returns "" where GetValue
                // would return its default.
                Assert.Equal("", ini["DB", "host"]);
                Assert.Throws<ArgumentNullException>(() => ini["db", null]);

                Assert.Equal("local host", new IniParser(file, true)["DB", "host"]);

                // With '#' as the comment character, the ';' line becomes key "; note" and the
                // "#port" line is dropped.
                var hashComments = new IniParser(file, '#');
                Assert.Equal("skipped", hashComments["", "; note"]);
                Assert.Equal("none", hashComments.GetValue("db", "#port", "none"));
            }
            finally
            {
                // Runs even when an assertion fails, so the temporary file is always removed.
                File.Delete(file);
            }
        }

        [Fact]
        public void EmptyGivesTheDefaultAndAMissingFileThrows()
        {
            Assert.Equal("none", IniParser.Empty.GetValue("db", "Host", "none"));
            Assert.Equal("", IniParser.Empty["db", "Host"]);
            Assert.Throws<FileNotFoundException>(() => new IniParser(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini")));
        }
    }
}
