/*
 * Shows, in a read-only grid, the games that DBHelper returns for a position ID, with or without
 * one move, and passes a double-clicked game to the owning FrmMain. Both LoadGameList overloads
 * end in ShowGames, which binds the returned DataTable and puts its row count in the title bar, so
 * the title always matches the latest query. A double-click looks the game up again by the row's
 * BSID and joins its stored fields into one space-separated line for FrmMain.LoadDecodedHGNX.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Reviewer
{
    /// <summary>
    /// Lists the games that reached a position, optionally with one move and one result.
    /// </summary>
    public partial class FrmGameLists : Form
    {
        DBHelper dbHelper = new DBHelper();
        private FrmMain frmMain;

        public FrmGameLists(FrmMain frmMain)
        {
            InitializeComponent();
            this.Icon = Icon.FromHandle(Properties.Resources.table.GetHicon());
            this.frmMain = frmMain;
            // With column generation off, only the designer's BSID column is shown; it binds
            // through its DataPropertyName, and any other columns of the query's table stay
            // hidden.
            dgvGames.AutoGenerateColumns = false;
        }

        public void LoadGameList(string pid, string move, string gameType, string result)
        {
            ShowGames(dbHelper.GetListGames(pid, move, gameType, result));
        }

        public void LoadGameList(string pid, string gameType, string result)
        {
            ShowGames(dbHelper.GetListGames(pid, gameType, result));
        }

        private void ShowGames(DataTable games)
        {
            dgvGames.DataSource = games;
            this.Text = "Game Lists (" + games.Rows.Count + " games)";
        }

        private void dgvGames_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header.
            if (e.RowIndex >= 0)
            {
                DataTable dt = dbHelper.GetGameInfo(dgvGames.Rows[e.RowIndex].Cells["BSID"].Value.ToString());
                if (dt.Rows.Count > 0)
                {
                    // The same line FrmFavGamesDatabase builds for LoadDecodedHGNX.
                    string[] columns = { "BSID", "GameType", "WhitePlayer", "BlackPlayer", "GameResult", "WhiteTime", "BlackTime", "Moves" };
                    frmMain.LoadDecodedHGNX(string.Join(" ", columns.Select(c => dt.Rows[0][c].ToString()).ToArray()));
                }
            }
        }
    }
}
