using System;
using System.Collections.Generic;
using DataAccess;

namespace Tests
{
    /// <summary>
    /// Test helpers: reads the database through the program's SqlDB; Settings changes the program's
    /// ini files for the length of a test.
    /// </summary>
    public static class Db
    {
        public static string Value(string sql)
        {
            return new SqlDB().GetDataSet(sql).Tables[0].Rows[0][0].ToString();
        }

        public static double Number(string sql)
        {
            return Convert.ToDouble(Value(sql));
        }

        public static bool Run(string sql)
        {
            return new SqlDB().TianJia(sql);
        }
    }

    public sealed class Settings : IDisposable
    {
        private readonly SGSQLDB.IniClass ini = new SGSQLDB.IniClass();
        private readonly List<string[]> old = new List<string[]>();

        /// <summary>Changes SGJXCPOS.ini, or the named ini file beside the program.</summary>
        public Settings(string file = "SGJXCPOS.ini")
        {
            ini.INIClass(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), file));
        }

        /// <summary>Sets section/key pairs: Set("JenFenXinxi", "putongJifen", "true", ...).</summary>
        public Settings Set(string section, params string[] keyValues)
        {
            for (int i = 0; i < keyValues.Length; i += 2)
            {
                old.Add(new[] { section, keyValues[i], ini.IniReadValue(section, keyValues[i]) });
                ini.IniWriteValue(section, keyValues[i], keyValues[i + 1]);
            }
            return this;
        }

        public void Dispose()
        {
            for (int i = old.Count - 1; i >= 0; i--)
                ini.IniWriteValue(old[i][0], old[i][1], old[i][2]);
        }
    }
}
