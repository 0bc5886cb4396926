/*
 * Prints a named report when printing is switched on in SetPrint.ini. It reads the template bytes
 * for prname from the 报表文件 table and writes them to a .frx file beside the executable. It then
 * fills a data set, either from a SELECT over the object named prname or, for 交班一, from the stored
 * procedure dbo.未交班, and prints the prepared FastReport report to the configured printer.
 * SetPrint.ini supplies the on switch, titles, footers, printer name and jifen; SGJXCPOS.ini
 * supplies the connection string, operator name and zh code.
 */
using System;

using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.IO;
using FastReport;


namespace mrmf
{
    public class PrintClass
    {
        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' SQL literal, e.g. a'b becomes
        /// a''b; null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        public static void dayingdb(string prname, string where)
        {

            try
            {
                SGSQLDB.IniClass DYini = new SGSQLDB.IniClass();
                SGSQLDB.DataBase DB = new SGSQLDB.DataBase();
                SGSQLDB.IniClass SGJini = new SGSQLDB.IniClass();
                DYini.INIClass(Path.GetDirectoryName(Application.ExecutablePath) + "/SetPrint.ini");
                SGJini.INIClass(Path.GetDirectoryName(Application.ExecutablePath) + "/SGJXCPOS.ini");


                // bool.Parse accepts only True or False in any letter case; any other value
                // throws, and the outer catch shows the message. When the value is False the
                // method does nothing.
                if (bool.Parse(DYini.IniReadValue("SET", "ShiF")))
                {
                    // Continues only when DB.getValue returns a positive result for this report
                    // name; otherwise the method ends without a message.
                    if (DB.getValue("select * from 报表文件 where xname='" + SqlText(prname) + "'") > 0)
                    {
                        // Later runs for the same report overwrite this file, because it is opened
                        // with FileMode.Create.
                        String strfrx = Application.StartupPath + @"\" + prname + ".frx";
                        SqlDataReader objResult = null;
                        SGSQLDB.IniClass SGini = new SGSQLDB.IniClass();
                        SGini.INIClass(Path.GetDirectoryName(Application.ExecutablePath) + "/SGJXCPOS.ini");
                        SqlConnection conn = new SqlConnection();
                        conn.ConnectionString = SGini.IniReadValue("SqlGet", "SqlCon").ToString();
                        conn.Open();
                        SqlCommand cmd = new SqlCommand();
                        cmd.Connection = conn;
                        cmd.CommandType = CommandType.Text;
                        // The first column of the first matching row is taken as the raw template
                        // bytes.
                        cmd.CommandText = "select wenjiang from 报表文件 where xname=@xname";
                        cmd.Parameters.Add("@xname", SqlDbType.NVarChar).Value = prname;
                        objResult = cmd.ExecuteReader();
                        byte[] by = null;
                        if (objResult.Read())
                        {
                            by = (byte[])objResult[0];
                        }

                        FileStream fs = new FileStream(strfrx, FileMode.Create);
                        BinaryWriter bw = new BinaryWriter(fs);
                        bw.Write(by, 0, by.Length);
                        bw.Close();
                        fs.Close();
                        conn.Close();

                        Report mreport = new Report();
                        System.Data.DataSet ds = new System.Data.DataSet();
                        // For every name but 交班一, five constant columns are added to each row: two
                        // titles and two footers from SetPrint.ini, plus the operator name. The
                        // template can bind them like data fields. where is appended right after
                        // prname with no space, so it must carry its own leading space and
                        // keyword. For example, " where id=5" gives "from X where id=5".
                        if (prname != "交班一")
                        {
                            string Cmd = "";
                            
                            Cmd = "select *, '"+SqlText(DYini.IniReadValue("SET","Biaotiy"))+"' AS 标题一, '"+SqlText(DYini.IniReadValue("SET","Biaotie"))+"' AS 标题二, '"+SqlText(DYini.IniReadValue("SET","Zhujiaoy"))+"' AS 注脚一, '"+SqlText(DYini.IniReadValue("SET","Zhujiaoe"))+"' AS 注脚二,'"+SqlText(SGJini.IniReadValue("XTXX","XingMing").ToString())+@"' as  操作员 from " + prname + @"" + where + "";

                            if(prname=="添加会员一")
                            {
                            // This variant also adds an empty 操作日期 column.
                            Cmd = "select *, '"+SqlText(DYini.IniReadValue("SET","Biaotiy"))+"' AS 标题一, '"+SqlText(DYini.IniReadValue("SET","Biaotie"))+"' AS 标题二, '"+SqlText(DYini.IniReadValue("SET","Zhujiaoy"))+"' AS 注脚一, '"+SqlText(DYini.IniReadValue("SET","Zhujiaoe"))+"' AS 注脚二,'"+SqlText(SGJini.IniReadValue("XTXX","XingMing").ToString())+@"' as  操作员,'' as 操作日期 from " + prname + @"" + where + "";

                            }
                            if (prname == "计次一")
                            {
                                Cmd = "select *, '"+SqlText(DYini.IniReadValue("SET","Biaotiy"))+"' AS 标题一, '"+SqlText(DYini.IniReadValue("SET","Biaotie"))+"' AS 标题二, '"+SqlText(DYini.IniReadValue("SET","Zhujiaoy"))+"' AS 注脚一, '"+SqlText(DYini.IniReadValue("SET","Zhujiaoe"))+"' AS 注脚二,'"+SqlText(SGJini.IniReadValue("XTXX","XingMing").ToString())+@"' as  操作员 from " + prname + @"" + where + "";


                            }
                         ds = DB.GetDataSet(Cmd);

                        }
                        if (prname == "交班一")
                        { 
                            // 交班一 fills the data set from dbo.未交班, passing the zh value from
                            // SGJXCPOS.ini as @rencode, instead of using DB.GetDataSet.
                            SqlConnection myConnection = new SqlConnection(SGJini.IniReadValue("SqlGet", "SqlCon").ToString());
                            SqlCommand myCommand = new SqlCommand("dbo.未交班", myConnection);
                            myCommand.CommandType = CommandType.StoredProcedure;
                            myConnection.Open();
                            myCommand.Parameters.Add("@rencode", SqlDbType.NVarChar, 50).Value = SGJini.IniReadValue("XTXX", "zh").ToString();
                            SqlDataAdapter myDataAdapter = new SqlDataAdapter();
                            myDataAdapter.SelectCommand = myCommand;
                            myDataAdapter.Fill(ds);
                            myConnection.Close();
                        }

                        
                        // Only the first result table is used. A copy of it is registered as 报表数据,
                        // which must match the data source name in the template. That source is
                        // enabled before Prepare so the report binds it.
                        DataTable DT = ds.Tables[0].Copy();
                        mreport.Load(strfrx);
                        mreport.RegisterData(DT, "报表数据");
                        
                        mreport.GetDataSource("报表数据").Enabled = true;
                        mreport.Prepare();

                        PrinterSettings settings = new PrinterSettings();
                        // Mono 对未安装的打印机名抛出 NullReferenceException，IsValid 照样为 false
                        try { settings.PrinterName = DYini.IniReadValue("SET", "PrintJ"); } catch (NullReferenceException) { }
                        // If the printer is invalid, a message is shown and nothing prints; the
                        // .frx file stays on disk.
                        if (settings.IsValid)
                        {
                            try
                            {

                                // PrintPrepared runs once per unit of jifen, which is parsed again
                                // on every pass. A value of 0 prints nothing but still deletes the
                                // file, and a value that is not a number throws into the catch
                                // below.
                                for (int i = 0; i < int.Parse(DYini.IniReadValue("SET", "jifen")); i++)
                                {
                                    mreport.PrintPrepared(settings);
                                }
                                ////删除临时文件
                                FileInfo fi = new FileInfo(strfrx);
                                // The file is deleted only after every print call succeeds, so an
                                // exception while printing leaves it in place.
                                fi.Delete();
                            }
                            catch (Exception err)
                            {
                                MessageBox.Show(err.Message.ToString().Trim(), "系统提示：", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        else
                        {
                            MessageBox.Show("指定的打印机无效！", "系统提示：", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }



                    }

                }
                
            }
            catch (Exception ex)
            {
                // An exception whose message is exactly 操作成功完成 is ignored; any other message is
                // shown.
                if (ex.Message.ToString() != "操作成功完成")
                {
                    MessageBox.Show(ex.Message.ToString(), "系统提示：", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
    }
}
