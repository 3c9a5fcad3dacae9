/*
 * Tests the automatic backup settings dialog, the backup run when the main form opens, and the
 * cost-number rule dialog. Each test drives WinForms controls by name, then reads the results back
 * through the factory objects. The constructor snapshots the config file's bytes and the stored
 * number-rule row. Dispose writes both back, refreshes the "cost" section, clears
 * UtilityCostNumber's static rule cache and deletes the temporary backup folder, so each test
 * leaves shared state as it found it.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using Cost.Factory;
using Cost.Model;
using Cost.Model.Fctn;
using Cost.Utility;
using Xunit;

namespace Cost.Tests
{
    // 系统菜单: 自动备份设置与启动时的自动备份, 编号规则; 结束时还原配置文件和编号规则
    public class SystemMenuTests : IDisposable
    {
        readonly string _cfg = UtilityStore.getAppConfig(), _key = UtilityMySetting.GetSettings("costnumber");
        readonly byte[] _cfgBytes;
        /// <summary>
        /// A GUID in "N" form gives every test instance its own backup folder.
        /// </summary>
        readonly string _numberRow, _dir = Path.Combine(Path.GetTempPath(), "costbak" + Guid.NewGuid().ToString("N"));

        public SystemMenuTests()
        {
            _cfgBytes = File.ReadAllBytes(_cfg);
            _numberRow = UtilityHtmlOrXmlFace.GetSysettingStr(_key);
        }

        public void Dispose()
        {
            File.WriteAllBytes(_cfg, _cfgBytes);
            // Without this, ConfigurationManager keeps serving the section it cached before the
            // file was rewritten.
            ConfigurationManager.RefreshSection("cost");
            UtilityHtmlOrXmlFace.UpdateSysettingStr(_key, _numberRow);
            // Nulls the static cache through reflection, so later readers don't keep the rule a
            // test saved.
            typeof(UtilityCostNumber).GetField("_costnumbercfg", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            if (Directory.Exists(_dir)) Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Looks only among f's direct child controls, by key.
        /// </summary>
        static T Ctl<T>(Control f, string name) where T : Control { return (T)f.Controls[name]; }

        [Fact]
        public void AutoBakDialog_SavedSettingsReadBackByIAutoBak_DefaultPathStaysDefault()
        {
            using (FrmAutoBak f = new FrmAutoBak())
            {
                // Showing the form makes the buttons visible, which PerformClick requires before
                // it raises Click.
                f.Show();
                Ctl<Button>(f, "btnok").PerformClick();
            }
            // Saving the untouched dialog must leave targetpath as the literal "default".
            Assert.Equal("default", XElement.Load(_cfg).Element("cost").Element("automatismbackup").Attribute("targetpath").Value);
            using (FrmAutoBak f = new FrmAutoBak())
            {
                f.Show();
                Ctl<CheckBox>(f, "chkunlock").Checked = true;
                Ctl<TextBox>(f, "txtpath").Text = _dir;
                Ctl<NumericUpDown>(f, "nummaxcount").Value = 3;
                Ctl<NumericUpDown>(f, "numdaybak").Value = 2;
                Ctl<Button>(f, "btnok").PerformClick();
            }
            AutoMatismBackUp r = BsnsFactory.CreateAutoBak().GetAmbu();
            Assert.Equal(new object[] { true, _dir, 3, 2 }, new object[] { r.unlock, r.targetpath, r.maxcount, r.daybak });
        }

        [Fact]
        public void Start_BacksUpWhenDue_NotWhenNot_KeepsMaxcount_OtherProjectsBackupsLeft()
        {
            Assert.True(BsnsFactory.CreateAutoBak().SaveAmbuSetting(new AutoMatismBackUp { unlock = true, targetpath = _dir, maxcount = 2, daybak = 2 }));
            Directory.CreateDirectory(_dir);
            foreach (string n in new[] { "project_4", "project_3", "project_2", "other_1" })
            {
                File.WriteAllText(Path.Combine(_dir, n + ".bak"), "");
                // The file's age in days is its name's last digit: project_4 is four days old and
                // other_1 is one day old, so the newest project backup (project_2) is exactly
                // daybak = 2 days old.
                File.SetLastWriteTime(Path.Combine(_dir, n + ".bak"), DateTime.Now.AddDays(-(n[n.Length - 1] - '0')));
            }
            // Ordinal sorting puts other_1 ahead of every project_ name.
            Func<string[]> baks = () => Directory.GetFiles(_dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
            using (MainFrm f = MainFrmTests.Open()) f.Close();
            string[] after = baks();
            // There were four files plus one new backup. maxcount 2 keeps project_2 and the new
            // file, drops project_3 and project_4, and leaves other_1 alone.
            Assert.Equal(3, after.Length);
            Assert.Equal(new[] { "other_1.bak", "project_2.bak" }, after.Take(2));
            Assert.Matches(new Regex(@"^project_\d+\.bak$"), after[2]);
            // The new backup must have the same size as the project database.
            Assert.Equal(new FileInfo(UtilityStore.getDbpath()).Length, new FileInfo(Path.Combine(_dir, after[2])).Length);

            // The newest backup is now fresh, so a second start must add or remove nothing.
            using (MainFrm f = MainFrmTests.Open()) f.Close();
            Assert.Equal(after, baks());
        }

        [Fact]
        public void CostNumberDialog_ChangedRuleGivesTheNextNumberInTheNewForm()
        {
            using (FrmCostNumber f = new FrmCostNumber())
            {
                f.Show();
                TreeView tv = Ctl<TreeView>(f, "tvrules");
                tv.SelectedNode = tv.Nodes["工程管理"].Nodes["供应商编号"];
                DataGridView g = Ctl<DataGridView>(f, "gridsegs");
                // Reads column 1 of each segment row, skipping the grid's blank new-row
                // placeholder.
                Assert.Equal(new[] { "GYS", "yyMMdd", "001" }, g.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[1].Value));
                Ctl<TextBox>(f, "txtconnstr").Text = "/";
                g[1, 0].Value = "SUP";
                g[1, 2].Value = "0001";
                // This removes the middle date segment, leaving prefix SUP, connector "/" and
                // serial 0001.
                g.Rows.RemoveAt(1);
                Ctl<Button>(f, "btnsave").PerformClick();
            }
            Assert.Equal("SUP/0001", BsnsFactory.CreateCostNumber().getNumberVal(typeof(Supplier), "splr_num"));
        }
    }
}
