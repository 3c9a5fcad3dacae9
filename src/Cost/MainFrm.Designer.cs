namespace Cost
{
    partial class MainFrm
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
            this.components = new System.ComponentModel.Container();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.btnsystem = new DevComponents.DotNetBar.ButtonItem();
            this.btnnewpj = new DevComponents.DotNetBar.ButtonItem();
            this.btnopenpj = new DevComponents.DotNetBar.ButtonItem();
            this.btnbackup = new DevComponents.DotNetBar.ButtonItem();
            this.btncomeback = new DevComponents.DotNetBar.ButtonItem();
            this.btnautobak = new DevComponents.DotNetBar.ButtonItem();
            this.btncostnumber = new DevComponents.DotNetBar.ButtonItem();
            this.btnexit = new DevComponents.DotNetBar.ButtonItem();
            this.btnhelp = new DevComponents.DotNetBar.ButtonItem();
            this.btnhelpdoc = new DevComponents.DotNetBar.ButtonItem();
            this.btnssweb = new DevComponents.DotNetBar.ButtonItem();
            this.btnadvice = new DevComponents.DotNetBar.ButtonItem();
            this.btnabout = new DevComponents.DotNetBar.ButtonItem();
            this.sideBar1 = new DevComponents.DotNetBar.SideBar();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabItemContextMenuStrip1 = new Cost.Model.TabItemContextMenuStrip(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblpjname = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bar1
            // 
            this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnsystem,
            this.btnhelp});
            this.bar1.Location = new System.Drawing.Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(984, 25);
            this.bar1.TabIndex = 0;
            this.bar1.Text = "bar1";
            // 
            // btnsystem
            // 
            this.btnsystem.Name = "btnsystem";
            this.btnsystem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnnewpj,
            this.btnopenpj,
            this.btnbackup,
            this.btncomeback,
            this.btnautobak,
            this.btncostnumber,
            this.btnexit});
            this.btnsystem.Text = "系统";
            // 
            // btnnewpj
            // 
            this.btnnewpj.Name = "btnnewpj";
            this.btnnewpj.Text = "新建项目";
            this.btnnewpj.Click += new System.EventHandler(this.btnnewpj_Click);
            // 
            // btnopenpj
            // 
            this.btnopenpj.Name = "btnopenpj";
            this.btnopenpj.Text = "打开项目";
            this.btnopenpj.Click += new System.EventHandler(this.btnopenpj_Click);
            // 
            // btnbackup
            // 
            this.btnbackup.BeginGroup = true;
            this.btnbackup.Name = "btnbackup";
            this.btnbackup.Text = "备份";
            this.btnbackup.Click += new System.EventHandler(this.btnbackup_Click);
            // 
            // btncomeback
            // 
            this.btncomeback.Name = "btncomeback";
            this.btncomeback.Text = "恢复";
            this.btncomeback.Click += new System.EventHandler(this.btncomeback_Click);
            // 
            // btnautobak
            // 
            this.btnautobak.Name = "btnautobak";
            this.btnautobak.Text = "自动备份设置";
            this.btnautobak.Click += new System.EventHandler(this.btnautobak_Click);
            // 
            // btncostnumber
            // 
            this.btncostnumber.BeginGroup = true;
            this.btncostnumber.Name = "btncostnumber";
            this.btncostnumber.Text = "编号规则";
            this.btncostnumber.Click += new System.EventHandler(this.btncostnumber_Click);
            // 
            // btnexit
            // 
            this.btnexit.BeginGroup = true;
            this.btnexit.Name = "btnexit";
            this.btnexit.Text = "退出";
            this.btnexit.Click += new System.EventHandler(this.btnexit_Click);
            // 
            // btnhelp
            // 
            this.btnhelp.Name = "btnhelp";
            this.btnhelp.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnhelpdoc,
            this.btnssweb,
            this.btnadvice,
            this.btnabout});
            this.btnhelp.Text = "帮助";
            // 
            // btnhelpdoc
            // 
            this.btnhelpdoc.Name = "btnhelpdoc";
            this.btnhelpdoc.Text = "帮助文档";
            this.btnhelpdoc.Click += new System.EventHandler(this.btnhelpdoc_Click);
            // 
            // btnssweb
            // 
            this.btnssweb.Name = "btnssweb";
            this.btnssweb.Text = "访问网站";
            this.btnssweb.Click += new System.EventHandler(this.btnssweb_Click);
            // 
            // btnadvice
            // 
            this.btnadvice.Name = "btnadvice";
            this.btnadvice.Text = "意见反馈";
            this.btnadvice.Click += new System.EventHandler(this.btnadvice_Click);
            // 
            // btnabout
            // 
            this.btnabout.BeginGroup = true;
            this.btnabout.Name = "btnabout";
            this.btnabout.Text = "关于";
            this.btnabout.Click += new System.EventHandler(this.btnabout_Click);
            // 
            // sideBar1
            // 
            this.sideBar1.Dock = System.Windows.Forms.DockStyle.Left;
            this.sideBar1.Location = new System.Drawing.Point(0, 25);
            this.sideBar1.Name = "sideBar1";
            this.sideBar1.Size = new System.Drawing.Size(180, 515);
            this.sideBar1.TabIndex = 1;
            this.sideBar1.Text = "sideBar1";
            // 
            // tabControl1
            // 
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(180, 25);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new System.Drawing.Size(804, 515);
            this.tabControl1.TabIndex = 2;
            this.tabControl1.Text = "tabControl1";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.lblpjname});
            this.statusStrip1.Location = new System.Drawing.Point(0, 540);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(984, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(68, 17);
            this.toolStripStatusLabel1.Text = "当前项目：";
            // 
            // lblpjname
            // 
            this.lblpjname.Name = "lblpjname";
            this.lblpjname.Size = new System.Drawing.Size(0, 17);
            // 
            // MainFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 562);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.sideBar1);
            this.Controls.Add(this.bar1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "MainFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "成本管理";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MainFrm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainFrm_FormClosed);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.ButtonItem btnsystem;
        private DevComponents.DotNetBar.ButtonItem btnnewpj;
        private DevComponents.DotNetBar.ButtonItem btnopenpj;
        private DevComponents.DotNetBar.ButtonItem btnbackup;
        private DevComponents.DotNetBar.ButtonItem btncomeback;
        private DevComponents.DotNetBar.ButtonItem btnautobak;
        private DevComponents.DotNetBar.ButtonItem btncostnumber;
        private DevComponents.DotNetBar.ButtonItem btnexit;
        private DevComponents.DotNetBar.ButtonItem btnhelp;
        private DevComponents.DotNetBar.ButtonItem btnhelpdoc;
        private DevComponents.DotNetBar.ButtonItem btnssweb;
        private DevComponents.DotNetBar.ButtonItem btnadvice;
        private DevComponents.DotNetBar.ButtonItem btnabout;
        private DevComponents.DotNetBar.SideBar sideBar1;
        private DevComponents.DotNetBar.TabControl tabControl1;
        private Cost.Model.TabItemContextMenuStrip tabItemContextMenuStrip1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel lblpjname;
    }
}
