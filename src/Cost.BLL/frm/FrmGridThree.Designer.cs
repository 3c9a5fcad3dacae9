namespace Cost.BLL.frm
{
    partial class FrmGridThree
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.grid1 = new SourceGrid.Grid();
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.orginlab = new System.Windows.Forms.Label();
            this.searchtextlab = new DevComponents.DotNetBar.LabelX();
            this.linklabsearch = new System.Windows.Forms.LinkLabel();
            this.checkstretch = new System.Windows.Forms.CheckBox();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.grid2 = new SourceGrid.Grid();
            this.grid3 = new SourceGrid.Grid();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnprint = new DevComponents.DotNetBar.ButtonX();
            this.btnupdate = new DevComponents.DotNetBar.ButtonX();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(40, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.grid1);
            this.splitContainer1.Panel1.Controls.Add(this.pnlSearch);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(596, 426);
            this.splitContainer1.SplitterDistance = 160;
            this.splitContainer1.TabIndex = 0;
            // 
            // grid1
            // 
            this.grid1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.grid1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid1.Location = new System.Drawing.Point(0, 0);
            this.grid1.Name = "grid1";
            this.grid1.OptimizeMode = SourceGrid.CellOptimizeMode.ForRows;
            this.grid1.SelectionMode = SourceGrid.GridSelectionMode.Row;
            this.grid1.Size = new System.Drawing.Size(596, 139);
            this.grid1.TabIndex = 0;
            this.grid1.TabStop = true;
            this.grid1.ToolTipText = "";
            // 
            // pnlSearch
            // 
            this.pnlSearch.Controls.Add(this.searchtextlab);
            this.pnlSearch.Controls.Add(this.orginlab);
            this.pnlSearch.Controls.Add(this.linklabsearch);
            this.pnlSearch.Controls.Add(this.checkstretch);
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSearch.Location = new System.Drawing.Point(0, 139);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Size = new System.Drawing.Size(596, 21);
            this.pnlSearch.TabIndex = 1;
            // 
            // orginlab
            // 
            this.orginlab.AutoSize = true;
            this.orginlab.Dock = System.Windows.Forms.DockStyle.Right;
            this.orginlab.Location = new System.Drawing.Point(596, 0);
            this.orginlab.Name = "orginlab";
            this.orginlab.Size = new System.Drawing.Size(0, 12);
            this.orginlab.TabIndex = 2;
            // 
            // searchtextlab
            // 
            this.searchtextlab.BackColor = System.Drawing.Color.WhiteSmoke;
            this.searchtextlab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchtextlab.ForeColor = System.Drawing.Color.Black;
            this.searchtextlab.Location = new System.Drawing.Point(129, 0);
            this.searchtextlab.Name = "searchtextlab";
            this.searchtextlab.Size = new System.Drawing.Size(467, 21);
            this.searchtextlab.TabIndex = 1;
            this.searchtextlab.Text = "全部";
            // 
            // linklabsearch
            // 
            this.linklabsearch.BackColor = System.Drawing.Color.WhiteSmoke;
            this.linklabsearch.Dock = System.Windows.Forms.DockStyle.Left;
            this.linklabsearch.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.linklabsearch.Location = new System.Drawing.Point(54, 0);
            this.linklabsearch.Name = "linklabsearch";
            this.linklabsearch.Size = new System.Drawing.Size(75, 21);
            this.linklabsearch.TabIndex = 0;
            this.linklabsearch.TabStop = true;
            this.linklabsearch.Text = "查询设置";
            this.linklabsearch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linklabsearch.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linklabsearch_LinkClicked);
            // 
            // checkstretch
            // 
            this.checkstretch.AutoSize = true;
            this.checkstretch.BackColor = System.Drawing.Color.WhiteSmoke;
            this.checkstretch.Dock = System.Windows.Forms.DockStyle.Left;
            this.checkstretch.Location = new System.Drawing.Point(0, 0);
            this.checkstretch.Name = "checkstretch";
            this.checkstretch.Size = new System.Drawing.Size(54, 21);
            this.checkstretch.TabIndex = 3;
            this.checkstretch.Text = " 拉伸";
            this.checkstretch.UseVisualStyleBackColor = false;
            this.checkstretch.CheckedChanged += new System.EventHandler(this.checkstretch_CheckedChanged);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.grid2);
            this.splitContainer2.Panel2.Controls.Add(this.grid3);
            this.splitContainer2.Size = new System.Drawing.Size(596, 262);
            this.splitContainer2.SplitterDistance = 130;
            this.splitContainer2.TabIndex = 0;
            // 
            // grid2
            // 
            this.grid2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.grid2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grid2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid2.Location = new System.Drawing.Point(0, 0);
            this.grid2.Name = "grid2";
            this.grid2.OptimizeMode = SourceGrid.CellOptimizeMode.ForRows;
            this.grid2.SelectionMode = SourceGrid.GridSelectionMode.Row;
            this.grid2.Size = new System.Drawing.Size(596, 130);
            this.grid2.TabIndex = 0;
            this.grid2.TabStop = true;
            this.grid2.ToolTipText = "";
            // 
            // grid3
            // 
            this.grid3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.grid3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grid3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid3.Location = new System.Drawing.Point(0, 0);
            this.grid3.Name = "grid3";
            this.grid3.OptimizeMode = SourceGrid.CellOptimizeMode.ForRows;
            this.grid3.SelectionMode = SourceGrid.GridSelectionMode.Row;
            this.grid3.Size = new System.Drawing.Size(596, 128);
            this.grid3.TabIndex = 0;
            this.grid3.TabStop = true;
            this.grid3.ToolTipText = "";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(636, 24);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Visible = false;
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem3});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(113, 20);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.U)));
            this.toolStripMenuItem2.Size = new System.Drawing.Size(203, 22);
            this.toolStripMenuItem2.Click += new System.EventHandler(this.btnupdate_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.P)));
            this.toolStripMenuItem3.Size = new System.Drawing.Size(203, 22);
            this.toolStripMenuItem3.Click += new System.EventHandler(this.btnprint_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.btnprint);
            this.panel1.Controls.Add(this.btnupdate);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(40, 426);
            this.panel1.TabIndex = 1;
            // 
            // btnprint
            // 
            this.btnprint.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnprint.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnprint.Location = new System.Drawing.Point(2, 37);
            this.btnprint.Name = "btnprint";
            this.btnprint.Size = new System.Drawing.Size(36, 23);
            this.btnprint.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.btnprint.TabIndex = 1;
            this.btnprint.Text = "打印";
            this.btnprint.Tooltip = "打印(P)";
            this.btnprint.Click += new System.EventHandler(this.btnprint_Click);
            // 
            // btnupdate
            // 
            this.btnupdate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnupdate.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnupdate.Location = new System.Drawing.Point(2, 3);
            this.btnupdate.Name = "btnupdate";
            this.btnupdate.Size = new System.Drawing.Size(36, 23);
            this.btnupdate.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.btnupdate.TabIndex = 0;
            this.btnupdate.Text = "更新";
            this.btnupdate.Tooltip = "更新(U)";
            this.btnupdate.Click += new System.EventHandler(this.btnupdate_Click);
            // 
            // FrmGridThree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(636, 426);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FrmGridThree";
            this.Text = "FrmGridThree";
            this.Load += new System.EventHandler(this.Frm_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        protected SourceGrid.Grid grid1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        protected SourceGrid.Grid grid2;
        protected SourceGrid.Grid grid3;
        private System.Windows.Forms.Panel pnlSearch;
        protected System.Windows.Forms.Label orginlab;
        protected DevComponents.DotNetBar.LabelX searchtextlab;
        private System.Windows.Forms.LinkLabel linklabsearch;
        protected System.Windows.Forms.CheckBox checkstretch;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.Panel panel1;
        private DevComponents.DotNetBar.ButtonX btnprint;
        private DevComponents.DotNetBar.ButtonX btnupdate;
    }
}
