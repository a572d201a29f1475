using Xunit;

namespace Reviewer.Tests
{
    public class ConversionTests
    {
        private static string Convert(string game)
        {
            using (FrmMain frmMain = new FrmMain())
            {
                new HGNXHelper().ReadSGFFile(frmMain, Helpers.StubGame(game));
                return string.Join(" ", Helpers.Get<string[]>(frmMain, "gameFields"));
            }
        }

        [Fact]
        public void ConvertsPlacementsMovesPassesAndResults()
        {
            Helpers.FreshDatabase();
            // A move, a pass, a drop to the upper left; no queen surrounded is a draw.
            Assert.Equal(Helpers.AliceBob, Convert("2010/HV-alice-bob-2010-03-14-1412.sgf"));
            // All six directions around the white queen, which ends surrounded: black wins.
            Assert.Equal("HV-frank-gina-2011-06-20-0102 hive frank gina 0-1 0:05:00 0:04:45 0,-999,-999,0,0,0 14,-999,-999,2,0,1 3,-999,-999,-2,0,1 17,-999,-999,4,0,1 6,-999,-999,-1,-1,1 20,-999,-999,1,-1,1 8,-999,-999,-1,1,1 22,-999,-999,1,1,1",
                Convert("2011/HV-frank-gina-2011-06-20-0102.sgf"));
            // A beetle moving on top, a pass, and the black ladybug at index 26.
            Assert.Equal(Helpers.GinaHarry, Convert("2011/HV-gina-harry-2011-07-01-0005.sgf"));
            // Player 1 resigned.
            Assert.Equal("HV-dave-erin-2010-04-02-0031 hive dave erin 1-0 0:02:05 0:02:40 10,-999,-999,0,0,0 24,-999,-999,2,0,1 0,-999,-999,-1,1,1 14,-999,-999,3,-1,1 3,-999,-999,-2,0,1 17,-999,-999,4,0,1",
                Convert("2010/HV-dave-erin-2010-04-02-0031.sgf"));
        }
    }
}
