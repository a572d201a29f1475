namespace Reviewer
{
    partial class FrmFavGamesDatabase
    {
        private System.ComponentModel.IContainer components = null;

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
            this.BlackTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dgvGames = new System.Windows.Forms.DataGridView();
            this.BSID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GameType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GameDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WhitePlayer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BlackPlayer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GameResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TotalMoves = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WhiteTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Moves = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tbxKeyword = new System.Windows.Forms.TextBox();
            this.cbxGameType = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGames)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // BlackTime
            // 
            this.BlackTime.DataPropertyName = "BlackTime";
            this.BlackTime.HeaderText = "BlackTime";
            this.BlackTime.Name = "BlackTime";
            this.BlackTime.ReadOnly = true;
            this.BlackTime.Visible = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel1.Controls.Add(this.dgvGames, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tbxKeyword, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbxGameType, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(740, 413);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // dgvGames
            // 
            this.dgvGames.AllowUserToAddRows = false;
            this.dgvGames.AllowUserToDeleteRows = false;
            this.dgvGames.BackgroundColor = System.Drawing.Color.White;
            this.dgvGames.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvGames.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.BSID,
            this.GameType,
            this.GameDate,
            this.WhitePlayer,
            this.BlackPlayer,
            this.GameResult,
            this.TotalMoves,
            this.WhiteTime,
            this.BlackTime,
            this.Moves});
            this.tableLayoutPanel1.SetColumnSpan(this.dgvGames, 2);
            this.dgvGames.ContextMenuStrip = this.contextMenuStrip1;
            this.dgvGames.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvGames.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvGames.EnableHeadersVisualStyles = false;
            this.dgvGames.Location = new System.Drawing.Point(0, 22);
            this.dgvGames.Margin = new System.Windows.Forms.Padding(0);
            this.dgvGames.MultiSelect = false;
            this.dgvGames.Name = "dgvGames";
            this.dgvGames.ReadOnly = true;
            this.dgvGames.RowHeadersWidth = 20;
            this.dgvGames.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvGames.RowTemplate.Height = 23;
            this.dgvGames.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGames.Size = new System.Drawing.Size(740, 391);
            this.dgvGames.TabIndex = 3;
            this.dgvGames.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGames_CellDoubleClick);
            this.dgvGames.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvGames_CellFormatting);
            // 
            // BSID
            // 
            this.BSID.DataPropertyName = "BSID";
            this.BSID.HeaderText = "BSID";
            this.BSID.Name = "BSID";
            this.BSID.ReadOnly = true;
            this.BSID.Width = 280;
            // 
            // GameType
            // 
            this.GameType.DataPropertyName = "GameType";
            this.GameType.HeaderText = "Type";
            this.GameType.Name = "GameType";
            this.GameType.ReadOnly = true;
            this.GameType.Width = 55;
            // 
            // GameDate
            // 
            this.GameDate.DataPropertyName = "GameDate";
            this.GameDate.HeaderText = "Date";
            this.GameDate.Name = "GameDate";
            this.GameDate.ReadOnly = true;
            this.GameDate.Width = 80;
            // 
            // WhitePlayer
            // 
            this.WhitePlayer.DataPropertyName = "WhitePlayer";
            this.WhitePlayer.HeaderText = "White";
            this.WhitePlayer.Name = "WhitePlayer";
            this.WhitePlayer.ReadOnly = true;
            this.WhitePlayer.Width = 90;
            // 
            // BlackPlayer
            // 
            this.BlackPlayer.DataPropertyName = "BlackPlayer";
            this.BlackPlayer.HeaderText = "Black";
            this.BlackPlayer.Name = "BlackPlayer";
            this.BlackPlayer.ReadOnly = true;
            this.BlackPlayer.Width = 90;
            // 
            // GameResult
            // 
            this.GameResult.DataPropertyName = "GameResult";
            this.GameResult.HeaderText = "Result";
            this.GameResult.Name = "GameResult";
            this.GameResult.ReadOnly = true;
            this.GameResult.Width = 50;
            // 
            // TotalMoves
            // 
            this.TotalMoves.DataPropertyName = "TotalMoves";
            this.TotalMoves.HeaderText = "Moves";
            this.TotalMoves.Name = "TotalMoves";
            this.TotalMoves.ReadOnly = true;
            this.TotalMoves.Width = 50;
            // 
            // WhiteTime
            // 
            this.WhiteTime.DataPropertyName = "WhiteTime";
            this.WhiteTime.HeaderText = "WhiteTime";
            this.WhiteTime.Name = "WhiteTime";
            this.WhiteTime.ReadOnly = true;
            this.WhiteTime.Visible = false;
            // 
            // Moves
            // 
            this.Moves.DataPropertyName = "Moves";
            this.Moves.HeaderText = "Moves";
            this.Moves.Name = "Moves";
            this.Moves.ReadOnly = true;
            this.Moves.Visible = false;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(108, 26);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Image = global::Reviewer.Properties.Resources.cross;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.deleteToolStripMenuItem.Text = "&Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // tbxKeyword
            // 
            this.tbxKeyword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxKeyword.Location = new System.Drawing.Point(0, 0);
            this.tbxKeyword.Margin = new System.Windows.Forms.Padding(0);
            this.tbxKeyword.Multiline = true;
            this.tbxKeyword.Name = "tbxKeyword";
            this.tbxKeyword.Size = new System.Drawing.Size(665, 22);
            this.tbxKeyword.TabIndex = 1;
            this.tbxKeyword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbxKeyword_KeyDown);
            this.tbxKeyword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbxKeyword_KeyUp);
            // 
            // cbxGameType
            // 
            this.cbxGameType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxGameType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxGameType.FormattingEnabled = true;
            this.cbxGameType.Items.AddRange(new object[] {
            "All",
            "Hive",
            "Hive-L",
            "Hive-M",
            "Hive-LM"});
            this.cbxGameType.Location = new System.Drawing.Point(665, 0);
            this.cbxGameType.Margin = new System.Windows.Forms.Padding(0);
            this.cbxGameType.Name = "cbxGameType";
            this.cbxGameType.Size = new System.Drawing.Size(75, 22);
            this.cbxGameType.TabIndex = 2;
            this.cbxGameType.SelectedIndexChanged += new System.EventHandler(this.cbxGameType_SelectedIndexChanged);
            // 
            // FrmFavGamesDatabase
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(740, 413);
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 8.5F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FrmFavGamesDatabase";
            this.Text = "Favourite Games Database";
            this.Load += new System.EventHandler(this.FrmFavGamesDatabase_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGames)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridViewTextBoxColumn BlackTime;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.DataGridView dgvGames;
        private System.Windows.Forms.DataGridViewTextBoxColumn BSID;
        private System.Windows.Forms.DataGridViewTextBoxColumn GameType;
        private System.Windows.Forms.DataGridViewTextBoxColumn GameDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn WhitePlayer;
        private System.Windows.Forms.DataGridViewTextBoxColumn BlackPlayer;
        private System.Windows.Forms.DataGridViewTextBoxColumn GameResult;
        private System.Windows.Forms.DataGridViewTextBoxColumn TotalMoves;
        private System.Windows.Forms.DataGridViewTextBoxColumn WhiteTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn Moves;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.TextBox tbxKeyword;
        private System.Windows.Forms.ComboBox cbxGameType;
    }
}
