/*
 * Computes member points from the JenFenXinxi section of the ini file and from the member and
 * teshusp tables, and adds introducer bonuses to MemBer. Each method creates its own SqlDB and
 * INIClass, so calls share no state.
 */
using mrmf;
using System;
using DataAccess;

namespace mrmf
{
    public class PointCalculator
    {
        INIClass ini = new INIClass();
        public bool GetJiFenBool(string biaoshi)
        {
            bool b = false;
            // True only when putongJifen is exactly "true" and the trimmed chuzhiguice value
            // equals biaoshi.
            if (ini.IniReadValue("JenFenXinxi", "putongJifen") == "true" && ini.IniReadValue("JenFenXinxi", "chuzhiguice").ToString().Trim().Equals(biaoshi))
            {
                b = true;
            }
            return b;
        }
        public double GetPtJiFen(double ble, int xuhao, double jiyifen)
        {
            INIClass ini = new INIClass();
            double hjf = 0.0; SqlDB sq = new SqlDB();
            if (ini.IniReadValue("JenFenXinxi", "putongJifen") == "true")
            {
                double ljxf = double.Parse(ini.IniReadValue("JenFenXinxi", "leijijine"));
                // The count is nonzero only if the member row exists and its 累计消费 plus this
                // purchase reaches leijijine; for example leijijine 100, 累计消费 80 and ble 30
                // passes, and then jiyifen 10 gives 3 points.
                string sum2 = "select count(累计消费) from member where 序号='" + xuhao + "' and (累计消费+" + ble + ")>=" + ljxf + ""; int su = sq.GetFanHui(sum2);
                if (su > 0)
                {
                    if (jiyifen > 0) { hjf = ble / jiyifen; }
                }
            }

            return hjf;
        }
        public double GetTsSpJf(double geshu, string bianhao)
        {
            INIClass ini = new INIClass(); SqlDB sq = new SqlDB();
            double hjf = 0.0; System.Data.DataSet ds = sq.GetDataSet("select * from teshusp where 商品主键='" + SqlText(bianhao) + "'");
            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < geshu; i++)
                {
                    // Each pass stores the same product, so the result is 获得积分 of the first
                    // matching row times geshu, e.g. 3 × 2 = 6, and 0 when geshu is 0 or less.
                    hjf = double.Parse(ds.Tables[0].Rows[0]["获得积分"].ToString()) * geshu;
                }
            }
            return hjf;
        }
        public void AwardIntroducerPoints(double jifen, string bianhao)
        {
            SqlDB sq = new SqlDB(); INIClass ini = new INIClass();
            double j = 0.0;
            if (ini.IniReadValue("JenFenXinxi", "jieshaoyibool") == "true")
            {
                if (sq.GetFanHui("select count(*) from MemBer where 序号='" + SqlText(bianhao) + "' and 介绍人<>''") > 0)
                {
                    j = double.Parse(ini.IniReadValue("JenFenXinxi", "jieshaoyi"));
                    // Convert.ToInt32 rounds to the nearest even integer: jifen 25 with jieshaoyi
                    // 10 gives 2, and jifen 35 gives 4.
                    int bro = Convert.ToInt32(jifen / j);
                    sq.TianJia("update MemBer set 会员积分=会员积分+'" + bro + "' where 序号 in (select 介绍人 from member where 序号='" + SqlText(bianhao.ToString().Trim()) + "')");
                }
            }
        }

        public void SetTuJiHy(string jiesharencode)
        {
            double j = 0.0;
            SqlDB sq = new SqlDB(); INIClass ini = new INIClass();
            if (ini.IniReadValue("JenFenXinxi", "jieshaoerbool") == "true")
            {
                j = double.Parse(ini.IniReadValue("JenFenXinxi", "jieshaoer"));
                sq.TianJia("update MemBer set 会员积分=会员积分+'" + j + "' where 序号 in (select 介绍人 from member where 序号='" + SqlText(jiesharencode) + "')");
            }
        }

        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
