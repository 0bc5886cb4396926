/*
 * Checks the point calculator against member rows in the database: ordinary points depend on the
 * chosen payment kind and a spending threshold, special goods give fixed points per piece, and
 * introducers gain points only while their switches are on.
 */
using mrmf;
using Xunit;

namespace Tests
{
    public class PointCalculatorTests
    {
        private static double Points(string xh)
        {
            // A member's points by 序号, read fresh after each award.
            return Db.Number("select 会员积分 from member where 序号='" + xh + "'");
        }

        [Fact]
        public void OrdinaryPointsOnlyOnceTheTotalReachesTheThreshold()
        {
            PointCalculator pc = new PointCalculator();
            // Set 100 above member 1's accumulated spending, so only a large enough bill crosses
            // it.
            string threshold = (Db.Number("select 累计消费 from member where 序号='1'") + 100).ToString();
            using (new Settings().Set("JenFenXinxi", "putongJifen", "true", "chuzhiguice", "卡内余额", "leijijine", threshold))
            {
                Assert.True(pc.GetJiFenBool("卡内余额"));
                // Only the payment kind set as chuzhiguice earns points.
                Assert.False(pc.GetJiFenBool("现金"));
                // The threshold is 100 above member 1's total: a bill of 150 reaches it, one of 50 does not.
                Assert.Equal(15.0, pc.GetPtJiFen(150, 1, 10));
                Assert.Equal(0.0, pc.GetPtJiFen(50, 1, 10));
            }
            using (new Settings().Set("JenFenXinxi", "putongJifen", "false", "leijijine", "0"))
            {
                Assert.False(pc.GetJiFenBool("卡内余额"));
                // With the switch off nothing is given, even with a zero threshold.
                Assert.Equal(0.0, pc.GetPtJiFen(150, 1, 10));
            }
        }

        [Fact]
        public void SpecialGoodsGiveTheirPointsPerPiece()
        {
            PointCalculator pc = new PointCalculator();
            // Goods 4 gives 5 per piece, so 3 pieces give 15; goods 1 gives none.
            Assert.Equal(15.0, pc.GetTsSpJf(3, "4"));
            Assert.Equal(0.0, pc.GetTsSpJf(3, "1"));
        }

        [Fact]
        public void IntroducerIsRewardedOnlyWhenItsSwitchIsOn()
        {
            PointCalculator pc = new PointCalculator();
            double before = Points("1");
            using (new Settings().Set("JenFenXinxi", "jieshaoyibool", "true", "jieshaoyi", "10", "jieshaoerbool", "true", "jieshaoer", "5"))
            {
                pc.AwardIntroducerPoints(35, "2");   // member 2 was introduced by member 1: 3.5 rounds to 4
                Assert.Equal(before + 4, Points("1"));
                pc.AwardIntroducerPoints(35, "1");   // member 1 has no introducer
                // Adds jieshaoer's 5 to member 1 as introducer of member 2: 4 + 5 = 9 in all.
                pc.SetTuJiHy("2");
                Assert.Equal(before + 9, Points("1"));
            }
            using (new Settings().Set("JenFenXinxi", "jieshaoyibool", "false", "jieshaoerbool", "false"))
            {
                pc.AwardIntroducerPoints(35, "2");
                pc.SetTuJiHy("2");
                // With both switches off, neither call changes the points.
                Assert.Equal(before + 9, Points("1"));
            }
        }
    }
}
