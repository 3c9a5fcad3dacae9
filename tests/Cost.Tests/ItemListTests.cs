/*
 * Exercises the supplier record list screen FrmItemFace opened on its own, without a main window.
 * Each test resets the test database, saves a few Supplier rows and opens the screen through Open.
 * The tests check that the keyword box hides grid rows by the chosen search column. They check
 * that a picked column is written into the itvconfig setting and read back once the static cache
 * is cleared. They also check the import and template buttons, both on a list that has import and
 * on one that has not.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cost.BLL.frm;
using Cost.Factory;
using Cost.Model.Fctn;
using Cost.Utility;
using Xunit;
using Grid = SourceGrid.Grid;

namespace Cost.Tests
{
    // 录入界面的记录列表 (issue 15): 简单查询, 列表设置 (itvconfig) 的查询列与拉伸, 导入模板
    public class ItemListTests
    {
        /// <summary>
        /// The project/supplier menu item config decides the screen's model, columns and buttons.
        /// Show raises Load, so the screen is loaded before the form is returned.
        /// </summary>
        static FrmItemFace Open(params object[] saved)
        {
            TestDb.Reset();
            foreach (object o in saved) DBFactory.CreateAction().Save(o);
            FrmItemFace f = new FrmItemFace(UtilityMenuCfg.getMenuItemcfg("project", "supplier"));
            f.Show();
            return f;
        }

        /// <summary>
        /// Searches nested controls too; Single throws if the name is missing or appears more than
        /// once.
        /// </summary>
        static T Ctl<T>(Form f, string name) where T : Control { return (T)f.Controls.Find(name, true).Single(); }

        static Supplier Sup(string name, string hpname) { return new Supplier { splr_name = name, splr_hpname = hpname }; }

        [Fact]
        public void Keyword_HidesRowsWhoseSearchColumnLacksIt_ClearShowsAll()
        {
            using (FrmItemFace f = Open(Sup("甲建材", "J"), Sup("乙五金", "建材"), Sup("丙建材行", "B")))
            {
                Grid g = Ctl<Grid>(f, "gridx");
                // The supplier list must be set to stretch in the view config, and the grid must
                // follow that setting.
                Assert.True(UtilityItemView.getStretchState("Cost.Model.Fctn.Supplier") && g.AutoStretchColumnsToFitWidth);
                // The combo's selected value is the grid column index whose text the keyword
                // filter looks at.
                int col = (int)Ctl<ComboBox>(f, "cmbxcolumn").SelectedValue;
                // Row 0 is the header, so data rows are 1 to RowsCount-1. Ordinal sorting makes
                // the check independent of grid order.
                Func<string[]> shown = () => Enumerable.Range(1, g.RowsCount - 1).Where(r => g.Rows[r].Visible)
                    .Select(r => (string)g[r, col].Value).OrderBy(s => s, StringComparer.Ordinal).ToArray();
                TextBox key = Ctl<TextBox>(f, "txtkeyword");
                // 乙五金 has 建材 only in splr_hpname, which is not the search column, so it is hidden
                // while the other two match.
                key.Text = "建材";
                Assert.Equal(new[] { "丙建材行", "甲建材" }, shown());
                key.Text = "";
                Assert.Equal(3, shown().Length);
            }
        }

        [Fact]
        public void PickedColumn_IsPresetAfterSettingsSavedAndReadAgain()
        {
            // The stored settings row is kept so that finally can put it back for other tests.
            string key = UtilityMySetting.GetSettings("itvconfig"), row = UtilityHtmlOrXmlFace.GetSysettingStr(key);
            FieldInfo cache = typeof(UtilityItemView).GetField("_itvcfg", BindingFlags.NonPublic | BindingFlags.Static);
            try
            {
                using (FrmItemFace f = Open())
                {
                    ComboBox cmb = Ctl<ComboBox>(f, "cmbxcolumn");
                    Assert.Equal("供应商名称", cmb.Text);
                    // Setting SelectedIndex from code does not raise SelectionChangeCommitted, so
                    // the event is raised by reflection below.
                    cmb.SelectedIndex = cmb.FindStringExact("助记码");
                    // 用户在下拉框中选定: WinForms 此时引发 SelectionChangeCommitted
                    typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cmb, new object[] { EventArgs.Empty });
                }
                UtilityItemView.SaveItvCfg();
                // Nulling the private static cache after saving makes the next screen read the
                // search column from the stored row instead of memory.
                cache.SetValue(null, null);
                using (FrmItemFace f = Open())
                    Assert.Equal("助记码", Ctl<ComboBox>(f, "cmbxcolumn").Text);
            }
            finally
            {
                UtilityHtmlOrXmlFace.UpdateSysettingStr(key, row);
                cache.SetValue(null, null);
            }
        }

        [Fact]
        public void Template_WritesStoredTemplateBytes_ImportAndTemplateShownOnlyOnListsWithImport()
        {
            // GetTempFileName creates an empty file, so the byte comparison only passes if
            // SaveTemplate overwrote it.
            string path = Path.GetTempFileName();
            try
            {
                using (FrmItemFace f = Open())
                {
                    Assert.True(Ctl<Button>(f, "btnimport").Visible && Ctl<Button>(f, "btntemplate").Visible);
                    f.SaveTemplate(path);
                }
                // The unit list is opened without a database reset; its config has no import, so
                // both buttons stay hidden.
                using (FrmItemFace f = new FrmItemFace(UtilityMenuCfg.getMenuItemcfg("project", "unit")))
                {
                    f.Show();
                    Assert.False(Ctl<Button>(f, "btnimport").Visible || Ctl<Button>(f, "btntemplate").Visible);
                }
                // The expected bytes come from the template file in the source tree, found
                // relative to the test binaries.
                byte[] stored = File.ReadAllBytes(Path.Combine(Application.StartupPath, "../src/Cost/data/template/supplier.xls"));
                Assert.Equal(stored, File.ReadAllBytes(path));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
