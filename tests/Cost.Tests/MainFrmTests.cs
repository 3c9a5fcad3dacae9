/*
 * Drives the real MainFrm. Open rebuilds the project database from the shipped dbdll.sql, saves
 * any given rows, clears the static button and menu registrations, and shows the window. Tests
 * then reach the bar, side bar panels and tab pages by control name, raise menu buttons through
 * UtilityFaceForm.btnRaise, and check the tabs, screens and grid rows that appear. SonTabs and
 * Screen walk from the top tab control to a group's sub tab control, and from there to the single
 * form hosted in a sub tab. Answer confirms a modal box opened by an action, so a delete
 * confirmation does not block the test.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Cost.BLL.frm;
using Cost.Enum;
using Cost.Factory;
using Cost.IDAL;
using Cost.Model.Fctn;
using Cost.Utility;
using DevComponents.DotNetBar;
using Xunit;
using Grid = SourceGrid.Grid;
using TabControl = DevComponents.DotNetBar.TabControl;

namespace Cost.Tests
{
    /// <summary>
    /// 主窗口 (MainFrm) 与录入界面: 每个测试开一个主窗口, 项目库是随程序提供的项目 (模板 + data/dbdll.sql),
    /// 开窗口前清空 UtilityFaceForm 的静态登记 (按钮表只收第一次登记的按钮), 测试结束关窗口。
    /// </summary>
    public class MainFrmTests
    {
        /// <summary>
        /// Full type name of the supplier model, used as the element name in the item view config
        /// and the itvconfig XML.
        /// </summary>
        const string Sup = "Cost.Model.Fctn.Supplier";

        internal static MainFrm Open(params object[] saved)
        {
            TestDb.Reset();
            string sql = File.ReadAllText(Path.Combine(Application.StartupPath, "../src/Cost/data/dbdll.sql"));
            // The script runs on the ConnEnum.UserProject connection after the reset, and must
            // report success before any rows are saved.
            Assert.True(DBFactory.CreateSqliteTemplate().ExecuteNoQuery(sql, ConnEnum.UserProject));
            IActionTemplate act = DBFactory.CreateAction();
            foreach (object o in saved) act.Save(o);
            ((Hashtable)typeof(UtilityFaceForm).GetField("_btnhash", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
            UtilityFaceForm.MenuNameList.Clear();
            MainFrm f = new MainFrm();
            f.Show();
            // DoEvents lets the messages queued by Show be handled before the test reads control
            // state.
            Application.DoEvents();
            return f;
        }

        // 计时器在 act 弹出的模态框里按确定, 返回其标题
        internal static string Answer(Action act)
        {
            // Stays null if no modal form appears before act returns.
            string asked = null;
            // A Windows Forms timer ticks on the UI thread, and the modal box's own message loop
            // dispatches those ticks, so the handler runs while act is still blocked.
            using (Timer t = new Timer { Interval = 100 })
            {
                t.Tick += (s, e) =>
                {
                    // Every 100 ms the open forms are scanned, and the first modal one is taken as
                    // the box that act opened.
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal);
                    if (box == null) return;
                    // Stopping first keeps a later tick from answering a second box.
                    t.Stop();
                    asked = box.Text;
                    // Giving the modal form a DialogResult closes it with OK, so act can continue.
                    box.DialogResult = DialogResult.OK;
                };
                t.Start();
                act();
            }
            return asked;
        }

        /// <summary>
        /// Looks only at direct children, unlike the recursive search in ItemListTests. A missing
        /// name gives null.
        /// </summary>
        static T Ctl<T>(Control f, string name) where T : Control { return (T)f.Controls[name]; }

        internal static TabControl SonTabs(MainFrm f, string group)
        {
            // Each group tab's attached panel holds a child tab control named tabControlSon plus
            // the group name, e.g. tabControlSonproject.
            return (TabControl)Ctl<TabControl>(f, "tabControl1").Tabs[group].AttachedControl.Controls["tabControlSon" + group];
        }

        internal static Form Screen(TabControl son, string item)
        {
            // Single fails unless exactly one form is hosted in that sub tab's panel.
            return son.Tabs[item].AttachedControl.Controls.OfType<Form>().Single();
        }

        [Fact]
        public void Start_ShowsBarWithSystemAndHelp_SideBar_Tabs_AndProjectName()
        {
            using (MainFrm f = Open())
            {
                Bar bar = Ctl<Bar>(f, "bar1");
                Assert.True(f.Visible && bar.Visible && f.Controls["sideBar1"].Visible && f.Controls["tabControl1"].Visible);
                BaseItem sys = bar.Items["btnsystem"];
                Assert.Equal(new[] { "系统", "帮助" }, new[] { sys.Text, bar.Items["btnhelp"].Text });
                // The system menu items are compared in order.
                Assert.Equal(new[] { "新建项目", "打开项目", "备份", "恢复", "自动备份设置", "编号规则", "退出" }, sys.SubItems.Select(i => i.Text));
                Assert.Equal("示例工程", UtilityMainFrm.PjName.Text);
                // The project name label must sit in this window's status strip.
                Assert.Same(f.Controls["statusStrip1"], UtilityMainFrm.PjName.Owner);
            }
        }

        [Fact]
        public void MenuCreate_GroupsInSideBarAndBar_GroupClickSwitchesBarMenu()
        {
            using (MainFrm f = Open())
            {
                SideBar side = Ctl<SideBar>(f, "sideBar1");
                Bar bar = Ctl<Bar>(f, "bar1");
                // Groups come from the fun elements of the menu config, sorted by their numeric
                // position attribute; the side bar panels must follow that order.
                XElement[] funs = UtilityMenuCfg.XMenu.Elements("fun").OrderBy(x => int.Parse(x.Attribute("position").Value)).ToArray();
                // Builds the expected text of a group: its text, a colon, then prefix+name=text
                // entries joined by commas. The prefix pix is left_ for side bar items and top_
                // for bar items.
                Func<XElement, string, string> cfg = (x, pix) => x.Attribute("text").Value + ":" +
                    string.Join(",", x.Elements("item").Select(i => pix + i.Attribute("name").Value + "=" + i.Attribute("text").Value));
                Func<BaseItem, string> shown = it => it.Text + ":" + string.Join(",", it.SubItems.Select(i => i.Name + "=" + i.Text));

                Assert.Equal(funs.Select(x => x.Attribute("name").Value), side.Panels.Select(p => p.Name));
                Assert.Equal(funs.Select(x => cfg(x, "left_")), side.Panels.Select(shown));
                // The bar holds one top_ item per group followed by the system and help items,
                // hence two more.
                Assert.Equal(funs.Length + 2, bar.Items.Count);
                Assert.Equal(new[] { "btnsystem", "btnhelp" }, bar.Items.Skip(funs.Length).Select(i => i.Name));
                foreach (XElement x in funs)
                    Assert.Equal(cfg(x, "top_"), shown(bar.Items["top_" + x.Attribute("name").Value]));
                // Takes only the group items of the bar, skipping system and help at the end.
                Func<string[]> visibleTops = () => bar.Items.Take(funs.Length).Where(i => i.Visible).Select(i => i.Name).ToArray();
                // At start the project panel is expanded and only its bar menu is visible.
                Assert.Same(side.Panels["project"], side.ExpandedPanel);
                Assert.Equal(new[] { "top_project" }, visibleTops());

                // Clicking another panel expands it and switches the only visible bar menu to
                // top_material.
                side.Panels["material"].RaiseClick();
                Assert.Same(side.Panels["material"], side.ExpandedPanel);
                Assert.Equal(new[] { "top_material" }, visibleTops());
            }
        }

        [Fact]
        public void BuildTab_StatItemOpensInGroupAndSubTab_Reused_GroupGoesWithLastSubTab()
        {
            using (MainFrm f = Open())
            {
                TabControl tabs = Ctl<TabControl>(f, "tabControl1");
                // Raising a stat item creates the group tab and, inside it, a sub tab hosting the
                // screen.
                UtilityFaceForm.btnRaise("ProjectStat");
                TabItem group = tabs.Tabs.Single();
                Assert.Equal(new[] { "project", "工程管理" }, new[] { group.Name, group.Text });
                Assert.Same(group, tabs.SelectedTab);
                TabControl son = SonTabs(f, "project");
                Assert.Equal("工程核算", son.Tabs.Single().Text);
                Form stat = Screen(son, "ProjectStat");
                Assert.Equal("Cost.ModelFrm.ProjectStat", stat.GetType().FullName);
                Assert.True(stat.Visible);

                // Raising an item that is already open adds no tab: it selects the existing sub
                // tab and keeps the same form instance.
                UtilityFaceForm.btnRaise("SuplierStat");
                UtilityFaceForm.btnRaise("ProjectStat");
                Assert.Same(group, tabs.Tabs.Single());
                Assert.Equal(new[] { "ProjectStat", "SuplierStat" }, son.Tabs.Select(t => t.Name));
                Assert.Same(son.Tabs["ProjectStat"], son.SelectedTab);
                Assert.Same(stat, Screen(son, "ProjectStat"));

                // The group tab stays while any sub tab is left and goes away with the last one.
                son.Tabs.Remove(son.Tabs["SuplierStat"]);
                Assert.Same(group, tabs.Tabs.Single());
                son.Tabs.Remove(son.Tabs["ProjectStat"]);
                Assert.Empty(tabs.Tabs);
            }
        }

        [Fact]
        public void Close_SavesViewSettings()
        {
            // The stored row and the current search column are both captured so that finally can
            // restore them.
            string key = UtilityMySetting.GetSettings("itvconfig"), row = UtilityHtmlOrXmlFace.GetSysettingStr(key);
            string old = UtilityItemView.getSmpSearchColname(Sup);
            try
            {
                using (MainFrm f = Open())
                {
                    // Only the in-memory config changes here; closing the window must write it to
                    // the settings row.
                    UtilityItemView.ChangeItvCfg(Sup, "助记码");
                    f.Close();
                }
                string saved = UtilityHtmlOrXmlFace.GetSysettingStr(key);
                Assert.Equal(UtilityItemView.ItvCfg.ToString(), saved);
                // In the saved XML the model's full type name is an element whose smpsearch child
                // holds the chosen column.
                Assert.Equal("助记码", XElement.Parse(saved).Element(Sup).Element("smpsearch").Value);
            }
            finally
            {
                // The in-memory config is static, so it is restored as well, keeping later tests
                // from seeing the change.
                UtilityItemView.ChangeItvCfg(Sup, old);
                UtilityHtmlOrXmlFace.UpdateSysettingStr(key, row);
            }
        }

        [Fact]
        public void SupplierItem_ListsSuppliers_DeleteRemovesCheckedRow()
        {
            using (MainFrm f = Open(new Supplier { splr_num = "S01", splr_name = "甲" }, new Supplier { splr_num = "S02", splr_name = "乙" }))
            {
                UtilityFaceForm.btnRaise("supplier");
                FrmItemFace face = (FrmItemFace)Screen(SonTabs(f, "project"), "supplier");
                Assert.True(face.Visible);
                Grid g = (Grid)face.Controls.Find("gridx", true).Single();
                // Expected headers are the coloum entries of the supplier item view config, in
                // order.
                string[] heads = UtilityItemView.ItemViewCfg.Element(Sup).Element("coloumcollection").Elements("coloum").Select(c => c.Attribute("name").Value).ToArray();
                // Column 0 holds the row checkbox, so headers start at column 1.
                Assert.Equal(heads, Enumerable.Range(1, g.ColumnsCount - 1).Select(c => g[0, c].Value.ToString()));
                // The +1 skips the checkbox column. Rows are likewise shifted by the header row,
                // which is why the checked row is the name's index plus one.
                int nc = Array.IndexOf(heads, "供应商名称") + 1;
                Func<string[]> names = () => Enumerable.Range(1, g.RowsCount - 1).Select(r => (string)g[r, nc].Value).ToArray();
                Assert.Equal(new[] { "乙", "甲" }, names().OrderBy(s => s, StringComparer.Ordinal));

                ((SourceGrid.Cells.CheckBox)g[Array.IndexOf(names(), "甲") + 1, 0]).Checked = true;
                // 删除先问 "确定删除选中的记录?" (MessageBox)
                Assert.Equal("提示", Answer(((Button)face.Controls.Find("btndel", true).Single()).PerformClick));
                // Both the database and the grid must have lost only the checked row.
                Assert.Equal(new[] { "乙" }, DBFactory.CreateAction().List(typeof(Supplier)).Cast<Supplier>().Select(s => s.splr_name));
                Assert.Equal(new[] { "乙" }, names());
            }
        }
    }
}
