/*
 * Lists the recorded moves for a position id and side from DBHelper, and lets the user play one in
 * FrmMain or open a game list filtered by result. Search is the entry point: it fetches the
 * DataTable, fills each row's MoveName from the comma-separated Move text, and binds the table to
 * the grid. Search also stores pid and gameType, which the menu handlers later reuse, so those
 * handlers must run after Search. Double-click and the forward item send the hidden Move2 value to
 * FrmMain, and the list items go through LoadGameList, which reuses FrmMain's game list window
 * when it is still open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace Reviewer
{
    public class FrmSearchMoves : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem searchBackToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem searchForwardToolStripMenuItem;
        private System.Windows.Forms.DataGridView dgvResults;
        private System.Windows.Forms.DataGridViewTextBoxColumn MoveName;
        private System.Windows.Forms.DataGridViewTextBoxColumn White;
        private System.Windows.Forms.DataGridViewTextBoxColumn Draw;
        private System.Windows.Forms.DataGridViewTextBoxColumn Black;
        private System.Windows.Forms.DataGridViewTextBoxColumn Move2;
        private System.Windows.Forms.ToolStripMenuItem listAllGamesPlayedThisMoveToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem allToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem whiteWinsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem drawToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem blackWinsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem listGamesPlayedInThisSituationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem allToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem whiteWinsToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem drawToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem blackWinsToolStripMenuItem2;

        /// <summary>
        /// Owner form that receives played moves and holds the shared game list window.
        /// </summary>
        private FrmMain frmMain;
        /// <summary>
        /// Set only by Search; the game list handlers pass these values on, so they are null until
        /// a search has run.
        /// </summary>
        private string pid;
        private string gameType;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.searchForwardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchBackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.listGamesPlayedInThisSituationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.whiteWinsToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.drawToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.blackWinsToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.listAllGamesPlayedThisMoveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.whiteWinsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.drawToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.blackWinsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.dgvResults = new System.Windows.Forms.DataGridView();
            this.MoveName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.White = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Draw = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Black = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Move2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResults)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.searchForwardToolStripMenuItem,
            this.searchBackToolStripMenuItem,
            this.toolStripMenuItem1,
            this.listGamesPlayedInThisSituationToolStripMenuItem,
            this.listAllGamesPlayedThisMoveToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(258, 120);
            // 
            // searchForwardToolStripMenuItem
            // 
            this.searchForwardToolStripMenuItem.Image = global::Reviewer.Properties.Resources.arrow_right;
            this.searchForwardToolStripMenuItem.Name = "searchForwardToolStripMenuItem";
            this.searchForwardToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.searchForwardToolStripMenuItem.Text = "Search &Forward";
            this.searchForwardToolStripMenuItem.Click += new System.EventHandler(this.searchForwardToolStripMenuItem_Click);
            // 
            // searchBackToolStripMenuItem
            // 
            this.searchBackToolStripMenuItem.Image = global::Reviewer.Properties.Resources.arrow_left;
            this.searchBackToolStripMenuItem.Name = "searchBackToolStripMenuItem";
            this.searchBackToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.searchBackToolStripMenuItem.Text = "Search &Backward";
            this.searchBackToolStripMenuItem.Click += new System.EventHandler(this.searchBackToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(254, 6);
            // 
            // listGamesPlayedInThisSituationToolStripMenuItem
            // 
            this.listGamesPlayedInThisSituationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.allToolStripMenuItem2,
            this.whiteWinsToolStripMenuItem2,
            this.drawToolStripMenuItem2,
            this.blackWinsToolStripMenuItem2});
            this.listGamesPlayedInThisSituationToolStripMenuItem.Image = global::Reviewer.Properties.Resources.table;
            this.listGamesPlayedInThisSituationToolStripMenuItem.Name = "listGamesPlayedInThisSituationToolStripMenuItem";
            this.listGamesPlayedInThisSituationToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.listGamesPlayedInThisSituationToolStripMenuItem.Text = "List Games Played In This &Situation";
            // 
            // allToolStripMenuItem2
            // 
            this.allToolStripMenuItem2.Name = "allToolStripMenuItem2";
            this.allToolStripMenuItem2.Size = new System.Drawing.Size(134, 22);
            this.allToolStripMenuItem2.Text = "All";
            this.allToolStripMenuItem2.Click += new System.EventHandler(this.allToolStripMenuItem2_Click);
            // 
            // whiteWinsToolStripMenuItem2
            // 
            this.whiteWinsToolStripMenuItem2.Name = "whiteWinsToolStripMenuItem2";
            this.whiteWinsToolStripMenuItem2.Size = new System.Drawing.Size(134, 22);
            this.whiteWinsToolStripMenuItem2.Text = "White Wins";
            this.whiteWinsToolStripMenuItem2.Click += new System.EventHandler(this.whiteWinsToolStripMenuItem2_Click);
            // 
            // drawToolStripMenuItem2
            // 
            this.drawToolStripMenuItem2.Name = "drawToolStripMenuItem2";
            this.drawToolStripMenuItem2.Size = new System.Drawing.Size(134, 22);
            this.drawToolStripMenuItem2.Text = "Draw";
            this.drawToolStripMenuItem2.Click += new System.EventHandler(this.drawToolStripMenuItem2_Click);
            // 
            // blackWinsToolStripMenuItem2
            // 
            this.blackWinsToolStripMenuItem2.Name = "blackWinsToolStripMenuItem2";
            this.blackWinsToolStripMenuItem2.Size = new System.Drawing.Size(134, 22);
            this.blackWinsToolStripMenuItem2.Text = "Black Wins";
            this.blackWinsToolStripMenuItem2.Click += new System.EventHandler(this.blackWinsToolStripMenuItem2_Click);
            // 
            // listAllGamesPlayedThisMoveToolStripMenuItem
            // 
            this.listAllGamesPlayedThisMoveToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.allToolStripMenuItem1,
            this.whiteWinsToolStripMenuItem1,
            this.drawToolStripMenuItem1,
            this.blackWinsToolStripMenuItem1});
            this.listAllGamesPlayedThisMoveToolStripMenuItem.Image = global::Reviewer.Properties.Resources.table;
            this.listAllGamesPlayedThisMoveToolStripMenuItem.Name = "listAllGamesPlayedThisMoveToolStripMenuItem";
            this.listAllGamesPlayedThisMoveToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.listAllGamesPlayedThisMoveToolStripMenuItem.Text = "List Games Played With This &Move";
            // 
            // allToolStripMenuItem1
            // 
            this.allToolStripMenuItem1.Name = "allToolStripMenuItem1";
            this.allToolStripMenuItem1.Size = new System.Drawing.Size(134, 22);
            this.allToolStripMenuItem1.Text = "All";
            this.allToolStripMenuItem1.Click += new System.EventHandler(this.allToolStripMenuItem1_Click);
            // 
            // whiteWinsToolStripMenuItem1
            // 
            this.whiteWinsToolStripMenuItem1.Name = "whiteWinsToolStripMenuItem1";
            this.whiteWinsToolStripMenuItem1.Size = new System.Drawing.Size(134, 22);
            this.whiteWinsToolStripMenuItem1.Text = "White Wins";
            this.whiteWinsToolStripMenuItem1.Click += new System.EventHandler(this.whiteWinsToolStripMenuItem1_Click);
            // 
            // drawToolStripMenuItem1
            // 
            this.drawToolStripMenuItem1.Name = "drawToolStripMenuItem1";
            this.drawToolStripMenuItem1.Size = new System.Drawing.Size(134, 22);
            this.drawToolStripMenuItem1.Text = "Draw";
            this.drawToolStripMenuItem1.Click += new System.EventHandler(this.drawToolStripMenuItem1_Click);
            // 
            // blackWinsToolStripMenuItem1
            // 
            this.blackWinsToolStripMenuItem1.Name = "blackWinsToolStripMenuItem1";
            this.blackWinsToolStripMenuItem1.Size = new System.Drawing.Size(134, 22);
            this.blackWinsToolStripMenuItem1.Text = "Black Wins";
            this.blackWinsToolStripMenuItem1.Click += new System.EventHandler(this.blackWinsToolStripMenuItem1_Click);
            // 
            // dgvResults
            // 
            this.dgvResults.AllowUserToAddRows = false;
            this.dgvResults.AllowUserToDeleteRows = false;
            this.dgvResults.BackgroundColor = System.Drawing.Color.White;
            this.dgvResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvResults.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.MoveName,
            this.White,
            this.Draw,
            this.Black,
            this.Move2});
            this.dgvResults.ContextMenuStrip = this.contextMenuStrip1;
            this.dgvResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvResults.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvResults.EnableHeadersVisualStyles = false;
            this.dgvResults.Location = new System.Drawing.Point(0, 0);
            this.dgvResults.Margin = new System.Windows.Forms.Padding(0);
            this.dgvResults.MultiSelect = false;
            this.dgvResults.Name = "dgvResults";
            this.dgvResults.ReadOnly = true;
            this.dgvResults.RowHeadersWidth = 20;
            this.dgvResults.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvResults.RowTemplate.Height = 23;
            this.dgvResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvResults.Size = new System.Drawing.Size(390, 300);
            this.dgvResults.TabIndex = 2;
            this.dgvResults.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvResults_CellDoubleClick);
            this.dgvResults.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvResults_CellFormatting);
            // 
            // MoveName
            // 
            this.MoveName.DataPropertyName = "MoveName";
            dataGridViewCellStyle1.Font = new Font("Arial", 9F, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.MoveName.DefaultCellStyle = dataGridViewCellStyle1;
            this.MoveName.HeaderText = "Move";
            this.MoveName.Name = "MoveName";
            this.MoveName.ReadOnly = true;
            this.MoveName.Width = 60;
            // 
            // White
            // 
            this.White.DataPropertyName = "White";
            this.White.HeaderText = "White";
            this.White.Name = "White";
            this.White.ReadOnly = true;
            this.White.Width = 95;
            // 
            // Draw
            // 
            this.Draw.DataPropertyName = "Draw";
            this.Draw.HeaderText = "Draw";
            this.Draw.Name = "Draw";
            this.Draw.ReadOnly = true;
            this.Draw.Width = 95;
            // 
            // Black
            // 
            this.Black.DataPropertyName = "Black";
            this.Black.HeaderText = "Black";
            this.Black.Name = "Black";
            this.Black.ReadOnly = true;
            this.Black.Width = 95;
            // 
            // Move2
            // 
            this.Move2.DataPropertyName = "Move";
            this.Move2.HeaderText = "Move2";
            this.Move2.Name = "Move2";
            this.Move2.ReadOnly = true;
            this.Move2.Visible = false;
            // 
            // FrmSearchMoves
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(390, 300);
            this.Controls.Add(this.dgvResults);
            this.Font = new System.Drawing.Font("Arial", 8.5F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FrmSearchMoves";
            this.Text = "Search Moves";
            this.Load += new System.EventHandler(this.FrmSearchMoves_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvResults)).EndInit();
            this.ResumeLayout(false);

        }

        private DBHelper dbHelper = new DBHelper();

        public FrmSearchMoves(FrmMain frmMain)
        {
            InitializeComponent();

            // Builds the window icon from the bundled bitmap resource.
            this.Icon = Icon.FromHandle(Reviewer.Properties.Resources.find.GetHicon());

            this.frmMain = frmMain;

            // Turning off auto-generation keeps the grid to the five designer columns, which bind
            // by DataPropertyName; hidden Move2 binds to the raw Move text.
            dgvResults.AutoGenerateColumns = false;
        }

        private void FrmSearchMoves_Load(object sender, EventArgs e)
        {
        }
        
        /// <summary>
        /// Any moveSide other than Constants.SIDE_WHITE is labelled Black in the title.
        /// </summary>
        public void Search(string pid, int moveSide, string gameType)
        {
            Cursor = Cursors.WaitCursor;

            this.pid = pid;
            this.gameType = gameType;

            Text = "Search Moves (" + (moveSide == Constants.SIDE_WHITE ? "White" : "Black") + ")";
            
            string[] strs;

            // The returned table must already contain a MoveName column, because the loop writes
            // into it and a DataRow indexer throws on an unknown column.
            DataTable dt = dbHelper.GetMoves(pid, moveSide, gameType);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string move = dt.Rows[i]["Move"].ToString();
                
                // Each Move string needs at least five comma-separated fields, and the first must
                // be an integer, or the indexing or int.Parse throws.
                strs = move.Split(new char[] { ',' });

                // Field 0 picks the piece label and fields 3 and 4 become the shown pair; for
                // example "3,a,b,5,7" gives "A1(5,7)", and field 0 of 30 gives just "(5,7)".
                dt.Rows[i]["MoveName"] = GetPieceName(int.Parse(strs[0])) + "(" + strs[3] + "," + strs[4] + ")";
            }

            // Binding happens after the loop so the grid shows the filled names.
            dgvResults.DataSource = dt;

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Indexes 0–13 (White) and 14–27 (Black) follow HGNXHelper's order and map to the same
        /// names, so both sides' pieces show identical labels. Any other index yields an empty
        /// name, and the cell shows only the coordinates.
        /// </summary>
        public static string GetPieceName(int pIndex)
        {
            switch (pIndex)
            {
                case 0:
                case 14:
                    return "Q";

                case 1:
                case 15:
                    return "A3";

                case 2:
                case 16:
                    return "A2";

                case 3:
                case 17:
                    return "A1";

                case 4:
                case 18:
                    return "G3";

                case 5:
                case 19:
                    return "G2";

                case 6:
                case 20:
                    return "G1";

                case 7:
                case 21:
                    return "B2";

                case 8:
                case 22:
                    return "B1";

                case 9:
                case 23:
                    return "S2";

                case 10:
                case 24:
                    return "S1";

                case 11:
                case 25:
                    return "M";

                case 12:
                case 26:
                    return "L";

                case 13:
                case 27:
                    return "P";
            }

            return string.Empty;
        }

        /// <summary>
        /// Skips column 0, the bold move label, and reads the text before the first '%' in the
        /// other columns; for example "62.5%" gives index 4 and value 62.5, so the cell turns red,
        /// while "50%" stays default because the test is strictly greater than 50.
        /// </summary>
        private void dgvResults_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex > 0)
            {
                int index = e.Value.ToString().IndexOf("%");

                // Requiring index > 0 ignores values with no '%' (such as the hidden raw move) and
                // a bare leading '%'.
                if (index > 0)
                {
                    float val = float.Parse(e.Value.ToString().Substring(0,index));

                    if (val > 50f)
                    {
                        e.CellStyle.ForeColor = Color.Red;
                    }
                }

            }
        }

        private void dgvResults_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the column header, so header double-clicks do nothing.
            if (e.RowIndex >= 0)
            {
                frmMain.PlaySearchMove(dgvResults.Rows[e.RowIndex].Cells["Move2"].Value.ToString());
            }
        }

        private void searchForwardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CurrentCell is null when the grid has no rows, so the forward item does nothing
            // then.
            if (dgvResults.CurrentCell != null)
            {
                frmMain.PlaySearchMove(dgvResults.Rows[dgvResults.CurrentCell.RowIndex].Cells["Move2"].Value.ToString());
            }
        }

        private void searchBackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Stepping back does not depend on the selected row, so no selection check is made.
            frmMain.PlaySearchMoveBackward();
        }

        /// <summary>
        /// Opens the shared game list window, keeping one instance on FrmMain; a closed form is
        /// disposed, so it is rebuilt in that case. A non-empty move selects the overload that
        /// filters by move; an empty move lists every game for the position.
        /// </summary>
        private void LoadGameList(string pid, string move, string gameType, string result)
        {
            if (frmMain.frmGameLists == null || frmMain.frmGameLists.IsDisposed)
            {
                frmMain.frmGameLists = new FrmGameLists(frmMain);
            }

            if (move != string.Empty)
            {
                frmMain.frmGameLists.LoadGameList(pid, move, gameType, result);
            }
            else
            {
                frmMain.frmGameLists.LoadGameList(pid, gameType, result);
            }

            // Show displays a hidden or new window, and Activate brings an already open one to the
            // front.
            frmMain.frmGameLists.Show();
            frmMain.frmGameLists.Activate();
        }

        private void allToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // When the grid is empty the "..." placeholder is passed instead; being non-empty, it
            // still takes the move-filtered overload.
            string move = "...";

            if (dgvResults.Rows.Count > 0)
            {
                move = dgvResults.Rows[dgvResults.CurrentCell.RowIndex].Cells["Move2"].Value.ToString();
            }

            // An empty result string means no result filter; the others use the standard PGN
            // results "1-0", "1/2-1/2" and "0-1".
            LoadGameList(pid, move, gameType, "");
        }

        private void whiteWinsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            string move = "...";

            if (dgvResults.Rows.Count > 0)
            {
                move = dgvResults.Rows[dgvResults.CurrentCell.RowIndex].Cells["Move2"].Value.ToString();
            }

            LoadGameList(pid, move, gameType, "1-0");
        }

        private void drawToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            string move = "...";

            if (dgvResults.Rows.Count > 0)
            {
                move = dgvResults.Rows[dgvResults.CurrentCell.RowIndex].Cells["Move2"].Value.ToString();
            }
            
            LoadGameList(pid, move, gameType, "1/2-1/2");
        }

        private void blackWinsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            string move = "...";

            if (dgvResults.Rows.Count > 0)
            {
                move = dgvResults.Rows[dgvResults.CurrentCell.RowIndex].Cells["Move2"].Value.ToString();
            }
            
            LoadGameList(pid, move, gameType, "0-1");
        }

        private void allToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // Passing an empty move lists games reaching this position regardless of the move
            // played, for all results.
            LoadGameList(pid, "", gameType, "");
        }

        private void whiteWinsToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            LoadGameList(pid, "", gameType, "1-0");
        }

        private void drawToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            LoadGameList(pid, "", gameType, "1/2-1/2");
        }

        private void blackWinsToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            LoadGameList(pid, "", gameType, "0-1");
        }
    }
}
