/*
 * Checks how games and their opening moves reach the Games and Openings tables, both through
 * FrmMain.LoadHGNX and directly through DBHelper. It also checks how stored games are listed,
 * filtered, counted and deleted. Each test first calls Helpers.FreshDatabase, so it sees only the
 * rows it writes itself.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using Xunit;

namespace Reviewer.Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void RecordsEachGameAndItsOpeningsOnce()
        {
            Helpers.FreshDatabase();
            using (FrmMain frmMain = new FrmMain())
            {
                // The same game is loaded twice, and the count of 2 below shows that a BSID
                // already stored is not added again.
                frmMain.LoadHGNX(Helpers.AliceBob);
                frmMain.LoadHGNX(Helpers.AliceBob);
                // A game without moves is recorded with no openings.
                frmMain.LoadHGNX("HV-x-y-2011-01-02-0003 hive x y 1/2-1/2 0:00:01 0:00:02");

                DataTable games = Helpers.Query("SELECT * FROM Games ORDER BY BSID");
                Assert.Equal(2, games.Rows.Count);
                DataRow game = games.Rows[0];
                // The date and the OrderID of 1412 come from the parts of the BSID, the last part
                // being "1412".
                Assert.Equal(new DateTime(2010, 3, 14), (DateTime)game["GameDate"]);
                Assert.Equal(1412L, game["OrderID"]);
                // Moves keeps the text from the first move token to the end, so the header fields
                // before it are left out.
                Assert.Equal(Helpers.AliceBob.Substring(Helpers.AliceBob.IndexOf("6,")), game["Moves"]);
                // AliceBob has seven move tokens, including the one that starts with -1. The game
                // loaded third has no tokens and so has a total of 0.
                Assert.Equal(7L, game["TotalMoves"]);
                Assert.Equal(0L, games.Rows[1]["TotalMoves"]);

                // The pass is left out and the side follows the piece.
                DataTable openings = Helpers.Query("SELECT * FROM Openings");
                // Each stored move keeps the first five numbers of its token and drops the sixth.
                // The token starting with -1 is left out, so the seven tokens give six rows.
                Assert.Equal(new[] { "6,-999,-999,0,0", "20,-999,-999,2,0", "0,-999,-999,-2,0", "14,-999,-999,4,0", "6,0,0,-3,1", "8,-999,-999,-3,-1" },
                    openings.Rows.Cast<DataRow>().Select(r => (string)r["Move"]).ToArray());
                // The side does not copy the token's sixth number. For example, piece 0 ends in 1
                // but gets side 0, while piece 14 also ends in 1 and gets side 1.
                Assert.Equal(new long[] { 0, 1, 0, 1, 0, 0 }, openings.Rows.Cast<DataRow>().Select(r => (long)r["MoveSide"]).ToArray());

                // The main window's ID of a shown position is the PID of the move played from it.
                frmMain.LoadDecodedHGNX(Helpers.AliceBob);
                // shownID is worked out again from the form's current piece arrays on every call,
                // so it tracks each button click.
                Func<string> shownID = () => FrmMain.GetPositionID(Helpers.Get<int[,]>(frmMain, "piecesPos"), Helpers.Get<int[]>(frmMain, "piecesInfo"));
                // Straight after loading, the board shows the starting position, whose ID must
                // equal the PID of the first opening row.
                Assert.Equal(shownID(), openings.Rows[0]["PID"]);
                // Six clicks play six tokens, including the -1 one. This lands on the position
                // before the seventh token, and that token's row is row 5.
                for (int i = 0; i < 6; i++)
                    Helpers.Click(frmMain, "nextToolStripButton");
                Assert.Equal(shownID(), openings.Rows[5]["PID"]);
            }
        }

        [Fact]
        public void OpeningsKeepAllTwentyEightPieces()
        {
            Helpers.FreshDatabase();
            // White's pillbug (13) is White's, Black's queen (14) and ladybug (26) are Black's.
            ArrayList moves = new ArrayList { new Move(13, -999, -999, 0, 0, 1), new Move(14, -999, -999, 2, 0, 1), new Move(26, -999, -999, 4, 0, 1) };
            // AddOpenings is called directly with pieces on both sides of the split, 13 | 14, plus
            // 26, and every token ends in 1. The sides therefore have to come from the piece
            // numbers alone.
            new DBHelper().AddOpenings(moves, "HV-p-q-2012-01-01-0001", "hive-lp", "1-0");
            Assert.Equal(new long[] { 0, 1, 1 }, Helpers.Query("SELECT MoveSide FROM Openings").Rows.Cast<DataRow>().Select(r => (long)r[0]).ToArray());
        }

        [Fact]
        public void ListsFiltersCountsAndDeletesGames()
        {
            Helpers.FreshDatabase();
            DBHelper db = new DBHelper();
            db.AddGame("HV-alice-bob-2010-03-14-0002", "hive", new DateTime(2010, 3, 14), 2, "alice", "bob", "1-0", "", "", "", 0);
            db.AddGame("HV-alice-carol-2010-03-14-0005", "hive-lm", new DateTime(2010, 3, 14), 5, "alice", "carol", "0-1", "", "", "", 0);
            db.AddGame("HV-dave-bob-2011-01-01-0001", "hive", new DateTime(2011, 1, 1), 1, "dave", "bob", "0-1", "", "", "", 0);
            // Only the last game gets an opening row, so deleting that game must leave Openings
            // empty.
            db.AddOpenings(new ArrayList { new Move(0, -999, -999, 0, 0, 1) }, "HV-dave-bob-2011-01-01-0001", "hive", "0-1");

            Func<DataTable, string[]> ids = dt => dt.Rows.Cast<DataRow>().Select(r => (string)r["BSID"]).ToArray();
            // Newest first, then the higher order on the same day.
            Assert.Equal(new[] { "HV-dave-bob-2011-01-01-0001", "HV-alice-carol-2010-03-14-0005", "HV-alice-bob-2010-03-14-0002" }, ids(db.GetAllGames("all")));
            // A game type other than "all" keeps only the games of that type.
            Assert.Equal(new[] { "HV-alice-carol-2010-03-14-0005" }, ids(db.GetAllGames("hive-lm")));
            // Every keyword must match.
            Assert.Equal(new[] { "HV-alice-bob-2010-03-14-0002" }, ids(db.FilterGames("alice bob", "all")));
            // The keyword and the type both apply: the hive-lm game fails the type filter and also
            // does not contain the keyword.
            Assert.Equal(new[] { "HV-dave-bob-2011-01-01-0001", "HV-alice-bob-2010-03-14-0002" }, ids(db.FilterGames("bob", "hive")));
            Assert.Equal(3L, db.GetTotalGamesCount());

            // Deleting a game and deleting its openings are two separate calls, and each one
            // clears its own table.
            db.DeleteGame("HV-dave-bob-2011-01-01-0001");
            db.DeleteOpening("HV-dave-bob-2011-01-01-0001");
            Assert.Equal(2L, db.GetTotalGamesCount());
            Assert.Equal(0, Helpers.Query("SELECT * FROM Openings").Rows.Count);
        }
    }
}
