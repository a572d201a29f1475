/*
 * UI tests that drive the main window and the favourites, search and game-list windows it opens,
 * each starting from a fresh database. Games are loaded with LoadHGNX, and toolbar buttons are
 * clicked by name. Private controls and fields are read through Helpers, and event handlers are
 * invoked directly with built event arguments. Results are checked by reading the bound DataTable
 * behind each grid.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Reviewer.Tests
{
    public class WindowTests
    {
        /// <summary>
        /// Casts DataSource to DataTable, so it only works once the form has bound a table. Values
        /// come in the table's own row order, not any sorting the grid applies.
        /// </summary>
        private static string[] Column(DataGridView grid, string column)
        {
            return ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(r => r[column].ToString()).ToArray();
        }

        /// <summary>
        /// The first entry of gameFields is what the tests compare with a game's BSID to tell which
        /// game the main window is showing.
        /// </summary>
        private static string Shown(FrmMain frmMain)
        {
            return Helpers.Get<string[]>(frmMain, "gameFields")[0];
        }

        [Fact]
        public void FavouritesAreAddedListedFilteredDeletedAndOpened()
        {
            Helpers.FreshDatabase();
            using (FrmMain frmMain = new FrmMain())
            {
                frmMain.Show();
                frmMain.LoadHGNX(Helpers.GinaHarry);
                Helpers.Click(frmMain, "addToFavouritesToolStripButton");
                frmMain.LoadHGNX(Helpers.AliceBob);
                Helpers.Click(frmMain, "addToFavouritesToolStripButton");
                // Adding the same game a second time must not add a second row, so the list below
                // still holds exactly two games.
                Helpers.Click(frmMain, "addToFavouritesToolStripButton");

                Helpers.Click(frmMain, "favouriteGamesToolStripButton");
                FrmFavGamesDatabase favourites = Application.OpenForms.OfType<FrmFavGamesDatabase>().Single();
                DataGridView grid = Helpers.Get<DataGridView>(favourites, "dgvGames");
                // The favourites grid is bound after the form appears, so messages are pumped
                // until a DataSource exists before any row is read.
                Helpers.PumpUntil(() => grid.DataSource != null);
                Assert.Equal(new[] { "HV-gina-harry-2011-07-01-0005", "HV-alice-bob-2010-03-14-1412" }, Column(grid, "BSID"));

                ComboBox type = Helpers.Get<ComboBox>(favourites, "cbxGameType");
                // Selecting "Hive-LM" leaves only the gina-harry game, so the two favourites
                // differ in game type.
                type.SelectedItem = "Hive-LM";
                Assert.Equal(new[] { "HV-gina-harry-2011-07-01-0005" }, Column(grid, "BSID"));
                type.SelectedItem = "All";
                TextBox keyword = Helpers.Get<TextBox>(favourites, "tbxKeyword");
                keyword.Text = "alice";
                // The handler is called with Return because the keyword filter is applied from
                // this key event, not when the text changes.
                Helpers.Call(favourites, "tbxKeyword_KeyUp", keyword, new KeyEventArgs(Keys.Return));
                Assert.Equal(new[] { "HV-alice-bob-2010-03-14-1412" }, Column(grid, "BSID"));

                // Opening a favourite shows it in the main window at its start.
                frmMain.LoadDecodedHGNX(Helpers.GinaHarry);
                // Row 0 is alice-bob here because the keyword filter is still active.
                Helpers.Call(favourites, "dgvGames_CellDoubleClick", grid, new DataGridViewCellEventArgs(0, 0));
                Assert.Equal("HV-alice-bob-2010-03-14-1412", Shown(frmMain));

                // Delete asks first; the test answers OK.
                Timer confirm = new Timer { Interval = 200 };
                // The delete handler blocks on a modal confirmation. This timer keeps firing while
                // it is open and closes every modal form with OK.
                confirm.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                        f.DialogResult = DialogResult.OK;
                };
                confirm.Start();
                grid.CurrentCell = grid.Rows[0].Cells[0];
                Helpers.Call(favourites, "deleteToolStripMenuItem_Click", grid, EventArgs.Empty);
                // Disposed only after the handler has returned, so the confirmation had a chance
                // to be answered.
                confirm.Dispose();
                Assert.Empty(Column(grid, "BSID"));
                // The grid is empty only because the "alice" filter still applies. The database
                // keeps the gina-harry favourite, for a count of 1.
                Assert.Equal(1L, new DBHelper().GetTotalFavGamesCount());
                favourites.Close();
            }
        }

        private static FrmMain ThreeGames()
        {
            Helpers.FreshDatabase();
            FrmMain frmMain = new FrmMain();
            frmMain.Show();
            frmMain.LoadHGNX(Helpers.AliceBob);
            frmMain.LoadHGNX("HV-x-y-2010-03-16-0001 hive x y 1-0 0:01:00 0:01:00 6,-999,-999,0,0,0 14,-999,-999,2,0,1");
            frmMain.LoadHGNX("HV-u-v-2010-03-17-0002 hive u v 0-1 0:01:00 0:01:00 3,-999,-999,0,0,0");
            // Returning to the first position makes the search start from the empty board.
            Helpers.Click(frmMain, "firstToolStripButton");
            Helpers.Click(frmMain, "searchMovesToolStripButton");
            return frmMain;
        }

        [Fact]
        public void SearchListsMovesFromTheShownPositionAndPlaysThem()
        {
            using (FrmMain frmMain = ThreeGames())
            {
                FrmSearchMoves search = Helpers.Get<FrmSearchMoves>(frmMain, "frmSearchMoves");
                DataGridView grid = Helpers.Get<DataGridView>(search, "dgvResults");
                Assert.Equal("Search Moves (White)", search.Text);
                // G1(0,0) opens two of the three games and A1(0,0) one, which the CM column counts
                // as 2 and 1.
                Assert.Equal(new[] { "G1(0,0)", "A1(0,0)" }, Column(grid, "MoveName"));
                Assert.Equal(new[] { "2", "1" }, Column(grid, "CM"));
                // For G1(0,0), one win and one draw out of 2 games give "50.00% (1)" each and
                // "0.00% (0)" for Black.
                Assert.Equal(new[] { "50.00% (1)", "50.00% (1)", "0.00% (0)" }, new[] { "White", "Draw", "Black" }.Select(c => Column(grid, c)[0]).ToArray());
                Assert.Equal("100.00% (1)", Column(grid, "Black")[1]);

                // Playing the first move searches Black's replies from the new position.
                Helpers.Call(search, "dgvResults_CellDoubleClick", grid, new DataGridViewCellEventArgs(0, 0));
                Assert.Equal("Search Moves (Black)", search.Text);
                // Sorted because the test does not fix the order of Black's replies.
                Assert.Equal(new[] { "G1(2,0)", "Q(2,0)" }, Column(grid, "MoveName").OrderBy(m => m).ToArray());
                // Playing a result row also plays the move on the main board, so a piece now
                // stands at (0,0).
                Assert.Equal(1, FrmMain.HasPiece(Helpers.Get<int[,]>(frmMain, "piecesPos"), 0, 0));

                Helpers.Call(search, "searchBackToolStripMenuItem_Click", search, EventArgs.Empty);
                Assert.Equal(new[] { "G1(0,0)", "A1(0,0)" }, Column(grid, "MoveName"));
                // Going back removes that move from the board as well as from the search.
                Assert.Equal(0, FrmMain.HasPiece(Helpers.Get<int[,]>(frmMain, "piecesPos"), 0, 0));
                // With no search move left, backward changes nothing.
                Helpers.Call(search, "searchBackToolStripMenuItem_Click", search, EventArgs.Empty);
                Assert.Equal("Search Moves (White)", search.Text);
            }
        }

        [Fact]
        public void GameListsOpenFromTheSearchWindow()
        {
            using (FrmMain frmMain = ThreeGames())
            {
                FrmSearchMoves search = Helpers.Get<FrmSearchMoves>(frmMain, "frmSearchMoves");
                // The game-list menu items act on the selected result row, so the test waits until
                // the grid has a current cell.
                Helpers.PumpUntil(() => Helpers.Get<DataGridView>(search, "dgvResults").CurrentCell != null);

                // Games with the selected move and a white win.
                Helpers.Call(search, "whiteWinsToolStripMenuItem1_Click", search, EventArgs.Empty);
                // The handler assigns frmGameLists, which is why it is read only after the call.
                DataGridView games = Helpers.Get<DataGridView>(frmMain.frmGameLists, "dgvGames");
                Assert.Equal(new[] { "HV-x-y-2010-03-16-0001" }, Column(games, "BSID"));
                Assert.Equal("Game Lists (1 games)", frmMain.frmGameLists.Text);

                // Every game that reached the position, newest first, in the same window.
                FrmGameLists lists = frmMain.frmGameLists;
                Helpers.Call(search, "allToolStripMenuItem2_Click", search, EventArgs.Empty);
                // A second list request reuses the existing window instead of opening a new one.
                Assert.Same(lists, frmMain.frmGameLists);
                Assert.Equal(new[] { "HV-u-v-2010-03-17-0002", "HV-x-y-2010-03-16-0001", "HV-alice-bob-2010-03-14-1412" }, Column(games, "BSID"));

                Helpers.PumpUntil(() => games.Rows.Count == 3);
                // Row 2 is the oldest game, alice-bob, because the list is ordered newest first.
                Helpers.Call(lists, "dgvGames_CellDoubleClick", games, new DataGridViewCellEventArgs(0, 2));
                Assert.Equal("HV-alice-bob-2010-03-14-1412", Shown(frmMain));
                // The opened game is loaded in full, giving its 7 moves in gameMoves.
                Assert.Equal(7, Helpers.Get<System.Collections.Generic.List<Move>>(frmMain, "gameMoves").Count);
            }
        }
    }
}
