/*
 * Checks that the INI reader and writer match section and key names without regard to case, read a
 * missing key or section as an empty string, and add a section that does not yet exist.
 */
using System.IO;
using Xunit;

namespace Tests
{
    public class IniTests
    {
        [Fact]
        public void ReadsAndWritesWithoutRegardToCase()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "[XTXX]\nzh=admin\n[SET]\nShiF=true\n");
            SGSQLDB.IniClass ini = new SGSQLDB.IniClass();
            ini.INIClass(path);
            Assert.Equal("admin", ini.IniReadValue("XtXX", "ZH"));
            Assert.Equal("", ini.IniReadValue("XTXX", "XingMing"));
            Assert.Equal("", ini.IniReadValue("JenFenXinxi", "zh"));

            ini.IniWriteValue("xtxx", "XingMing", "管理员");
            ini.IniWriteValue("set", "shif", "false");
            ini.IniWriteValue("JenFenXinxi", "leijijine", "100");
            Assert.Equal("管理员", ini.IniReadValue("XTXX", "XingMing"));
            Assert.Equal("false", ini.IniReadValue("SET", "ShiF"));
            Assert.Equal("100", ini.IniReadValue("JenFenXinxi", "leijijine"));
            Assert.Equal("admin", ini.IniReadValue("XTXX", "zh"));
            // Seven lines: the four written first, 管理员 added under XTXX, ShiF changed in place,
            // and a new JenFenXinxi header with its one key.
            Assert.Equal(7, File.ReadAllLines(path).Length);
            File.Delete(path);
        }
    }
}
