/*
 * Builds a three-level supplier account summary: all suppliers' business, paid and unpaid amounts
 * grouped by month, then per supplier for one month, then the individual documents behind one
 * supplier in that month. Frm_Load fetches the supplier-type payment slips and every Supplier, and
 * SetValue has the ItemView helper bucket suppliers into the monthdv and monthsp tables. InitGrid1
 * fills grid1 from monthdv and opens the first month. InitGrid2 fills grid2 from monthsp and opens
 * the first supplier row through InitGrid3. Double-clicks on grid1 and grid2 rerun the lower
 * levels, with the chosen month kept in _date for grid3's filtering and title.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Cost.BLL.frm;
using Cost.Model.Fctn;
using DevAge.Drawing;
using SourceGrid.Cells;
using Cost.Model;
using SourceGrid;
using Cost.Model.WorkerFctn;
using Cost.Model.MaterialFctn;
using Cost.Model.FixAssetsFctn;
using Cost.Model.MachineFctn;
using Cost.Model.FinanceFctn;
using Cost.Factory;
using Cost.IDAL;
using Cost.Enum;
using System.Reflection;

namespace Cost.ModelFrm
{
    public class SuplierMonthStat : FrmGridThree
    {
        private System.ComponentModel.IContainer components;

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
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "SuplierMonthStat";
        }

        public SuplierMonthStat()
        {
        }

        #region 变量

        /// <summary>
        /// Maps splr_id to its Supplier object, so a hidden id read back from grid2 can be turned
        /// into the Supplier whose documents grid3 lists.
        /// </summary>
        private Hashtable wkhash = new Hashtable();
        /// <summary>
        /// Maps a month string to a decimal[3] of business, paid and unpaid totals for all
        /// suppliers; each key becomes one grid1 row.
        /// </summary>
        private Hashtable monthdv = new Hashtable();
        /// <summary>
        /// Maps a month string to a Hashtable keyed by int supplier id, whose values are that
        /// supplier's decimal[3] business, paid and unpaid totals for the month.
        /// </summary>
        private Hashtable monthsp = new Hashtable();
        ICriteriaTemplate _ict;
        /// <summary>
        /// The month currently drilled into. InitGrid3 compares each document's formatted month
        /// with it and puts it in grid3's title, so it must be set before InitGrid3 runs.
        /// </summary>
        private string _date = "";
        /// <summary>
        /// Shared helper that buckets amounts by month, formats money and month strings, and holds
        /// the payment slip list and the total-column setup used here.
        /// </summary>
        ItemView itv = new ItemView();

        #endregion

        /// <summary>
        /// Recomputes the totals of the columns listed in totlcolumn, which InitGrid1 sets to
        /// grid1's three amount columns.
        /// </summary>
        protected override void addTotleRowEvent(object sender, EventArgs e)
        {
            itv.TotelColumn(grid1, totlcolumn);
        }
        /// <summary>
        /// Builds the search view over grid1 from itv.ViewHash and hands it addTotleRowEvent as its
        /// event handler.
        /// </summary>
        protected override FrmSingleSearchView getFssV()
        {
            FrmSingleSearchView fssv = new FrmSingleSearchView(itv.ViewHash, grid1,
                new EventHandler(this.addTotleRowEvent), cdslist, searchtextlab, orginlab);
            return fssv;
        }
        /// <summary>
        /// Opens the clicked grid1 row's month: grid2 shows that month's suppliers, and through
        /// InitGrid2 grid3 shows the first supplier's documents.
        /// </summary>
        protected override void gd1celldbclick_grid1clck(object sender, EventArgs e)
        {
            CellContext cc = (CellContext)sender;
            int rindex = cc.CellRange.Start.Row;
            // Column 2 holds the month string. It must match a monthsp key exactly, or InitGrid2
            // finds no supplier table.
            _date = grid1[rindex, 2].Value.ToString();

            InitGrid2(_date);

        }
        /// <summary>
        /// Drills from a grid2 supplier row into grid3, keeping the month already in _date.
        /// </summary>
        protected override void gd2celldbclick_grid1clck(object sender, EventArgs e)
        {
            CellContext cc = (CellContext)sender;
            int rindex = cc.CellRange.Start.Row;
            // Column 1 is the hidden splr_id. The boxed int matches the wkhash key by value, so
            // the lookup returns the Supplier added in SetValue.
            InitGrid3((Supplier)wkhash[grid2[rindex, 1].Value]);

        }
        /// <summary>
        /// Loads all data once, fills the grids top-down and turns on checkstretch.
        /// </summary>
        protected override void Frm_Load(object sender, EventArgs e)
        {
            // SetValue adds to wkhash with Hashtable.Add, which throws on a key that is already
            // there, so the table is emptied before each load.
            wkhash.Clear();

            Type type = Assembly.Load("Cost.Model.FinanceFctn").GetType("Cost.Model.FinanceFctn.Singlepayment");
            _ict = _iact.CreateCriteria(type);
            // Keeps only payment slips whose spy_fktype equals the supplier literal. InitGrid3
            // further narrows them to one supplier and one month.
            _ict.AddExpression("spy_fktype", "供应商", EnurmSymble.Equal);
            IList list = _ict.List();
            // Stored on itv rather than on each Supplier, because payment slips are matched to
            // suppliers later by spy_fkid.
            itv.Singlepaymentlist = list;

            IList objlist = _iact.List(Assembly.Load("Cost.Model.Fctn").GetType("Cost.Model.Fctn.Supplier"));
            InitGrid1(objlist);
            this.checkstretch.Checked = true;
        }
        /// <summary>
        /// Builds grid1 as a title row, a header row, one row per monthdv key and a total row, then
        /// opens the first month if there is one.
        /// </summary>
        private void InitGrid1(IList objlist)
        {
            this.SetValue(objlist);

            SetGridXStyle(this.grid1);
            this.grid1.ColumnsCount = 6;
            // One row per month plus one for the header; the title row inserted next adds another.
            // With 2 months that gives 3, then 4 after the title and 5 after the total.
            this.grid1.RowsCount = monthdv.Count + 1;

            SourceGrid.Cells.Views.Cell cellview = new SourceGrid.Cells.Views.Cell();
            cellview.TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter;
            this.grid1.Rows.Insert(0);
            this.grid1[0, 0] = new Cell("供应商月份汇总");
            this.grid1[0, 0].ColumnSpan = grid1.ColumnsCount;
            this.grid1[0, 0].View = cellview;

            this.grid1.Columns[0].AutoSizeMode = SourceGrid.AutoSizeMode.EnableAutoSize;
            this.grid1.Columns[0].Width = 35;
            this.grid1[1, 0] = CreateHeader(null);
            this.grid1[1, 1] = CreateHeader("主键");
            this.grid1[1, 2] = CreateHeader("月份");
            this.grid1[1, 3] = CreateHeader("业务金额");
            this.grid1[1, 4] = CreateHeader("已付金额");
            this.grid1[1, 5] = CreateHeader("未付金额");
            // The key column stays in the layout so indices 2 to 5 stay fixed, but users don't see
            // it.
            this.grid1[1, 1].Column.Visible = false;

            itv.CreateViewCol(this.grid1, 1, 1);
            // Columns 3, 4 and 5 are the business, paid and unpaid amounts that addTotleRowEvent
            // totals.
            this.totlcolumn = itv.GetColumnList(new int[] { 3, 4, 5});

            decimal tamt = 0, pamt = 0, famt = 0;
            int i = 2;

            // Rows follow Hashtable enumeration order, which is not sorted, so months may not
            // appear in date order.
            foreach (string str in monthdv.Keys)
            {
                decimal[] damts = monthdv[str] as decimal[];
                this.SetGridCellValue(grid1, i, 0, i - 1);
                this.SetGridCellValue(grid1, i, 2, str);
                this.SetGridCellValue(grid1, i, 3, itv.GetMoneyFormat(damts[0]));
                tamt += damts[0];
                this.SetGridCellValue(grid1, i, 4, itv.GetMoneyFormat(damts[1]));
                pamt += damts[1];
                this.SetGridCellValue(grid1, i, 5, itv.GetMoneyFormat(damts[2]));
                famt += damts[2];
                i++;
            }

            // The total row is appended after the data rows, so its index equals the row count
            // before the insert.
            int rcount1 = this.grid1.RowsCount;
            this.grid1.Rows.Insert(rcount1);
            this.grid1[rcount1, 0] = new Cell("合计");
            this.grid1[rcount1, 0].ColumnSpan = 3;
            this.grid1[rcount1, 3] = new Cell(itv.GetMoneyFormat(tamt));
            this.grid1[rcount1, 4] = new Cell(itv.GetMoneyFormat(pamt));
            this.grid1[rcount1, 5] = new Cell(itv.GetMoneyFormat(famt));
            this.grid1.AutoSizeCells();
            // Title, header and total take 3 rows, so more than 3 means at least one month row
            // exists. Row 2 is the first of them.
            if (grid1.RowsCount > 3)
            {
                _date = grid1[2, 2].Value.ToString();
                InitGrid2(_date);
            }

        }
        /// <summary>
        /// Lists each supplier that has amounts in the given month, with a total row, then shows
        /// the first row's documents in grid3.
        /// </summary>
        private void InitGrid2(string datestr)
        {

            // The month must be a monthsp key. Otherwise hashlist is null and the Count read below
            // throws.
            Hashtable hashlist = monthsp[datestr] as Hashtable;
            this.grid2.Rows.Clear();
            SetGridXStyle(grid2);
            this.grid2.ColumnsCount = 7;
            this.grid2.RowsCount = hashlist.Count + 1;

            SourceGrid.Cells.Views.Cell cellview = new SourceGrid.Cells.Views.Cell();
            cellview.TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter;
            this.grid2.Rows.Insert(0);
            this.grid2[0, 0] = new Cell("供应商"+datestr+"月");
            this.grid2[0, 0].ColumnSpan = grid2.ColumnsCount;
            this.grid2[0, 0].View = cellview;

            this.grid2.Columns[0].AutoSizeMode = SourceGrid.AutoSizeMode.EnableAutoSize;
            this.grid2.Columns[0].Width = 35;

            this.grid2[1, 0] = CreateHeader(null);
            this.grid2[1, 1] = CreateHeader("主键");
            this.grid2[1, 2] = CreateHeader("供应商编号");
            this.grid2[1, 3] = CreateHeader("供应商名称");
            this.grid2[1, 4] = CreateHeader("业务金额");
            this.grid2[1, 5] = CreateHeader("已付金额");
            this.grid2[1, 6] = CreateHeader("未付金额");
            this.grid2[1, 1].Column.Visible = false;

            decimal tamt = 0, pamt = 0, famt = 0;
            int i = 2;
            // Keys are int supplier ids, the same values wkhash uses, so each key finds its
            // Supplier.
            foreach (int wkkey in hashlist.Keys)
            {
                Cost.Model.Fctn.Supplier sp = wkhash[wkkey] as Cost.Model.Fctn.Supplier;
                decimal[] damts = hashlist[wkkey] as decimal[];

                tamt += damts[0];
                pamt += damts[1];
                famt += damts[2];

                this.SetGridCellValue(grid2, i, 0, i - 1);
                // Hidden column 1 keeps the id that the grid2 double-click handler and the row-2
                // lookup below use to find the Supplier again.
                this.SetGridCellValue(grid2, i, 1, sp.splr_id);
                this.SetGridCellValue(grid2, i, 2, sp.splr_num);
                this.SetGridCellValue(grid2, i, 3,sp.splr_name);
                this.SetGridCellValue(grid2, i, 4, itv.GetMoneyFormat(damts[0]));
                this.SetGridCellValue(grid2, i, 5, itv.GetMoneyFormat(damts[1]));
                this.SetGridCellValue(grid2, i, 6, itv.GetMoneyFormat(damts[2]));

                i++;
            }

            int rcount2 = this.grid2.RowsCount;
            this.grid2.Rows.Insert(rcount2);
            this.grid2[rcount2, 0] = new Cell("合计");
            // The label spans the index, key, number and name columns, leaving columns 4 to 6
            // aligned with the amounts.
            this.grid2[rcount2, 0].ColumnSpan = 4;
            this.grid2[rcount2, 4] = new Cell(itv.GetMoneyFormat(tamt));
            this.grid2[rcount2, 5] = new Cell(itv.GetMoneyFormat(pamt));
            this.grid2[rcount2, 6] = new Cell(itv.GetMoneyFormat(famt));
            this.grid2.AutoSizeCells();
            if (grid2.RowsCount>2)
            {
                // Shows the detail of the supplier in row 2, the first data row, found by its
                // hidden id.
                InitGrid3((Supplier)wkhash[grid2[2, 1].Value]);
            }
        }
        /// <summary>
        /// Lists one supplier's documents dated in month _date from six sources, with a grid row
        /// per match and a running business, paid and unpaid total.
        /// </summary>
        private void InitGrid3(Supplier spler)
        {
            // typehash is rebuilt from scratch so it holds only the documents on the current grid3
            // page, keyed by their ids.
            typehash.Clear();

            this.grid3.Rows.Clear();
            SetGridXStyle(grid3);
            this.grid3.ColumnsCount = 9;

            SourceGrid.Cells.Views.Cell cellview = new SourceGrid.Cells.Views.Cell();
            cellview.TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter;
            this.grid3.Rows.Insert(0);
            this.grid3[0, 0] = new Cell("供应商"+spler.splr_name+" "+_date+"月明细");
            grid3[0, 0].ColumnSpan = grid3.ColumnsCount;
            grid3[0, 0].View = cellview;

            this.grid3.Columns[0].AutoSizeMode = SourceGrid.AutoSizeMode.EnableAutoSize;
            this.grid3.Columns[0].Width = 35;
            grid3[1, 0] = CreateHeader(null);
            grid3[1, 1] = CreateHeader("主键");
            grid3[1, 2] = CreateHeader("业务日期");
            grid3[1, 3] = CreateHeader("单据类型");
            grid3[1, 4] = CreateHeader("单据编号");
            grid3[1, 5] = CreateHeader("业务金额");
            grid3[1, 6] = CreateHeader("已付金额");
            grid3[1, 7] = CreateHeader("未付金额");
            grid3[1, 8] = CreateHeader("type");

            grid3[1, 1].Column.Visible = false;
            // Column 1 holds the document id and column 8 the document's ToString text. Both are
            // kept for lookups but not shown.
            grid3[1, 8].Column.Visible = false;
            int i = 2;
            decimal tamt = 0, pamt = 0, famt = 0;
            IList items;

            items = spler.PurchaseFixedAssetss;
            foreach (PurchaseFixedAssets master in items)
            {
                // A document counts only when its date, formatted the same way as the month keys,
                // equals _date.
                if (itv.getMonthFmt(master.pcsfa_date) == _date)
                {
                    itv.AddTypeHash(master.pcsfa_id, master, typehash);
                    // Rows are added one at a time as documents match, so i and RowsCount advance
                    // together.
                    this.grid3.RowsCount += 1;
                    this.SetGridCellValue(grid3, i, 0, i - 1);
                    this.SetGridCellValue(grid3, i, 1, master.pcsfa_id);
                    this.SetGridCellValue(grid3, i, 2, master.pcsfa_date);
                    this.SetGridCellValue(grid3, i, 3, "固定资产购置");
                    this.SetGridCellValue(grid3, i, 4, master.pcsfa_num);
                    this.SetGridCellValue(grid3, i, 5, itv.GetMoneyFormat(master.pcsfa_money));
                    tamt += master.pcsfa_money;
                    this.SetGridCellValue(grid3, i, 6, itv.GetMoneyFormat(master.pcsfa_paied));
                    pamt += master.pcsfa_paied;
                    this.SetGridCellValue(grid3, i, 7, itv.GetMoneyFormat(master.pcsfa_willpay));
                    famt += master.pcsfa_willpay;
                    this.SetGridCellValue(grid3, i, 8, master.ToString());
                    i++;
                }
            }

            items = spler.BrowMachineFathers;
            foreach (BrowMachineFather master in items)
            {
                if (itv.getMonthFmt(master.bwmcnf_date) == _date)
                {
                    itv.AddTypeHash(master.bwmcnf_id, master, typehash);
                    this.grid3.RowsCount += 1;
                    this.SetGridCellValue(grid3, i, 0, i - 1);
                    this.SetGridCellValue(grid3, i, 1, master.bwmcnf_id);
                    this.SetGridCellValue(grid3, i, 2, master.bwmcnf_date);
                    this.SetGridCellValue(grid3, i, 3, "机械设备租赁");
                    this.SetGridCellValue(grid3, i, 4, master.bwmcnf_num);
                    this.SetGridCellValue(grid3, i, 5, itv.GetMoneyFormat(master.bwmcnf_money));
                    tamt += master.bwmcnf_money;
                    this.SetGridCellValue(grid3, i, 6, itv.GetMoneyFormat(master.bwmcnf_paied));
                    pamt += master.bwmcnf_paied;
                    this.SetGridCellValue(grid3, i, 7, itv.GetMoneyFormat(master.bwmcnf_willpay));
                    famt += master.bwmcnf_willpay;
                    this.SetGridCellValue(grid3, i, 8, master.ToString());
                    i++;
                }
            }
            // Material returns reduce what is owed. A return of 500 with 200 paid shows -500 and
            // -200 and subtracts both from the totals.
            items = spler.MaterialReturnFathers;
            foreach (MaterialReturnFather master in items)
            {
                if (itv.getMonthFmt(master.mtrrtf_date) == _date)
                {
                    itv.AddTypeHash(master.mtrrtf_id, master, typehash);
                    this.grid3.RowsCount += 1;
                    this.SetGridCellValue(grid3, i, 0, i - 1);
                    this.SetGridCellValue(grid3, i, 1, master.mtrrtf_id);
                    this.SetGridCellValue(grid3, i, 2, master.mtrrtf_date);
                    this.SetGridCellValue(grid3, i, 3, "材料退货");
                    this.SetGridCellValue(grid3, i, 4, master.mtrrtf_num);
                    this.SetGridCellValue(grid3, i, 5, itv.GetMoneyFormat(master.mtrrtf_money*-1));
                    tamt -= master.mtrrtf_money;
                    this.SetGridCellValue(grid3, i, 6, itv.GetMoneyFormat(master.mtrrtf_paied*-1));
                    pamt -= master.mtrrtf_paied;
                    this.SetGridCellValue(grid3, i, 7, itv.GetMoneyFormat(master.mtrrtf_willpay * -1));
                    famt -= master.mtrrtf_willpay;
                    this.SetGridCellValue(grid3, i, 8, master.ToString());
                    i++;
                }
            }
            items = spler.MaterialStorageFathers;
            foreach (MaterialStorageFather master in items)
            {
                if (itv.getMonthFmt(master.mtrsgf_date) == _date)
                {
                    itv.AddTypeHash(master.mtrsgf_id, master, typehash);
                    this.grid3.RowsCount += 1;
                    this.SetGridCellValue(grid3, i, 0, i - 1);
                    this.SetGridCellValue(grid3, i, 1, master.mtrsgf_id);
                    this.SetGridCellValue(grid3, i, 2, master.mtrsgf_date);
                    this.SetGridCellValue(grid3, i, 3, "材料入库");
                    this.SetGridCellValue(grid3, i, 4, master.mtrsgf_num);
                    this.SetGridCellValue(grid3, i, 5, itv.GetMoneyFormat(master.mtrsgf_money));
                    tamt += master.mtrsgf_money;
                    this.SetGridCellValue(grid3, i, 6, itv.GetMoneyFormat(master.mtrsgf_paied));
                    pamt += master.mtrsgf_paied;
                    this.SetGridCellValue(grid3, i, 7, itv.GetMoneyFormat(master.mtrsgf_willpay));
                    famt += master.mtrsgf_willpay;
                    this.SetGridCellValue(grid3, i, 8, master.ToString());
                    i++;
                }
            }
            items = itv.Singlepaymentlist;
            foreach (Singlepayment master in items)
            {
                // Payment slips come from the shared list loaded in Frm_Load, so they are matched
                // to this supplier by spy_fkid as well as by month.
                if (spler.splr_id == master.spy_fkid && itv.getMonthFmt(master.spy_date) == _date)
                {
                    itv.AddTypeHash(master.spy_id, master, typehash);
                    this.grid3.RowsCount += 1;
                    this.SetGridCellValue(grid3, i, 0, i - 1);
                    this.SetGridCellValue(grid3, i, 1, master.spy_id);
                    this.SetGridCellValue(grid3, i, 2, master.spy_date);
                    this.SetGridCellValue(grid3, i, 3, "付款单");
                    this.SetGridCellValue(grid3, i, 4, master.spy_num);
                    // A payment has no business amount. Its money counts as paid and lowers the
                    // unpaid total.
                    this.SetGridCellValue(grid3, i, 5, null);
                    this.SetGridCellValue(grid3, i, 6, itv.GetMoneyFormat(master.spy_money));
                    pamt += master.spy_money;
                    // A payment of 300 adds 300 to pamt, takes 300 from famt and leaves tamt
                    // unchanged, so the unpaid column shows -300.
                    famt -= master.spy_money;
                    this.SetGridCellValue(grid3, i, 7, itv.GetMoneyFormat(master.spy_money*-1));
                    this.SetGridCellValue(grid3, i, 8, master.ToString());
                    i++;
                }
            }
            items = spler.Otherexpensess;
            foreach (Otherexpenses master in items)
            {
                if (itv.getMonthFmt(master.otexps_date) == _date)
                {
                    itv.AddTypeHash(master.otexps_id, master, typehash);
                    this.grid3.RowsCount += 1;
                    this.SetGridCellValue(grid3, i, 0, i - 1);
                    this.SetGridCellValue(grid3, i, 1, master.otexps_id);
                    this.SetGridCellValue(grid3, i, 2, master.otexps_date);
                    this.SetGridCellValue(grid3, i, 3, "其他支出");
                    this.SetGridCellValue(grid3, i, 4, master.otexps_num);
                    this.SetGridCellValue(grid3, i, 5, itv.GetMoneyFormat(master.otexps_money));
                    tamt += master.otexps_money;
                    this.SetGridCellValue(grid3, i, 6, itv.GetMoneyFormat(master.otexps_paied));
                    pamt += master.otexps_paied;
                    this.SetGridCellValue(grid3, i, 7, itv.GetMoneyFormat(master.otexps_willpay));
                    famt += master.otexps_willpay;
                    this.SetGridCellValue(grid3, i, 8, master.ToString());
                    i++;
                }
            }
            // The total row is appended after all matched documents. The label spans columns 0 to
            // 4, up to the business amount column.
            int rcount3 = this.grid3.RowsCount;
            this.grid3.Rows.Insert(rcount3);
            this.grid3[rcount3, 0] = new Cell("合计");
            this.grid3[rcount3, 0].ColumnSpan = 5;
            this.grid3[rcount3, 5] = new Cell(itv.GetMoneyFormat(tamt));
            this.grid3[rcount3, 6] = new Cell(itv.GetMoneyFormat(pamt));
            this.grid3[rcount3, 7] = new Cell(itv.GetMoneyFormat(famt));
            // Spanning 2 stretches the unpaid total over the hidden type column 8.
            this.grid3[rcount3, 7].ColumnSpan = 2;
            this.grid3.AutoSizeCells();
        }
        #region 自定义函数
        /// <summary>
        /// Rebuilds monthdv and monthsp from scratch through itv.HashMonthdv and registers each
        /// supplier in wkhash by id.
        /// </summary>
        private void SetValue(IList objlist)
        {
            this.monthdv.Clear();
            this.monthsp.Clear();
            foreach (Supplier o in objlist)
            {
                itv.HashMonthdv(o, this.monthdv, this.monthsp);
                // Hashtable.Add throws on a repeated splr_id, so each supplier id in objlist must
                // be unique.
                this.wkhash.Add(o.splr_id, o);
            }
        }
        #endregion
    }

}
