/*
 * Builds a fixed-asset statistics view with two grids. Frm_Load fetches every FixedAssets record
 * and keeps only assets with at least one purchase or depreciation entry. InitGrid1 lists those
 * assets with purchase quantity, purchase amount and accumulated depreciation, adds a totals row,
 * and stores each asset in wkhash under its id. Double-clicking a grid1 row reads the hidden id in
 * column 1, finds the asset in wkhash and passes it to InitGrid2, which lists that asset's
 * depreciation entries in grid2. ItemView works out the per-asset sums that grid1 shows.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Generic;

using SourceGrid.Cells;
using SourceGrid;
using DevAge.Drawing;

using Cost.Model;
using Cost.Model.FixAssetsFctn;
using Cost.BLL.frm;
using Cost.IDAL;

namespace Cost.FixAssetsFrm
{
    public class FixAStat : FrmGridTwo
    {
        /// <summary>
        /// Columns that addTotleRowEvent hands to TotelColumn; InitGrid1 sets it from columns 8 and
        /// 9, the purchase amount and accumulated depreciation.
        /// </summary>
        private int[] totlcolumn;
        private IContainer components;
        private ItemView itv = new ItemView();
        /// <summary>
        /// Maps fixast_id to its FixedAssets so a double-click can find the asset from the hidden
        /// id cell alone.
        /// </summary>
        private Hashtable wkhash = new Hashtable();
        public FixAStat()
        {
        }
        protected override void addTotleRowEvent(Object sender, EventArgs e)
        {
            itv.TotelColumn(grid1, totlcolumn);
        }

        protected override FrmSingleSearchView getFssV()
        {
            // The search view gets the same grid and the totals callback, so it can rebuild the
            // totals over the rows it shows.
            FrmSingleSearchView fssv = new FrmSingleSearchView(
                    itv.ViewHash, grid1, addTotleRowEvent, cdslist, searchtextlab, orginlab);
            return fssv;
        }
        protected override void gd1celldbclick_grid1clck(Object sender, EventArgs e)
        {
            SourceGrid.CellContext cellContext = (SourceGrid.CellContext)sender;
            int currRowIndex = cellContext.CellRange.Start.Row;
            // Column 1 is the hidden id column filled by InitGrid1, and its value is the key into
            // wkhash.
            InitGrid2(wkhash[grid1[currRowIndex, 1].Value] as FixedAssets);  
        }
        protected override void Frm_Load(Object sender, EventArgs e)
        {
            // Cleared first because InitGrid1 uses Hashtable.Add, which throws on a key that is
            // already present.
            wkhash.Clear();
            // The FixedAssets type is resolved by name from its assembly and passed to the
            // data-access List call.
            IList allfxast = _iact.List(Assembly.Load("Cost.Model.FixAssetsFctn").GetType("Cost.Model.FixAssetsFctn.FixedAssets"));
            InitGrid1(allfxast);
            checkstretch.Checked = true;
        }
        /// <summary>
        /// Lays out grid1 as row 0 title, row 1 headers, rows 2 and up data, then one totals row.
        /// It then shows the first asset's depreciation in grid2.
        /// </summary>
        private void InitGrid1(IList objlist)
        {
            IList fxastlist = getFxAst(objlist);
            SetGridXStyle(grid1);
            grid1.ColumnsCount = 10;
            // RowsCount is count+1, and Rows.Insert(0) below adds one more, giving count+2 rows.
            // With 3 assets that is 5 rows, data in rows 2 to 4.
            grid1.RowsCount = fxastlist.Count + 1;
            SourceGrid.Cells.Views.Cell cell = new SourceGrid.Cells.Views.Cell();
            cell.TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter;

            grid1.Rows.Insert(0);
            grid1[0, 0] = new Cell("固定资产统计");
            grid1[0, 0].ColumnSpan = grid1.ColumnsCount;
            grid1[0, 0].View = cell;

            grid1.Columns[0].AutoSizeMode = SourceGrid.AutoSizeMode.EnableAutoSize;
            grid1.Columns[0].Width = 35;

            grid1[1, 0] = CreateHeader(null);
            grid1[1, 1] = CreateHeader("主键");
            grid1[1, 2] = CreateHeader("资产编号");
            grid1[1, 3] = CreateHeader("资产名称");
            grid1[1, 4] = CreateHeader("规格型号");
            grid1[1, 5] = CreateHeader("生产厂家");
            grid1[1, 6] = CreateHeader("单位");
            grid1[1, 7] = CreateHeader("购置数量");
            grid1[1, 8] = CreateHeader("购置金额");
            grid1[1, 9] = CreateHeader("累计折旧");
            // Hiding the id column keeps it readable by the double-click handler while users don't
            // see it.
            grid1[1, 1].Column.Visible = false;
            itv.CreateViewCol(grid1, 1, 1);

            totlcolumn = itv.GetColumnList(8, 9);

            Decimal alltotl = 0;
            Decimal dtotl = 0;
            for (int j = 2; j < grid1.RowsCount; j++)
            {
                // Row j maps to list index j-2 and shows row number j-1, so the first data row
                // (j=2) is numbered 1.
                FixedAssets fa = fxastlist[j - 2] as FixedAssets;
                SetGridCellValue(grid1, j, 0, j - 1);
                SetGridCellValue(grid1, j, 1, fa.fixast_id);
                // A repeated fixast_id makes Add throw here.
                wkhash.Add(fa.fixast_id, fa);
                SetGridCellValue(grid1, j, 2, fa.fixast_num);
                SetGridCellValue(grid1, j, 3, fa.fixast_name);
                SetGridCellValue(grid1, j, 4, fa.fixast_scfctn);
                SetGridCellValue(grid1, j, 5, fa.fixast_producer);
                if (fa.Unit != null)
                {
                    SetGridCellValue(grid1, j, 6, fa.Unit.unit_name);
                }
                else
                {
                    SetGridCellValue(grid1, j, 6, null);
                }
                // ns holds quantity, purchase amount and depreciation, in that order, as returned
                // by getAlldec.
                decimal[] ns = itv.getAlldec(fa);
                SetGridCellValue(grid1, j, 7, ns[0]);
                SetGridCellValue(grid1, j, 8, itv.GetMoneyFormat(ns[1]));
                // The raw decimals are summed for the totals row, while the cells get the
                // formatted text.
                alltotl += ns[1];
                SetGridCellValue(grid1, j, 9, itv.GetMoneyFormat(ns[2]));
                dtotl += ns[2];
            }
            // Appended after the loop, so the totals row sits below all data rows. Its label spans
            // columns 0 to 7, which leaves 8 and 9 for the two sums.
            int newrow = grid1.RowsCount;
            grid1.Rows.Insert(newrow);
            grid1[newrow, 0] = new Cell("合计");
            grid1[newrow, 0].ColumnSpan = 8;
            grid1[newrow, 8] = new Cell(itv.GetMoneyFormat(alltotl));
            grid1[newrow, 9] = new Cell(itv.GetMoneyFormat(dtotl));

            grid1.AutoSizeCells();
            // With no qualifying assets, grid2 is not built here.
            if (fxastlist.Count > 0)
            {
                InitGrid2(fxastlist[0] as FixedAssets);
            }
        }
        private void InitGrid2(FixedAssets obj)
        {
            // typehash is shared state outside this class. It is reset on each call so it only
            // holds entries for the asset now shown.
            typehash.Clear();
            IList dlist = obj.DepreciationFixAsts;
            SetGridXStyle(grid2);
            grid2.ColumnsCount = 9;
            // Same layout as grid1: Rows.Insert(0) makes room for a title row, row 1 is headers,
            // and depreciation entries start at row 2.
            grid2.RowsCount = dlist.Count + 1;
            SourceGrid.Cells.Views.Cell cell = new SourceGrid.Cells.Views.Cell();
            cell.TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter;

            grid2.Rows.Insert(0);
            grid2[0, 0] = new Cell("固定资产" + obj.fixast_name + "折旧明细");
            grid2[0, 0].ColumnSpan = grid2.ColumnsCount;
            grid2[0, 0].View = cell;

            grid2.Columns[0].AutoSizeMode = SourceGrid.AutoSizeMode.EnableAutoSize;
            grid2.Columns[0].Width = 35;

            grid2[1, 0] = CreateHeader(null);
            grid2[1, 1] = CreateHeader("主键");
            grid2[1, 2] = CreateHeader("折旧单号");
            grid2[1, 3] = CreateHeader("进场日期");
            grid2[1, 4] = CreateHeader("出场日期");
            grid2[1, 5] = CreateHeader("折旧系数(元/天)");
            grid2[1, 6] = CreateHeader("数量");
            grid2[1, 7] = CreateHeader("折旧额");
      
            grid2[1, 8] = CreateHeader("type");
            grid2[1, 1].Column.Visible = false;
            grid2[1, 8].Column.Visible = false;
            for (int j = 2; j < grid2.RowsCount; j++)
            {
                DepreciationFixAst dfa = dlist[j - 2] as DepreciationFixAst;
                itv.AddTypeHash(dfa.dptfa_id, dfa, typehash);
                SetGridCellValue(grid2, j, 0, j - 1);
                SetGridCellValue(grid2, j, 1, dfa.dptfa_id);
                SetGridCellValue(grid2, j, 2, dfa.dptfa_num);
                SetGridCellValue(grid2, j, 3, dfa.dptfa_indate);
                SetGridCellValue(grid2, j, 4, dfa.dptfa_outdate);
                SetGridCellValue(grid2, j, 5, dfa.dptfa_daydown);
                SetGridCellValue(grid2, j, 6, dfa.dptfa_count);
                SetGridCellValue(grid2, j, 7, itv.GetMoneyFormat(dfa.dptfa_alldown));
                // The hidden column 8 stores each entry's runtime type name next to its id in
                // column 1.
                SetGridCellValue(grid2, j, 8, dfa.GetType().FullName);
            }
            grid2.AutoSizeCells();
        }
        /// <summary>
        /// Keeps an asset if it has any depreciation entries or any purchase entries. For example,
        /// an asset with zero of each is dropped.
        /// </summary>
        private IList getFxAst(IList allfxast)
        {
            IList rs = new ArrayList();
            foreach (FixedAssets fa in allfxast)
            {
                if (fa.DepreciationFixAsts.Count > 0
                    || fa.PurchaseFixedAssetss.Count > 0)
                {
                    rs.Add(fa);
                }
            }
            return rs;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Text = "FixAStat";
        }
    }
    public class ItemView : ItemViewStat
    {
        /// <summary>
        /// Returns [total quantity, total purchase money, total depreciation]. A null asset gives
        /// all zeros. An asset with no purchases still gets its depreciation sum in slot 2.
        /// Example: purchases (2, 100) and (1, 50) give [3, 150, depreciation].
        /// </summary>
        public Decimal[] getAlldec(FixedAssets fxa)
        {
            decimal[] axs = new decimal[3];
            if (fxa == null)
            {
                axs[0] = decimal.Parse("0");
                axs[1] = decimal.Parse("0");
                axs[2] = decimal.Parse("0");
                return axs;
            }
            IList pcflist = fxa.PurchaseFixedAssetss;
            if (pcflist.Count > 0)
            {
                foreach (PurchaseFixedAssets pfa in pcflist)
                {
                    axs[0] += pfa.pcsfa_count;
                    axs[1] += pfa.pcsfa_money;
                }
                axs[2] = getDpcfa(fxa);
                return axs;
            }
            axs[0] = decimal.Parse("0");
            axs[1] = decimal.Parse("0");
            axs[2] = getDpcfa(fxa);
            return axs;
        }
        /// <summary>
        /// Adds up dptfa_alldown over the asset's depreciation entries. Entries of 30 and 45 give
        /// 75, and a null asset or an empty list gives 0.
        /// </summary>
        private decimal getDpcfa(FixedAssets fxa)
        {
            if (fxa == null)
            {
                return decimal.Parse("0");
            }
            IList dlist = fxa.DepreciationFixAsts;
            if (dlist.Count > 0)
            {
                decimal total = 0;
                foreach (DepreciationFixAst dfa in dlist)
                {
                    total += dfa.dptfa_alldown;
                }
                return total;
            }
            return decimal.Parse("0");
        }
    }
}
