namespace SGSQLDB
{
    /// <summary>
    /// PrintClass 所用的数据库类名：即 DataAccess.SqlDB。
    /// </summary>
    public class DataBase : DataAccess.SqlDB
    {
        /// <summary>
        /// 查询返回的行数。
        /// </summary>
        public int getValue(string sql)
        {
            return GetDataSet(sql).Tables[0].Rows.Count;
        }
    }

    /// <summary>
    /// PrintClass 所用的 ini 类名：即 mrmf.INIClass，INIClass(path) 指定文件。
    /// </summary>
    public class IniClass : mrmf.INIClass
    {
        public void INIClass(string path)
        {
            inipath = path;
        }
    }
}
