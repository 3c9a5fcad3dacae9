namespace Cost.ModelFrm
{
    partial class ProjectStat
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectStat));
            this.expandablePanel1 = new DevComponents.DotNetBar.ExpandablePanel();
            this.btnupdate = new System.Windows.Forms.Button();
            this.btnprint = new System.Windows.Forms.Button();
            this.grid1 = new SourceGrid.Grid();
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.orginlab = new System.Windows.Forms.Label();
            this.searchtextlab = new DevComponents.DotNetBar.LabelX();
            this.linklabsearch = new System.Windows.Forms.LinkLabel();
            this.checkstretch = new System.Windows.Forms.CheckBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonX5 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.expandablePanel1.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // expandablePanel1
            // 
            this.expandablePanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.expandablePanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.expandablePanel1.Controls.Add(this.btnupdate);
            this.expandablePanel1.Controls.Add(this.btnprint);
            this.expandablePanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.expandablePanel1.Location = new System.Drawing.Point(0, 322);
            this.expandablePanel1.Name = "expandablePanel1";
            this.expandablePanel1.Size = new System.Drawing.Size(436, 104);
            this.expandablePanel1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanel1.Style.BackColor1.Alpha = ((byte)(100));
            this.expandablePanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.expandablePanel1.Style.BackColor2.Color = System.Drawing.Color.White;
            this.expandablePanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.expandablePanel1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandablePanel1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.expandablePanel1.Style.GradientAngle = 90;
            this.expandablePanel1.TabIndex = 9;
            this.expandablePanel1.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanel1.TitleStyle.BackColor1.Color = System.Drawing.Color.White;
            this.expandablePanel1.TitleStyle.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.expandablePanel1.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.expandablePanel1.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandablePanel1.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.expandablePanel1.TitleStyle.GradientAngle = 90;
            this.expandablePanel1.TitleText = "操作台";
            this.expandablePanel1.Visible = false;
            // 
            // btnupdate
            // 
            this.btnupdate.Location = new System.Drawing.Point(122, 37);
            this.btnupdate.Name = "btnupdate";
            this.btnupdate.Size = new System.Drawing.Size(75, 23);
            this.btnupdate.TabIndex = 2;
            this.btnupdate.Text = "更新";
            this.btnupdate.UseVisualStyleBackColor = true;
            this.btnupdate.Click += new System.EventHandler(this.btnupdate_Click);
            // 
            // btnprint
            // 
            this.btnprint.Location = new System.Drawing.Point(231, 37);
            this.btnprint.Name = "btnprint";
            this.btnprint.Size = new System.Drawing.Size(75, 23);
            this.btnprint.TabIndex = 1;
            this.btnprint.Text = "打印";
            this.btnprint.UseVisualStyleBackColor = true;
            this.btnprint.Click += new System.EventHandler(this.btnprint_Click);
            // 
            // grid1
            // 
            this.grid1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.grid1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid1.Location = new System.Drawing.Point(27, 0);
            this.grid1.Name = "grid1";
            this.grid1.OptimizeMode = SourceGrid.CellOptimizeMode.ForRows;
            this.grid1.SelectionMode = SourceGrid.GridSelectionMode.Cell;
            this.grid1.Size = new System.Drawing.Size(409, 301);
            this.grid1.TabIndex = 14;
            this.grid1.TabStop = true;
            this.grid1.ToolTipText = "";
            // 
            // pnlSearch
            // 
            this.pnlSearch.Controls.Add(this.orginlab);
            this.pnlSearch.Controls.Add(this.searchtextlab);
            this.pnlSearch.Controls.Add(this.linklabsearch);
            this.pnlSearch.Controls.Add(this.checkstretch);
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSearch.Location = new System.Drawing.Point(27, 301);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Size = new System.Drawing.Size(409, 21);
            this.pnlSearch.TabIndex = 15;
            // 
            // orginlab
            // 
            this.orginlab.Dock = System.Windows.Forms.DockStyle.Right;
            this.orginlab.Location = new System.Drawing.Point(409, 0);
            this.orginlab.Name = "orginlab";
            this.orginlab.Size = new System.Drawing.Size(0, 21);
            this.orginlab.TabIndex = 2;
            // 
            // searchtextlab
            // 
            this.searchtextlab.BackColor = System.Drawing.Color.WhiteSmoke;
            this.searchtextlab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchtextlab.ForeColor = System.Drawing.Color.Black;
            this.searchtextlab.Location = new System.Drawing.Point(129, 0);
            this.searchtextlab.Name = "searchtextlab";
            this.searchtextlab.Size = new System.Drawing.Size(280, 21);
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
            this.linklabsearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.checkstretch.CheckStateChanged += new System.EventHandler(this.checkstretch_CheckStateChanged);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(436, 24);
            this.menuStrip1.TabIndex = 16;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem3});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(113, 20);
            this.toolStripMenuItem1.Text = "toolStripMenuItem1";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.U)));
            this.toolStripMenuItem2.Size = new System.Drawing.Size(203, 22);
            this.toolStripMenuItem2.Text = "toolStripMenuItem2";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.btnupdate_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.P)));
            this.toolStripMenuItem3.Size = new System.Drawing.Size(203, 22);
            this.toolStripMenuItem3.Text = "toolStripMenuItem3";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.btnprint_Click);
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.buttonX5);
            this.panel1.Controls.Add(this.buttonX2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(27, 322);
            this.panel1.TabIndex = 17;
            // 
            // buttonX5
            // 
            this.buttonX5.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX5.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX5.Image = ((System.Drawing.Image)(resources.GetObject("buttonX5.Image")));
            this.buttonX5.ImageFixedSize = new System.Drawing.Size(23, 23);
            this.buttonX5.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonX5.ImeMode = System.Windows.Forms.ImeMode.OnHalf;
            this.buttonX5.Location = new System.Drawing.Point(1, 37);
            this.buttonX5.Name = "buttonX5";
            this.buttonX5.Size = new System.Drawing.Size(23, 23);
            this.buttonX5.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.buttonX5.TabIndex = 6;
            this.buttonX5.Tooltip = "打印(P)";
            this.buttonX5.Click += new System.EventHandler(this.btnprint_Click);
            // 
            // buttonX2
            // 
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX2.Image = ((System.Drawing.Image)(resources.GetObject("buttonX2.Image")));
            this.buttonX2.ImageFixedSize = new System.Drawing.Size(23, 23);
            this.buttonX2.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonX2.ImeMode = System.Windows.Forms.ImeMode.OnHalf;
            this.buttonX2.Location = new System.Drawing.Point(1, 3);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new System.Drawing.Size(23, 23);
            this.buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.buttonX2.TabIndex = 2;
            this.buttonX2.Tooltip = "更新(U)";
            this.buttonX2.Click += new System.EventHandler(this.btnupdate_Click);
            // 
            // ProjectStat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(436, 426);
            this.Controls.Add(this.grid1);
            this.Controls.Add(this.pnlSearch);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.expandablePanel1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "ProjectStat";
            this.Text = "ProjectStat";
            this.Load += new System.EventHandler(this.ProjectStat_Load);
            this.expandablePanel1.ResumeLayout(false);
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevComponents.DotNetBar.ExpandablePanel expandablePanel1;
        private System.Windows.Forms.Button btnupdate;
        private System.Windows.Forms.Button btnprint;
        private SourceGrid.Grid grid1;
        private System.Windows.Forms.Panel pnlSearch;
        private System.Windows.Forms.Label orginlab;
        private DevComponents.DotNetBar.LabelX searchtextlab;
        private System.Windows.Forms.LinkLabel linklabsearch;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.Panel panel1;
        private DevComponents.DotNetBar.ButtonX buttonX5;
        private DevComponents.DotNetBar.ButtonX buttonX2;
        private System.Windows.Forms.CheckBox checkstretch;
    }
}
