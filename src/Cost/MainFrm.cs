using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cost.BLL.frm;
using Cost.Enum;
using Cost.Factory;
using Cost.IDAL;
using Cost.Model;
using Cost.Model.Fctn;
using Cost.Utility;
using DevComponents.DotNetBar;

namespace Cost
{
    /// <summary>
    /// 主窗口：菜单栏、侧边栏、选项卡内容区、状态栏
    /// </summary>
    public partial class MainFrm : Form
    {
        private IBuildTab buildTab = BsnsFactory.CreateBuildTab();

        public MainFrm()
        {
            InitializeComponent();
            UtilityFaceForm.mainFrm = this;
            UtilityMainFrm.PjName = this.lblpjname;
        }

        private void MainFrm_Load(object sender, EventArgs e)
        {
            dbUpdate("sysdb", BsnsFactory.CreateLoginUser().uVersion, ConnEnum.LoginUser);
            dbUpdate("sysetting", BsnsFactory.CreateCostNumber().sVersion, ConnEnum.Data);
            BsnsFactory.CreateMenuClass().CreateMenu(sideBar1, bar1, new EventHandler(itemClick), new EventHandler(panelClick));
            //多选界面的添加按钮 (btnsupplier, btnextenmaster)
            foreach (BaseItem panel in sideBar1.Panels)
                foreach (BaseItem item in panel.SubItems)
                    UtilityFaceForm.btnAdd("btn" + item.Name.Substring(item.Name.IndexOf('_') + 1), item);
            if (sideBar1.Panels.Count > 0)
                panelClick(sideBar1.Panels[0], EventArgs.Empty);
            openProject();
            UtilityFileOpt.AutoBackUp();
        }

        private void showProject(ProjectInfo pjinfo)
        {
            UtilityMainFrm.PjName.Text = pjinfo.pjif_name;
        }

        /// <summary>
        /// 数据库版本与只读库 DataBaseUpdate 中的不同时升级
        /// </summary>
        private static void dbUpdate(string dbname, string version, ConnEnum conn)
        {
            Dbu dbu = UtilityDBU.GetDbu(dbname);
            if (dbu.dbu_version != version)
                BsnsFactory.CreateDbu().DataUpdate(dbu, conn);
        }

        /// <summary>
        /// 打开配置 (dbdll) 中的项目: 先释放旧项目的连接, 再升级, 再由 NHibernate 打开
        /// </summary>
        private void openProject()
        {
            DBFactory.CreateSqliteTemplate().ReleaseConn(ConnEnum.UserProject);
            IProject ipj = BsnsFactory.CreateProjectDAL();
            dbUpdate("project", ipj.PjVersion, ConnEnum.UserProject);
            showProject(ipj.OpenProject(UtilityStore.getDbpath()));
        }

        /// <summary>
        /// 菜单项：在选项卡中显示统计界面(viewfrm)或录入界面(face)
        /// </summary>
        private void itemClick(object sender, EventArgs e)
        {
            ButtonItem btn = (ButtonItem)sender;
            string itemname = btn.Name.Substring(btn.Name.IndexOf('_') + 1);
            string funname = (from fun in UtilityMenuCfg.XMenu.Elements("fun")
                              where fun.Elements("item").Any(item => item.Attribute("name").Value == itemname)
                              select fun.Attribute("name").Value).First();
            MenuItemcfg cfg = UtilityMenuCfg.getMenuItemcfg(funname, itemname);
            cfg.itemtext = btn.Text;
            bool selectnew = UtilityFaceForm.IsSelectNew;
            Form frm;
            if (cfg.face != "")
            {
                frm = new FrmItemFace(cfg);
            }
            else
            {
                string[] vf = cfg.viewfrm.Split(',');
                frm = (Form)Assembly.Load(vf[0]).CreateInstance(vf[1]);
            }
            frm.TopLevel = false;
            frm.FormBorderStyle = FormBorderStyle.None;
            frm.Dock = DockStyle.Fill;
            buildTab.CreatFatherTab(UtilityGetBitMap.GetBitmap(btn.GlobalName), tabItemContextMenuStrip1, frm, tabControl1, itemname, btn.Text, cfg.funname, cfg.funtext);
            if (frm.Parent != null)
            {
                frm.Show();
                if (selectnew && frm is FrmItemFace)
                    ((FrmItemFace)frm).OpenFace(FrmItemFace.SelectDocument);
            }
            else
                frm.Dispose();
            if (selectnew)
                UtilityFaceForm.clear();
        }

        /// <summary>
        /// 侧边栏分组：展开该组, 菜单栏只显示该组的菜单
        /// </summary>
        private void panelClick(object sender, EventArgs e)
        {
            SideBarPanelItem panel = (SideBarPanelItem)sender;
            sideBar1.ExpandedPanel = panel;
            foreach (string name in UtilityFaceForm.MenuNameList)
                if (sideBar1.Panels.Contains(name.Substring(4)))
                    bar1.Items[name].Visible = name == "top_" + panel.Name;
        }

        private void closeAllTab()
        {
            while (tabControl1.Tabs.Count > 0)
                tabControl1.Tabs.Remove(tabControl1.Tabs[0]);
            buildTab.removeAllTab();
        }

        private string pjFilter
        {
            get { return "项目文件(*" + UtilityStore.getPjsfix() + ")|*" + UtilityStore.getPjsfix(); }
        }

        private void btnnewpj_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Title = "新建项目";
            sfd.Filter = pjFilter;
            if (sfd.ShowDialog() != DialogResult.OK)
                return;
            newProject(sfd.FileName);
        }

        private void newProject(string filename)
        {
            string pjpath = Path.GetDirectoryName(filename);
            string pjname = Path.GetFileNameWithoutExtension(filename);
            try
            {
                BsnsFactory.CreateProjectDAL().CreateNewProject(new ProjectInfo { pjif_name = pjname }, pjpath);
            }
            catch (IOException ex)
            {
                //已有同名项目文件: 不覆盖, 仍开原项目
                MessageBox.Show("新建项目失败：" + ex.Message, "提示");
                return;
            }
            closeAllTab();
            openProject();
        }

        private void btnopenpj_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = "打开项目";
            ofd.Filter = pjFilter;
            if (ofd.ShowDialog() != DialogResult.OK)
                return;
            openProjectFile(ofd.FileName);
        }

        private void openProjectFile(string filename)
        {
            closeAllTab();
            UtilityFileOpt.UpdateDbInConfig(filename);
            openProject();
        }

        private void btnbackup_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.Description = "选择备份文件的保存位置";
            if (fbd.ShowDialog() != DialogResult.OK)
                return;
            MessageBox.Show(UtilityFileOpt.BackUp(fbd.SelectedPath) ? "备份成功" : "备份失败", "提示");
        }

        private void btncomeback_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = "恢复";
            ofd.Filter = "备份文件(*" + UtilityStore.getBackupsfix() + ")|*" + UtilityStore.getBackupsfix();
            if (ofd.ShowDialog() != DialogResult.OK)
                return;
            closeAllTab();
            UtilityFileOpt.ComeBack(ofd.FileName, UtilityStore.getDbpath());
            openProject();
        }

        private void btnautobak_Click(object sender, EventArgs e)
        {
            using (FrmAutoBak frm = new FrmAutoBak())
                frm.ShowDialog(this);
        }

        private void btncostnumber_Click(object sender, EventArgs e)
        {
            using (FrmCostNumber frm = new FrmCostNumber())
                frm.ShowDialog(this);
        }

        private void btnexit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnhelpdoc_Click(object sender, EventArgs e)
        {
            Process.Start(Path.Combine(UtilityStore.getApplicationPath(), UtilityStore.getHelp()));
        }

        private void btnssweb_Click(object sender, EventArgs e)
        {
            Process.Start(UtilityStore.getSSWeb());
        }

        private void btnadvice_Click(object sender, EventArgs e)
        {
            Process.Start(UtilityStore.getAdvice());
        }

        private void btnabout_Click(object sender, EventArgs e)
        {
            MessageBox.Show("版本：" + UtilityStore.getVersion(), "帮助");
        }

        private void MainFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
            UtilityProgrammeExit.PgExit();
        }
    }
}
