using System;
using System.Collections.Generic;
using DataAccess;
using mrmf;

namespace Tests
{
    /// <summary>
    /// Test helpers: reads the database through the program's SqlDB, and changes settings in the
    /// program's SGJXCPOS.ini for the length of a test.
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
        private readonly INIClass ini = new INIClass();
        private readonly List<string[]> old = new List<string[]>();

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
