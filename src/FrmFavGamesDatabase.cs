/*
 * Shows favourite games from the database helper in a read-only grid, narrowed by keyword and game
 * type, and lets the user delete a game or open one in the main form. Every refill passes the
 * trimmed keyword and the lowercased combo text, then writes the grid's row count into the title.
 * Load picks the first type, which fires the type handler and fills the grid.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Reviewer
{
    public partial class FrmFavGamesDatabase : Form
    {
        DBHelper dbHelper = new DBHelper();
        private FrmMain frmMain;
              
        public FrmFavGamesDatabase(FrmMain frmMain)
        {
            InitializeComponent();
            this.Icon = System.Drawing.Icon.FromHandle(Properties.Resources.star.GetHicon());
            this.frmMain = frmMain;
            // Only the designer's columns appear; they bind by DataPropertyName, so the hidden
            // ones still hold WhiteTime, BlackTime and Moves for the double-click handler.
            dgvGames.AutoGenerateColumns = false;
        }

        private void FrmFavGamesDatabase_Load(object sender, EventArgs e)
        {
            this.Text = "Favourite Games Database ("+dbHelper.GetTotalFavGamesCount()+" games)";
            // Moving the index from none to 0 raises SelectedIndexChanged, which fills the grid
            // and replaces the total-count title just set with the grid's row count.
            this.cbxGameType.SelectedIndex = 0;
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvGames.CurrentCell != null)
            {
                // The second button, Cancel, is the default, so pressing Enter does not delete.
                if (MessageBox.Show("Are you sure to delete " + dgvGames.CurrentRow.Cells["BSID"].Value.ToString() + "?", "Confirm", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                {
                    dbHelper.DeleteFavGame(dgvGames.CurrentRow.Cells["BSID"].Value.ToString());
                    dgvGames.DataSource = dbHelper.FilterFavGames(tbxKeyword.Text.Trim(),this.cbxGameType.Text.ToLower());
                    this.Text = "Favourite Games Database (" + dgvGames.Rows.Count + " games)";

                }
            }
        }             

        private void cbxGameType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tbxKeyword.Text.Trim() != "")
            {
                dgvGames.DataSource = dbHelper.FilterFavGames(tbxKeyword.Text.Trim(), this.cbxGameType.Text.ToLower());
            }
            else
            {
                dgvGames.DataSource = dbHelper.GetAllFavGames(this.cbxGameType.Text.ToLower());
            }
            this.Text = "Favourite Games Database (" + dgvGames.Rows.Count + " games)";
        }

        private void tbxKeyword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // The box is multiline, so suppressing Return keeps a line break out of the
                // keyword; KeyUp then runs the search.
                e.SuppressKeyPress = true;
            }

        }

        private void dgvGames_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Indexes follow the designer's column order: 3 is White, 4 is Black, 5 is Result. A
            // "1-0" result turns the White name red and "0-1" the Black one, marking the winner;
            // reordering the columns breaks this.
            if (e.ColumnIndex > 0)
            {
                if (e.ColumnIndex == 3)
                {
                    if (dgvGames.Rows[e.RowIndex].Cells[5].Value.ToString() == "1-0")
                    {
                        e.CellStyle.ForeColor = Color.Red;
                    }
                }
                else if (e.ColumnIndex == 4)
                {
                    if (dgvGames.Rows[e.RowIndex].Cells[5].Value.ToString() == "0-1")
                    {
                        e.CellStyle.ForeColor = Color.Red;
                    }
                }
            }
        }

        private void tbxKeyword_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (tbxKeyword.Text.Trim() != "")
                {

                    dgvGames.DataSource = dbHelper.FilterFavGames(tbxKeyword.Text.Trim(), this.cbxGameType.Text.ToLower());
                }
                else
                {
                    dgvGames.DataSource = dbHelper.GetAllFavGames(this.cbxGameType.Text.ToLower());
                }
                this.Text = "Favourite Games Database (" + dgvGames.Rows.Count + " games)";
                e.SuppressKeyPress = true;
            }
        }

        private void dgvGames_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row.
            if (e.RowIndex >= 0)
            {

                // Fields go in this order, one space apart: BSID, type, White, Black, result,
                // White time, Black time, moves; date and move count are left out. A null cell
                // adds nothing but its trailing space.
                StringBuilder str = new StringBuilder();
                str.Append(dgvGames.Rows[e.RowIndex].Cells["BSID"].Value + " ");
                str.Append(dgvGames.Rows[e.RowIndex].Cells["GameType"].Value + " ");
                str.Append(dgvGames.Rows[e.RowIndex].Cells["WhitePlayer"].Value + " ");
                str.Append(dgvGames.Rows[e.RowIndex].Cells["BlackPlayer"].Value + " ");
                str.Append(dgvGames.Rows[e.RowIndex].Cells["GameResult"].Value + " ");
                str.Append(dgvGames.Rows[e.RowIndex].Cells["WhiteTime"].Value + " ");
                str.Append(dgvGames.Rows[e.RowIndex].Cells["BlackTime"].Value + " ");
                str.Append(dgvGames.Rows[e.RowIndex].Cells["Moves"].Value);


                frmMain.LoadDecodedHGNX(str.ToString());

            }
        }
    }
}
