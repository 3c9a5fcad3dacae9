using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cost.BLL.frm;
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
            BsnsFactory.CreateMenuClass().CreateMenu(sideBar1, bar1, new EventHandler(itemClick), new EventHandler(panelClick));
            //多选界面的添加按钮 (btnsupplier, btnextenmaster)
            foreach (BaseItem panel in sideBar1.Panels)
                foreach (BaseItem item in panel.SubItems)
                    UtilityFaceForm.btnAdd("btn" + item.Name.Substring(item.Name.IndexOf('_') + 1), item);
            if (sideBar1.Panels.Count > 0)
                panelClick(sideBar1.Panels[0], EventArgs.Empty);
            showProject(BsnsFactory.CreateProjectDAL().OpenProject(UtilityStore.getDbpath()));
        }

        private void showProject(ProjectInfo pjinfo)
        {
            UtilityMainFrm.PjName.Text = pjinfo.pjif_name;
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
            string pjpath = Path.GetDirectoryName(sfd.FileName);
            string pjname = Path.GetFileNameWithoutExtension(sfd.FileName);
            closeAllTab();
            IProject ipj = BsnsFactory.CreateProjectDAL();
            ipj.CreateNewProject(new ProjectInfo { pjif_name = pjname }, pjpath);
            showProject(ipj.OpenProject(UtilityStore.getDbpath()));
        }

        private void btnopenpj_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = "打开项目";
            ofd.Filter = pjFilter;
            if (ofd.ShowDialog() != DialogResult.OK)
                return;
            closeAllTab();
            UtilityFileOpt.UpdateDbInConfig(ofd.FileName);
            showProject(BsnsFactory.CreateProjectDAL().OpenProject(ofd.FileName));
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
            showProject(BsnsFactory.CreateProjectDAL().OpenProject(UtilityStore.getDbpath()));
        }

        private void btnexit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnhelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("版本：" + UtilityStore.getVersion(), "帮助");
        }

        private void MainFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
            UtilityProgrammeExit.PgExit();
        }
    }
}
