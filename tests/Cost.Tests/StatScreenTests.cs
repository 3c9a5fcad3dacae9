/*
 * Opens each statistics screen as the main window does and checks grid1's data rows and total row
 * against values worked out from StatScreenTestData. It then clicks a grid1 row and checks the
 * detail grid2. The helpers read cells by column number and strip money formatting, so the
 * expected strings hold plain numbers. Later tests hide rows, drive the search dialog and click a
 * header to check that totals count only visible rows and that sorting keeps the total row last.
 * All tests share one fixture instance, and each opens and disposes its own form.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cost.Model;
using Cost.Utility;
using Xunit;
using Grid = SourceGrid.Grid;

namespace Cost.Tests
{
    /// <summary>
    /// 十四个统计界面: 按菜单配置的 viewfrm 打开 (同主窗口), 显示时 Load 运行 Frm_Load;
    /// 核对 grid1 各行与合计 (按 StatScreenTestData 手算), 再单击 grid1 一行核对明细表。
    /// 行写成 "键:值|值|..." (键为 key 列的文本, 多列用 / 连接), 与顺序无关。
    /// </summary>
    public class StatScreenTests : IClassFixture<StatScreenTestData>
    {
        [Fact]
        public void AccountspayableStat()
        {
            using (Form f = Open("finance", "AccountspayableStat"))
            {
                Grid g1 = G(f, "grid1"), g2 = G(f, "grid2");
                // Key 2/4 joins the type and name columns. 甲供应's 1800 = MS1 1000 + BM1 800, paid
                // 600 + 300 + 60 + 250 = 1210, leaving 1800 - 1210 = 590.
                Rows(g1, "2/4", C(5, 6, 7), "分包商/一分包:200|50|150", "分包商/二分包:2000|1300|700",
                    "供应商/甲供应:1800|1210|590", "供应商/乙供应:3150|1100|2050");
                Assert.Equal("7150|3660|3490", Total(g1, C(5, 6, 7)));
                // Here column 4 alone keys the row, and the detail rows must add up to the clicked
                // row.
                Click(g1, g2, "4", "甲供应");
                Rows(g2, "3/4", C(5, 6, 7), "机械设备租赁/BM1:800|300|500", "材料退货/MR1:0|60|-60",
                    "材料入库/MS1:1000|600|400", "付款单/SP1:0|250|-250");
                Assert.Equal("1800|1210|590", Total(g2, C(5, 6, 7)));
            }
        }

        [Fact]
        public void MaterialStat()
        {
            using (Form f = Open("material", "MaterialStat"))
            {
                Grid g1 = G(f, "grid1"), g2 = G(f, "grid2");
                Rows(g1, "3/5", C(8), "钢筋/一号库:5", "水泥/一号库:14", "钢筋/二号库:5");
                Assert.Equal("24", Total(g1, C(8)));
                Click(g1, g2, "3/5", "钢筋/一号库");
                // The second column total 5 is 2 returned + 3 issued; 水泥's breakage is not in 钢筋's
                // detail.
                Rows(g2, "4", C(5, 6), "MS1:10|0", "MR1:0|2", "LB1:0|3");
                Assert.Equal("10|5", Total(g2, C(5, 6)));
            }
        }

        [Fact]
        public void ProjectMaterialStat()
        {
            using (Form f = Open("material", "ProjectMaterialStat"))
            {
                Grid g1 = G(f, "grid1"), g2 = G(f, "grid2");
                // Project totals net out returns: 钢筋 10 + 5 - 2 = 13 units and 600 + 500 - 100 =
                // 1000.
                Rows(g1, "3", C(7, 8), "钢筋:13|1000", "水泥:20|400");
                Assert.Equal("1400", Total(g1, C(8)));
                Click(g1, g2, "3", "钢筋");
                // The return appears as a negative count and negative money.
                Rows(g2, "4", C(5, 6, 7), "MS1:60|10|600", "MS2:100|5|500", "MR1:50|-2|-100");
                Assert.Equal("13|1000", Total(g2, C(6, 7)));
            }
        }

        [Fact]
        public void ExtenStat()
        {
            using (Form f = Open("subcontract", "ExtenStat"))
            {
                Grid g1 = G(f, "grid1"), g2 = G(f, "grid2");
                // For 二分包, ED2 2000 + ED3 300 - charge 100 = 2200, paid 500 + 300 + 700 = 1500,
                // leaving 700.
                Rows(g1, "3", C(4, 5, 6), "一分包:200|50|150", "二分包:2200|1500|700");
                Assert.Equal("2400|1550|850", Total(g1, C(4, 5, 6)));
                Click(g1, g2, "3", "二分包");
                Rows(g2, "3/4", C(9, 10, 11, 12), "分包单/ED2:40|2000|500|1500", "分包单扣款/EC1:0|-100|0|-100",
                    "分包单/ED3:30|300|300|0", "付款单/SP2:0|0|700|-700");
                Assert.Equal("2200|1500|700", Total(g2, C(10, 11, 12)));
            }
        }

        [Fact]
        public void WorkerStageStat()
        {
            using (Form f = Open("labour", "WorkerStageStat"))
            {
                Grid g1 = G(f, "grid1"), g2 = G(f, "grid2");
                // For 王五, 9 days × 100 = 900 plus extra 150 gives 1050, and minus paid 200 and
                // charge 30 that leaves 820. 赵六 has only month salary 6100 and payment 500.
                Rows(g1, "3", C(4, 5, 6, 7, 8, 9, 10), "王五:9|900|150|1050|200|30|820", "赵六:0|6100|0|6100|500|0|5600");
                Assert.Equal("9|7000|150|7150|700|30|6420", Total(g1, C(4, 5, 6, 7, 8, 9, 10)));
                Click(g1, g2, "3", "王五");
                // By month: January has 3 + 2 = 5 days with extra 50 and payment 200; February has
                // 4 days, extra 100 and the charge 30.
                Rows(g2, "2", C(3, 4, 5, 6, 7, 8, 9), "2011-01:5|500|50|550|200|0|350", "2011-02:4|400|100|500|0|30|470");
                Assert.Equal("9|900|150|1050|200|30|820", Total(g2, C(3, 4, 5, 6, 7, 8, 9)));
            }
        }

        [Fact]
        public void FixAStat()
        {
            using (Form f = Open("fixassets", "FixAStat"))
            {
                Grid g1 = G(f, "grid1"), g2 = G(f, "grid2");
                // Key 3/6 is name and unit, so 发电机, which has no unit, ends with /. Depreciation
                // 210 = D01 110 + D02 100.
                Rows(g1, "3/6", C(7, 8, 9), "挖掘机/台:2|3000|210", "发电机/:1|1200|10");
                Assert.Equal("4200|220", Total(g1, C(8, 9)));
                // Checked before Click, which empties grid2 first.
                Assert.Equal("固定资产挖掘机折旧明细", g2[0, 0].Value);   // 打开时: grid1 第一行的明细
                Click(g1, g2, "3/6", "挖掘机/台");
                Rows(g2, "2", C(5, 6, 7), "D01:10|2|110", "D02:10|2|100");
            }
        }

        [Fact]
        public void MachineStat()
        {
            using (Form f = Open("machine", "MachineStat"))
            {
                Grid g1 = G(f, "grid1"), g2 = G(f, "grid2");
                // 塔吊 was rented 5 + 5 = 10 for 500 + 200 = 700.
                Rows(g1, "3/6", C(7, 8), "塔吊/台:10|700", "搅拌机/:2|300");
                Assert.Equal("1000", Total(g1, C(8)));
                Click(g1, g2, "3/6", "塔吊/台");
                // Detail key 4/5 is the rental number and the supplier name.
                Rows(g2, "4/5", C(6, 7, 8), "BM1/甲供应:100|5|500", "BM2/乙供应:40|5|200");
                Assert.Equal("10|700", Total(g2, C(7, 8)));
            }
        }

        [Fact]
        public void ProjectStat()
        {
            using (Form f = Open("project", "ProjectStat"))
            {
                Grid g1 = G(f, "grid1");
                // Columns 3 through 19, seventeen in all, are compared per month.
                int[] cols = Enumerable.Range(3, 17).ToArray();
                Rows(g1, "2", cols, "2011-01:5|3500|50|3550|200|0|3350|1900|1000|0|110|800|150|120|7630|10000|2370",
                    "2011-02:4|3500|100|3600|500|30|3070|500|500|100|110|200|380|60|5220|5000|-220");
                Assert.Equal("9|7000|150|7150|700|30|6420|2400|1500|100|220|1000|530|180|12850|15000|2150", Total(g1, cols));
            }
        }

        [Fact]
        public void SuplierMonthStat()
        {
            using (Form f = Open("project", "SuplierMonthStat"))
            {
                Grid g1 = G(f, "grid1"), g2 = G(f, "grid2");
                // The third value is the first minus the second, e.g. February 900 - 1210 = -310.
                Rows(g1, "2", C(3, 4, 5), "2011-01:4950|2000|2950", "2011-02:900|1210|-310");
                Assert.Equal("5850|3210|2640", Total(g1, C(3, 4, 5)));
                Click(g1, g2, "2", "2011-02");
                Rows(g2, "3", C(4, 5, 6), "甲供应:200|510|-310", "乙供应:700|700|0");
                Assert.Equal("900|1210|-310", Total(g2, C(4, 5, 6)));
            }
        }

        [Fact]
        public void MonthSuplierStat()
        {
            using (Form f = Open("project", "MonthSuplierStat"))
            {
                Grid g1 = G(f, "grid1"), g2 = G(f, "grid2");
                Rows(g1, "3", C(4, 5, 6), "甲供应:2000|1410|590", "乙供应:3850|1800|2050");
                Assert.Equal("5850|3210|2640", Total(g1, C(4, 5, 6)));
                Click(g1, g2, "3", "甲供应");
                Rows(g2, "1", C(2, 3, 4), "2011-01:1800|900|900", "2011-02:200|510|-310");
                Assert.Equal("2000|1410|590", Total(g2, C(2, 3, 4)));
            }
        }

        [Fact]
        public void AccountStat()
        {
            using (Form f = Open("project", "AccountStat"))
            {
                Grid g1 = G(f, "grid1"), g2 = G(f, "grid2");
                // Each account has an opening row plus one row per month. A1's February balance is
                // 13780 + 40 - 1450 = 12370.
                Rows(g1, "2/3", C(4, 5, 6), "A1/初期:0|0|5000", "A2/初期:0|0|1000", "A1/2011-01:10000|1220|13780",
                    "A1/2011-02:40|1450|12370", "A2/2011-01:300|1100|200", "A2/2011-02:2000|550|1650");
                // Only the in and out columns are checked in the total row.
                Assert.Equal("12340|4320", Total(g1, C(4, 5)));
                Click(g1, g2, "2/3", "A1/2011-02");
                // Detail balances run on from January's 13780: -1000 gives 12780, -200 gives
                // 12580, +40 gives 12620, and -250 gives 12370.
                Rows(g2, "3", C(4, 5, 6), "2011-02-01:0|1000|12780", "2011-02-03:0|200|12580", "2011-02-08:40|0|12620", "2011-02-20:0|250|12370");
                Assert.Equal("40|1450", Total(g2, C(4, 5)));
            }
        }

        [Fact]
        public void SuplierStat()
        {
            using (Form f = Open("project", "SuplierStat"))
            {
                Grid g1 = G(f, "grid1"), g2 = G(f, "grid2");
                Rows(g1, "3", C(4, 5, 6), "甲供应:2000|1410|590", "乙供应:3850|1800|2050");
                Assert.Equal("5850|3210|2640", Total(g1, C(4, 5, 6)));
                Click(g1, g2, "3", "乙供应");
                // 乙供应's four documents give 3000 + 200 + 500 + 150 = 3850 business and 1000 + 200
                // + 500 + 100 = 1800 paid.
                Rows(g2, "4", C(5, 6, 7), "PF1:3000|1000|2000", "BM2:200|200|0", "MS2:500|500|0", "OE2:150|100|50");
                Assert.Equal("3850|1800|2050", Total(g2, C(5, 6, 7)));
            }
        }

        [Fact]
        public void CaschStat()
        {
            using (Form f = Open("project", "CaschStat"))
            {
                Grid g1 = G(f, "grid1"), g2 = G(f, "grid2");
                // Cash starts at 5000, and January takes in 400 and pays out 300 + 200 + 300, so
                // 5000 + 400 - 800 = 4600, as the detail rows below show.
                Rows(g1, "2", C(3, 4, 5), "期初余额:0|0|5000", "2011-01:400|800|4600", "2011-02:6000|9240|1360");
                Assert.Equal("6400|10040", Total(g1, C(3, 4)));
                Click(g1, g2, "2", "2011-01");
                Rows(g2, "2", C(3, 4, 5), "2011-01-15:0|300|4700", "2011-01-18:400|0|5100", "2011-01-25:0|200|4900", "2011-01-28:0|300|4600");
                Assert.Equal("400|800", Total(g2, C(3, 4)));
            }
        }

        [Fact]
        public void OtherExpensesStat()
        {
            using (Form f = Open("project", "OtherExpensesStat"))
            {
                Grid g1 = G(f, "grid1"), g2 = G(f, "grid2");
                // 办公 is OE1 300 + OE2 150 = 450.
                Rows(g1, "2", C(3), "办公:450", "招待:80");
                Assert.Equal("530", Total(g1, C(3)));
                Click(g1, g2, "2", "办公");
                // Key 2/4 is the document number and the pay method name.
                Rows(g2, "2/4", C(6), "OE1/现金:300", "OE2/支票:150");
                Assert.Equal("450", Total(g2, C(6)));
            }
        }

        [Fact]
        public void TotelColumnCountsOnlyVisibleRows()
        {
            using (Form f = Open("project", "SuplierStat"))
            {
                Grid g = G(f, "grid1");
                // A new ItemViewStat recomputes the total row of the open grid directly.
                ItemViewStat itv = new ItemViewStat();
                // With 甲供应 hidden, the total must equal 乙供应's row alone.
                g.Rows[Find(g, "3", "甲供应")].Visible = false;
                itv.TotelColumn(g, C(4, 5, 6));
                Assert.Equal("3850|1800|2050", Total(g, C(4, 5, 6)));
                // The total cell holds formatted money text, with thousands separator and two
                // decimals.
                Assert.Equal("3,850.00", g[TotalRow(g), 4].Value);
                g.Rows[Find(g, "3", "甲供应")].Visible = true;
                itv.TotelColumn(g, C(4, 5, 6));
                Assert.Equal("5850|3210|2640", Total(g, C(4, 5, 6)));
            }
        }

        [Fact]
        public void SearchViewFiltersAndClears()
        {
            using (Form f = Open("project", "SuplierStat"))
            {
                Grid g = G(f, "grid1");
                Control text = f.Controls.Find("searchtextlab", true)[0];
                // Only 乙供应's 3850 exceeds 3000, and the label shows the condition text.
                Search(f, "业务金额", ">", "3000");
                Assert.Equal(new[] { "乙供应" }, Shown(g));
                Assert.Equal("3850|1800|2050", Total(g, C(4, 5, 6)));
                Assert.Equal("业务金额 > 3000", text.Text);
                // Two conditions apply together: the name contains 甲 and unpaid is below 1000,
                // which 甲供应's 590 meets.
                Search(f, "供应商名称", "包含", "甲", "未付金额", "<", "1000");
                Assert.Equal(new[] { "甲供应" }, Shown(g));
                Assert.Equal("2000|1410|590", Total(g, C(4, 5, 6)));
                // With no conditions the dialog is cleared and confirmed, bringing back all rows
                // and the 全部 label.
                Search(f);
                Assert.Equal(new[] { "乙供应", "甲供应" }, Shown(g).OrderBy(s => s, StringComparer.Ordinal));
                Assert.Equal("5850|3210|2640", Total(g, C(4, 5, 6)));
                Assert.Equal("全部", text.Text);
            }
        }

        [Fact]
        public void HeaderClickSortsAndKeepsTotalLast()
        {
            using (Form f = Open("project", "MonthSuplierStat"))
            {
                Grid g = G(f, "grid1");
                // Two clicks on the header of column 4: the first orders 甲供应 (2000) before 乙供应
                // (3850), the second reverses that.
                for (int i = 0; i < 2; i++)
                {
                    CellClick(g, 1, 4);
                    // Rows 2 to RowsCount-2 are the data rows, between the two header rows and the
                    // total.
                    string[] names = Enumerable.Range(2, g.RowsCount - 3).Select(r => Text(g, r, 3)).ToArray();
                    Assert.Equal(i == 0 ? new[] { "甲供应", "乙供应" } : new[] { "乙供应", "甲供应" }, names);
                    Assert.Equal(g.RowsCount - 1, TotalRow(g));
                }
            }
        }

        [Fact]
        public void MoneyFormatOfNegativeAndZero()
        {
            // The minus sign stays before the grouped digits, zero still gets two decimals, and
            // the text parses back to the same value.
            ItemViewStat itv = new ItemViewStat();
            Assert.Equal("-1,234.50", itv.GetMoneyFormat(-1234.5m));
            Assert.Equal("0.00", itv.GetMoneyFormat(0m));
            Assert.Equal(-1234.5m, decimal.Parse(itv.GetMoneyFormat(-1234.5m)));
        }

        #region 辅助
        /// <summary>同主窗口: 由菜单项的 viewfrm ("程序集,类型") 创建界面; Show 引发 Load</summary>
        static Form Open(string fun, string item)
        {
            string[] vf = UtilityMenuCfg.getMenuItemcfg(fun, item).viewfrm.Split(',');
            // The first part of viewfrm names the assembly, the second the type created in it.
            Form f = (Form)Assembly.Load(vf[0]).CreateInstance(vf[1]);
            f.Show();
            return f;
        }

        static Grid G(Form f, string name)
        {
            // Recursive search that takes the first match.
            return (Grid)f.Controls.Find(name, true)[0];
        }

        static int[] C(params int[] cols)
        {
            // Only keeps the column lists in the tests short.
            return cols;
        }

        static string Text(Grid g, int r, int c)
        {
            // Missing cells and null values read as empty text.
            return g[r, c] == null || g[r, c].Value == null ? "" : g[r, c].Value.ToString();
        }

        static decimal Num(Grid g, int r, int c)
        {
            // Grouping commas are removed before parsing, e.g. 3,850.00 becomes 3850.00; empty
            // text counts as 0.
            string s = Text(g, r, c).Replace(",", "");
            return s == "" ? 0 : decimal.Parse(s, CultureInfo.InvariantCulture);
        }

        static string Nums(Grid g, int r, int[] cols)
        {
            // The 0.## format drops trailing zeros, so 3850.00 is written 3850 and -1234.50
            // becomes -1234.5, matching the expected strings.
            return string.Join("|", cols.Select(c => Num(g, r, c).ToString("0.##", CultureInfo.InvariantCulture)));
        }

        static string Key(Grid g, int r, string key)
        {
            // key lists column numbers separated by /, e.g. 3/5 gives the texts of columns 3 and 5
            // joined with /.
            return string.Join("/", key.Split('/').Select(c => Text(g, r, int.Parse(c))));
        }

        static int TotalRow(Grid g)
        {
            // Single fails unless exactly one row has 合计 in column 0.
            return Enumerable.Range(0, g.RowsCount).Single(r => Text(g, r, 0) == "合计");
        }

        /// <summary>数据行: 第 0 列有序号的行 (不含表头、合计、空行)</summary>
        static int[] DataRows(Grid g)
        {
            // Starts after the fixed header rows.
            return Enumerable.Range(g.FixedRows, g.RowsCount - g.FixedRows).Where(r => Text(g, r, 0) != "" && Text(g, r, 0) != "合计").ToArray();
        }

        static void Rows(Grid g, string key, int[] cols, params string[] expect)
        {
            // Both sides are sorted ordinally, so screen order does not matter, but a missing or
            // extra row fails.
            Assert.Equal(expect.OrderBy(s => s, StringComparer.Ordinal),
                DataRows(g).Select(r => Key(g, r, key) + ":" + Nums(g, r, cols)).OrderBy(s => s, StringComparer.Ordinal));
        }

        static string Total(Grid g, int[] cols)
        {
            return Nums(g, TotalRow(g), cols);
        }

        static int Find(Grid g, string key, string value)
        {
            // Single requires the key to match exactly one data row.
            return DataRows(g).Single(r => Key(g, r, key) == value);
        }

        static string[] Shown(Grid g)
        {
            // Column 3 holds the name on the screens that the search tests use.
            return DataRows(g).Where(r => g.Rows[r].Visible).Select(r => Text(g, r, 3)).ToArray();
        }

        /// <summary>同鼠标单击单元格: 表格调用该单元格的控制器 (grid1 的单击控制器), 表头则排序</summary>
        static void CellClick(Grid g, int r, int c)
        {
            // Calls the grid's non-public CellClick with row, column, empty event args and false.
            typeof(Grid).GetMethod("CellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g, new object[] { r, c, EventArgs.Empty, false });
        }

        /// <summary>清空明细表后单击 grid1 中键为 value 的行</summary>
        static void Click(Grid g1, Grid detail, string key, string value)
        {
            int r = Find(g1, key, value);
            // Emptying grid2 first means any rows found afterwards come from this click.
            detail.RowsCount = 0;
            // Column 2 of the found row is clicked.
            CellClick(g1, r, 2);
        }

        /// <summary>打开界面的查询设置 (getFssV), 清除条件, 逐个添加 列/运算/值 条件后确定</summary>
        static void Search(Form f, params string[] cds)
        {
            // getFssV is a non-public method of the screen that returns its search dialog, and the
            // using disposes the dialog afterwards.
            using (Form fs = (Form)f.GetType().GetMethod("getFssV", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, null))
            {
                fs.Show();
                ((Button)fs.Controls.Find("btnclear", true)[0]).PerformClick();
                // Conditions come in groups of three strings: column, operator, value.
                for (int i = 0; i < cds.Length; i += 3)
                {
                    ((ComboBox)fs.Controls.Find("cmbxcol", true)[0]).SelectedItem = cds[i];
                    ((ComboBox)fs.Controls.Find("cmbxop", true)[0]).SelectedItem = cds[i + 1];
                    fs.Controls.Find("txtvalue", true)[0].Text = cds[i + 2];
                    ((Button)fs.Controls.Find("btnadd", true)[0]).PerformClick();
                }
                ((Button)fs.Controls.Find("btnok", true)[0]).PerformClick();
            }
        }
        #endregion
    }
}
