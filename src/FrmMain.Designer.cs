namespace Reviewer
{
    partial class FrmMain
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
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.onlineReviewRoomToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.favouriteGamesToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.addToFavouritesToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.searchMovesToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.firstToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.previousToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.nextToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.lastToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.pnlBoard = new Reviewer.DoubleBufferedPanel();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.onlineReviewRoomToolStripButton,
            this.favouriteGamesToolStripButton,
            this.addToFavouritesToolStripButton,
            this.toolStripSeparator1,
            this.searchMovesToolStripButton,
            this.toolStripSeparator2,
            this.firstToolStripButton,
            this.previousToolStripButton,
            this.nextToolStripButton,
            this.lastToolStripButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(900, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // onlineReviewRoomToolStripButton
            // 
            this.onlineReviewRoomToolStripButton.Image = global::Reviewer.Properties.Resources.world;
            this.onlineReviewRoomToolStripButton.Name = "onlineReviewRoomToolStripButton";
            this.onlineReviewRoomToolStripButton.Text = "Online Review Room";
            this.onlineReviewRoomToolStripButton.Click += new System.EventHandler(this.onlineReviewRoomToolStripButton_Click);
            // 
            // favouriteGamesToolStripButton
            // 
            this.favouriteGamesToolStripButton.Image = global::Reviewer.Properties.Resources.star;
            this.favouriteGamesToolStripButton.Name = "favouriteGamesToolStripButton";
            this.favouriteGamesToolStripButton.Text = "Favourite Games";
            this.favouriteGamesToolStripButton.Click += new System.EventHandler(this.favouriteGamesToolStripButton_Click);
            // 
            // addToFavouritesToolStripButton
            // 
            this.addToFavouritesToolStripButton.Name = "addToFavouritesToolStripButton";
            this.addToFavouritesToolStripButton.Text = "Add to Favourites";
            this.addToFavouritesToolStripButton.Click += new System.EventHandler(this.addToFavouritesToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // searchMovesToolStripButton
            // 
            this.searchMovesToolStripButton.Image = global::Reviewer.Properties.Resources.find;
            this.searchMovesToolStripButton.Name = "searchMovesToolStripButton";
            this.searchMovesToolStripButton.Text = "Search Moves";
            this.searchMovesToolStripButton.Click += new System.EventHandler(this.searchMovesToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // firstToolStripButton
            // 
            this.firstToolStripButton.Name = "firstToolStripButton";
            this.firstToolStripButton.Text = "First";
            this.firstToolStripButton.Click += new System.EventHandler(this.firstToolStripButton_Click);
            // 
            // previousToolStripButton
            // 
            this.previousToolStripButton.Image = global::Reviewer.Properties.Resources.arrow_left;
            this.previousToolStripButton.Name = "previousToolStripButton";
            this.previousToolStripButton.Text = "Previous";
            this.previousToolStripButton.Click += new System.EventHandler(this.previousToolStripButton_Click);
            // 
            // nextToolStripButton
            // 
            this.nextToolStripButton.Image = global::Reviewer.Properties.Resources.arrow_right;
            this.nextToolStripButton.Name = "nextToolStripButton";
            this.nextToolStripButton.Text = "Next";
            this.nextToolStripButton.Click += new System.EventHandler(this.nextToolStripButton_Click);
            // 
            // lastToolStripButton
            // 
            this.lastToolStripButton.Name = "lastToolStripButton";
            this.lastToolStripButton.Text = "Last";
            this.lastToolStripButton.Click += new System.EventHandler(this.lastToolStripButton_Click);
            // 
            // pnlBoard
            // 
            this.pnlBoard.BackColor = System.Drawing.Color.White;
            this.pnlBoard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBoard.Location = new System.Drawing.Point(0, 25);
            this.pnlBoard.Name = "pnlBoard";
            this.pnlBoard.Size = new System.Drawing.Size(900, 595);
            this.pnlBoard.TabIndex = 1;
            this.pnlBoard.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlBoard_Paint);
            this.pnlBoard.MouseLeave += new System.EventHandler(this.pnlBoard_MouseLeave);
            this.pnlBoard.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlBoard_MouseMove);
            this.pnlBoard.Resize += new System.EventHandler(this.pnlBoard_Resize);
            // 
            // FrmMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(900, 620);
            this.Controls.Add(this.pnlBoard);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Reviewer";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton onlineReviewRoomToolStripButton;
        private System.Windows.Forms.ToolStripButton favouriteGamesToolStripButton;
        private System.Windows.Forms.ToolStripButton addToFavouritesToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton searchMovesToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton firstToolStripButton;
        private System.Windows.Forms.ToolStripButton previousToolStripButton;
        private System.Windows.Forms.ToolStripButton nextToolStripButton;
        private System.Windows.Forms.ToolStripButton lastToolStripButton;
        private Reviewer.DoubleBufferedPanel pnlBoard;
    }
}
