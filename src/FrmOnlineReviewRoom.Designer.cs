namespace Reviewer
{
    partial class FrmOnlineReviewRoom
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
            this.tbxPD = new System.Windows.Forms.TextBox();
            this.lbxFolders = new System.Windows.Forms.ListBox();
            this.lbxFiles = new System.Windows.Forms.ListBox();
            this.tbxStatus = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbxDumbot = new System.Windows.Forms.CheckBox();
            this.tbxKeyword = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbxPD
            // 
            this.tbxPD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxPD.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxPD.Location = new System.Drawing.Point(0, 0);
            this.tbxPD.Margin = new System.Windows.Forms.Padding(0);
            this.tbxPD.Name = "tbxPD";
            this.tbxPD.ReadOnly = true;
            this.tbxPD.Size = new System.Drawing.Size(329, 21);
            this.tbxPD.TabIndex = 1;
            this.tbxPD.TabStop = false;
            // 
            // lbxFolders
            // 
            this.lbxFolders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbxFolders.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbxFolders.ItemHeight = 15;
            this.lbxFolders.Location = new System.Drawing.Point(0, 21);
            this.lbxFolders.Margin = new System.Windows.Forms.Padding(0);
            this.lbxFolders.Name = "lbxFolders";
            this.lbxFolders.ScrollAlwaysVisible = true;
            this.lbxFolders.Size = new System.Drawing.Size(329, 154);
            this.lbxFolders.TabIndex = 3;
            this.lbxFolders.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbxFolders_MouseDoubleClick);
            // 
            // lbxFiles
            // 
            this.lbxFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbxFiles.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbxFiles.ItemHeight = 15;
            this.lbxFiles.Location = new System.Drawing.Point(0, 196);
            this.lbxFiles.Margin = new System.Windows.Forms.Padding(0);
            this.lbxFiles.Name = "lbxFiles";
            this.lbxFiles.ScrollAlwaysVisible = true;
            this.lbxFiles.Size = new System.Drawing.Size(329, 184);
            this.lbxFiles.TabIndex = 2;
            this.lbxFiles.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbxFiles_MouseDoubleClick);
            // 
            // tbxStatus
            // 
            this.tbxStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxStatus.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxStatus.Location = new System.Drawing.Point(0, 380);
            this.tbxStatus.Margin = new System.Windows.Forms.Padding(0);
            this.tbxStatus.Name = "tbxStatus";
            this.tbxStatus.ReadOnly = true;
            this.tbxStatus.Size = new System.Drawing.Size(329, 21);
            this.tbxStatus.TabIndex = 5;
            this.tbxStatus.TabStop = false;
            this.tbxStatus.Text = "Reading Directory...";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tbxStatus, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.lbxFiles, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lbxFolders, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tbxPD, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 154F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 184F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(329, 401);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbxDumbot);
            this.panel1.Controls.Add(this.tbxKeyword);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 175);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(329, 21);
            this.panel1.TabIndex = 0;
            // 
            // cbxDumbot
            // 
            this.cbxDumbot.AutoSize = true;
            this.cbxDumbot.Dock = System.Windows.Forms.DockStyle.Right;
            this.cbxDumbot.Location = new System.Drawing.Point(259, 0);
            this.cbxDumbot.Name = "cbxDumbot";
            this.cbxDumbot.Size = new System.Drawing.Size(70, 21);
            this.cbxDumbot.TabIndex = 3;
            this.cbxDumbot.Text = "Dumbot";
            this.cbxDumbot.UseVisualStyleBackColor = false;
            this.cbxDumbot.CheckedChanged += new System.EventHandler(this.cbxDumbot_CheckedChanged);
            // 
            // tbxKeyword
            // 
            this.tbxKeyword.Dock = System.Windows.Forms.DockStyle.Left;
            this.tbxKeyword.Location = new System.Drawing.Point(0, 0);
            this.tbxKeyword.Margin = new System.Windows.Forms.Padding(0);
            this.tbxKeyword.Name = "tbxKeyword";
            this.tbxKeyword.Size = new System.Drawing.Size(256, 21);
            this.tbxKeyword.TabIndex = 1;
            this.tbxKeyword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbxKeyword_KeyUp);
            // 
            // FrmOnlineReviewRoom
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(329, 401);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FrmOnlineReviewRoom";
            this.Text = "Online Review Room";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmOnlineReviewRoom_FormClosing);
            this.Load += new System.EventHandler(this.FrmOnlineReviewRoom_Load);
            this.Shown += new System.EventHandler(this.FrmOnlineReviewRoom_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TextBox tbxPD;
        private System.Windows.Forms.ListBox lbxFolders;
        private System.Windows.Forms.ListBox lbxFiles;
        private System.Windows.Forms.TextBox tbxStatus;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox cbxDumbot;
        private System.Windows.Forms.TextBox tbxKeyword;
    }
}
