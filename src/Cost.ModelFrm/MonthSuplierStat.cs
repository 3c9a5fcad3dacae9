/*
 * Shows what is owed to suppliers as a three-level drill-down: grid1 has one total row per
 * supplier, grid2 has the months of the selected supplier, and grid3 has the single documents of
 * that supplier and month. Frm_Load loads the supplier payment records and all suppliers. It hands
 * them to InitGrid1, which fills the aggregate tables through itv and then cascades into InitGrid2
 * and InitGrid3 for the first row. After that, double-clicking a row in grid1 or grid2 rebuilds
 * the grids below it. _spl holds the selected supplier and must be set before InitGrid3 runs,
 * because InitGrid3 reads its name and document collections and has no supplier parameter.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Cost.BLL;
using Cost.BLL.frm;
using Cost.Enum;
using Cost.Model;
using Cost.Model.Fctn;
using Cost.Model.FinanceFctn;
using Cost.Model.FixAssetsFctn;
using Cost.Model.MachineFctn;
using Cost.Model.MaterialFctn;
using Cost.IDAL;
using DevAge.Drawing;
using SourceGrid.Cells.Controllers;
using SourceGrid.Cells.Views;
using SourceGrid;
using SourceGrid.Selection;


#endregion

namespace Cost.ModelFrm
{
    public class MonthSuplierStat : FrmGridThree
    {
        /// <summary>
        /// Currently selected supplier, set by the grid1 double-click or by the automatic first-row
        /// choice in InitGrid1. InitGrid3 reads it, so it must be non-null before any grid3
        /// rebuild.
        /// </summary>
        private Supplier _spl;
        /// <summary>
        /// Criteria built in Frm_Load to select only payment records whose payee type is supplier.
        /// </summary>
        private ICriteriaTemplate _ict;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Helper that holds the loaded payment list and the view columns, formats money and
        /// computes per-supplier and per-month sums.
        /// </summary>
        private ItemView itv = new ItemView();
        /// <summary>
        /// Supplier id to Supplier, used to turn the hidden id in grid1 back into an object.
        /// Hashtable.Add throws on a duplicate key, so Frm_Load must clear this before SetValue
        /// runs again.
        /// </summary>
        private Hashtable wkhash = new Hashtable();
        /// <summary>
        /// Supplier id to a decimal array whose slots 0, 1 and 2 are business amount, paid amount
        /// and unpaid amount, as InitGrid1 reads them.
        /// </summary>
        private Hashtable splhash = new Hashtable();
        /// <summary>
        /// Supplier id to a Hashtable keyed by month string, each value a decimal array with the
        /// same three slots as splhash.
        /// </summary>
        private Hashtable splmonth = new Hashtable();

        public MonthSuplierStat()
        {

        }

        /// <summary>
        /// Recomputes the totals of the columns in totlcolumn (money columns 4 to 6 of grid1) after
        /// the search view changes which rows grid1 shows.
        /// </summary>
        protected override void addTotleRowEvent(object sender, EventArgs e)
        {
            itv.TotelColumn(this.grid1, totlcolumn);
        }
        /// <summary>
        /// The search view works on grid1 with itv.ViewHash. It gets addTotleRowEvent as its
        /// callback so the totals can be redrawn after filtering.
        /// </summary>
        protected override FrmSingleSearchView getFssV()
        {
            FrmSingleSearchView fssv = new FrmSingleSearchView(itv.ViewHash, grid1, new EventHandler(addTotleRowEvent), this.cdslist, this.searchtextlab, this.orginlab);
            return fssv;
        }

        /// <summary>
        /// Column 1 of grid1 is the hidden supplier id. _spl is assigned before InitGrid2 because
        /// InitGrid2 cascades into InitGrid3, which reads _spl.
        /// </summary>
        protected override void gd1celldbclick_grid1clck(object sender, EventArgs e)
        {
            SourceGrid.CellContext ctx = (SourceGrid.CellContext)sender;
            int row = ctx.CellRange.Start.Row;
            Supplier spl = wkhash[grid1[row, 1].Value] as Supplier;
            _spl = spl;
            InitGrid2(spl);
        }

        /// <summary>
        /// Column 1 of grid2 holds the month string in the format getMonthFmt produces. The
        /// supplier is not passed here, so grid3 is rebuilt for whatever _spl already holds.
        /// </summary>
        protected override void gd2celldbclick_grid1clck(object sender, EventArgs e)
        {
            SourceGrid.CellContext ctx = (SourceGrid.CellContext)sender;
            int row = ctx.CellRange.Start.Row;
            String month = grid2[row, 1].Value as String;
            InitGrid3(month);
        }

        protected override void Frm_Load(object sender, EventArgs e)
        {
            // Only wkhash is cleared here, because SetValue adds to it without clearing it first.
            wkhash.Clear();

            // The model type is resolved by name through reflection so that the criteria can be
            // built for it. The filter keeps only payments whose payee type is supplier.
            Type sptype = Assembly.Load("Cost.Model.FinanceFctn").GetType("Cost.Model.FinanceFctn.Singlepayment");
            _ict = _iact.CreateCriteria(sptype);
            _ict.AddExpression("spy_fktype", "供应商", EnurmSymble.Equal);
            IList splist = _ict.List();
            // Assigned before InitGrid1 so that itv already holds the payments when
            // SetSupMonthMoney runs and when InitGrid3 later filters them by supplier id.
            itv.Singlepaymentlist = splist;

            Type splrtype = Assembly.Load("Cost.Model.Fctn").GetType("Cost.Model.Fctn.Supplier");
            IList list = _iact.List(splrtype);

            InitGrid1(list);
            this.checkstretch.Checked = true;
        }

        /// <summary>
        /// Rebuilds the two aggregate tables from scratch on each call but fills wkhash
        /// cumulatively.
        /// </summary>
        private void SetValue(IList objlist) {
            splhash.Clear();
            splmonth.Clear();

            foreach (Supplier spl in objlist)
            {
                // itv adds this supplier's overall totals to splhash and its per-month totals to
                // splmonth, both keyed by splr_id.
                itv.SetSupMonthMoney(spl, splhash, splmonth );
                wkhash.Add(spl.splr_id, spl);
            }    
        
        }

        private void InitGrid1(IList objlist)
        {
            SetValue(objlist);

            this.SetGridXStyle(this.grid1);

            grid1.ColumnsCount = 7;
            // One row per aggregated supplier plus the header row. Inserting the title row below
            // adds one more, so data starts at row 2. Example: 3 suppliers give RowsCount 4, then
            // 5 after the title, with data in rows 2 to 4 and the total later appended at row 5.
            grid1.RowsCount = splhash.Count + 1;

            SourceGrid.Cells.Views.Cell titleview = new SourceGrid.Cells.Views.Cell();
            titleview.TextAlignment = ContentAlignment.MiddleCenter;

            grid1.Rows.Insert(0);
            grid1[0, 0] = new SourceGrid.Cells.Cell("供应商汇总");
            grid1[0, 0].ColumnSpan = grid1.ColumnsCount;
            grid1[0, 0].View = titleview;
            grid1.Columns[0].AutoSizeMode = SourceGrid.AutoSizeMode.MinimumSize;
            grid1.Columns[0].Width = 35;

            grid1[1, 0] = CreateHeader(null);
            grid1[1, 1] = CreateHeader("主键");
            grid1[1, 2] = CreateHeader("供应商编号");
            grid1[1, 3] = CreateHeader("供应商名称");
            grid1[1, 4] = CreateHeader("业务金额");
            grid1[1, 5] = CreateHeader("已付金额");
            grid1[1, 6] = CreateHeader("未付金额");

            // The id column is hidden but still read by the double-click handler and by the
            // automatic selection below.
            grid1[1, 1].Column.Visible = false;

            itv.CreateViewCol(grid1, 1, 1);

            // Marks the three money columns as the ones the search view's total callback sums.
            totlcolumn = itv.GetColumnList(new int[] { 4, 5, 6 });

            decimal orgmoney = 0; decimal paidmoney = 0; decimal willmoney = 0;
            int iRow = 2;
            // Rows follow Hashtable key order, so suppliers are not sorted by number or name.
            foreach (int i in splhash.Keys)
            {
                // Keys of splhash are supplier ids, so each one should have a matching entry in
                // wkhash from the same SetValue pass.
                Supplier sp = wkhash[i] as Supplier;
                decimal[] inm = splhash[i] as decimal[];
               
                orgmoney += inm[0];
                paidmoney += inm[1];
                willmoney += inm[2];
                // Column 0 is a running serial number: iRow minus 1, so the first data row shows
                // 1.
                this.SetGridCellValue(grid1, iRow, 0, iRow-1);
                this.SetGridCellValue(grid1, iRow, 1, sp.splr_id);
                this.SetGridCellValue(grid1, iRow, 2, sp.splr_num);
                this.SetGridCellValue(grid1, iRow, 3, sp.splr_name);
                this.SetGridCellValue(grid1, iRow, 4, itv.GetMoneyFormat(inm[0]));
                this.SetGridCellValue(grid1, iRow, 5, itv.GetMoneyFormat(inm[1]));
                this.SetGridCellValue(grid1, iRow, 6, itv.GetMoneyFormat(inm[2]));
                iRow++;

            }

            #region 插入合计
            {
                // Inserting at the current row count appends the total row after the last data
                // row.
                int rw = grid1.RowsCount;
                grid1.Rows.Insert(rw);
                grid1[rw, 0] = new SourceGrid.Cells.Cell("合计");
                // The label spans the serial, id, number and name columns, so columns 4 to 6 line
                // up with the money totals.
                grid1[rw, 0].ColumnSpan = 4;

                grid1[rw, 4] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(orgmoney));
                grid1[rw, 5] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(paidmoney));
                grid1[rw, 6] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(willmoney));

                grid1.AutoSizeCells();

                // Title, header and total make three rows, so a count above 3 means at least one
                // supplier row exists. Row 2 is then auto-selected and its drill-down filled.
                if (grid1.RowsCount > 3)
                {
                    _spl = wkhash[grid1[2, 1].Value] as Supplier;
                    InitGrid2(_spl);
                }
            }
            #endregion
        }

        private void InitGrid2(Supplier spler) {
            // Precondition: the supplier must have an entry in splmonth from SetValue. Otherwise
            // datehash is null and the Count below fails.
            Hashtable datehash = splmonth[spler.splr_id] as Hashtable ;
            this.SetGridXStyle(this.grid2);
            grid2.ColumnsCount = 5;
            // Same layout as grid1: one row per month plus the header, then the title is inserted
            // at row 0, so the months start at row 2.
            grid2.RowsCount = datehash.Count + 1;

            SourceGrid.Cells.Views.Cell titleview = new SourceGrid.Cells.Views.Cell();
            titleview.TextAlignment = ContentAlignment.MiddleCenter;

            grid2.Rows.Insert(0);
            grid2[0, 0] = new SourceGrid.Cells.Cell(spler.splr_name + "供应商月统计");
            grid2[0, 0].ColumnSpan = grid2.ColumnsCount;
            grid2[0, 0].View = titleview;
            grid2.Columns[0].AutoSizeMode = SourceGrid.AutoSizeMode.MinimumSize;
            grid2.Columns[0].Width = 35;

            grid2[1, 0] = CreateHeader(null);
            grid2[1, 1] = CreateHeader("月份");
            grid2[1, 2] = CreateHeader("业务金额");
            grid2[1, 3] = CreateHeader("已付金额");
            grid2[1, 4] = CreateHeader("未付金额");

            decimal orgmoney = 0; decimal paidmoney = 0; decimal willmoney = 0;
            int iRow = 2;
            // Month keys come in Hashtable order, not calendar order.
            foreach (string dt in datehash.Keys)
            {
                decimal[] inm = datehash[dt] as decimal[];
                this.SetGridCellValue(grid2, iRow, 0, iRow - 1);
                this.SetGridCellValue(grid2, iRow, 1, dt);
                this.SetGridCellValue(grid2, iRow, 2, itv.GetMoneyFormat(inm[0]));
                orgmoney += inm[0];
                this.SetGridCellValue(grid2, iRow, 3, itv.GetMoneyFormat(inm[1]));
                paidmoney += inm[1];
                this.SetGridCellValue(grid2, iRow, 4, itv.GetMoneyFormat(inm[2]));
                willmoney += inm[2];
                iRow++;
            }
            #region 插入合计
            {
                int rw = grid2.RowsCount;
                grid2.Rows.Insert(rw);
                grid2[rw, 0] = new SourceGrid.Cells.Cell("合计");
                // The label covers the serial and month columns, so columns 2 to 4 carry the three
                // sums.
                grid2[rw, 0].ColumnSpan = 2;

                grid2[rw, 2] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(orgmoney));
                grid2[rw, 3] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(paidmoney));
                grid2[rw, 4] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(willmoney));

                grid2.AutoSizeCells();

                if (grid2.RowsCount > 2)
                {
                    // Takes the month from the first data row and cascades it into grid3 so the
                    // three grids stay in step after a supplier change.
                    string month = grid2[2, 1].Value as string;
                    InitGrid3(month);
                }
            }
            #endregion
        
        }

        private void InitGrid3(string date)
        {
            // typehash is cleared and refilled with document id to document for the rows shown
            // here.
            typehash.Clear();
            this.SetGridXStyle(this.grid3);
            grid3.ColumnsCount = 9;

            SourceGrid.Cells.Views.Cell titleview = new SourceGrid.Cells.Views.Cell();
            titleview.TextAlignment = ContentAlignment.MiddleCenter;

            grid3.Rows.Insert(0);
            // The title reads _spl, so a supplier must already be selected.
            grid3[0, 0] = new SourceGrid.Cells.Cell("供应商"+_spl.splr_name+" "+date+"月明细");
            grid3[0, 0].ColumnSpan = grid3.ColumnsCount;
            grid3[0, 0].View = titleview;
            grid3.Columns[0].AutoSizeMode = SourceGrid.AutoSizeMode.MinimumSize;
            grid3.Columns[0].Width = 35;

            grid3[1, 0] = CreateHeader(null);
            grid3[1, 1] = CreateHeader("主键");
            grid3[1, 2] = CreateHeader("业务日期");
            grid3[1, 3] = CreateHeader("单据类型");
            grid3[1, 4] = CreateHeader("单据编号");
            grid3[1, 5] = CreateHeader("业务金额");
            grid3[1, 6] = CreateHeader("已付金额");
            grid3[1, 7] = CreateHeader("未付金额");
            grid3[1, 8] = CreateHeader("type");

            // Both the id column and the type column, which holds the document's ToString, are
            // hidden. They stay in the grid as data for later lookups.
            grid3[1, 1].Column.Visible = false;
            grid3[1, 8].Column.Visible = false;

            int rw = 2;
            decimal orgmoney = 0; decimal paidmoney = 0; decimal willmoney = 0;

            // Each block below walks one document collection of the supplier. It keeps the
            // documents whose getMonthFmt date equals the month chosen in grid2 and grows the grid
            // by one row per match. Row 0 is the title and row 1 the header, so rw starts at 2.
            IList items = _spl.PurchaseFixedAssetss; //固定资产采购
            foreach (PurchaseFixedAssets pfad in items) {
                if (itv.getMonthFmt(pfad.pcsfa_date)==date)
                { 
                    itv.AddTypeHash(pfad.pcsfa_id, pfad, typehash);
                    grid3.RowsCount += 1;
                    this.SetGridCellValue(grid3, rw, 0,rw-1);
                    this.SetGridCellValue(grid3, rw, 1,pfad.pcsfa_id);
                    this.SetGridCellValue(grid3, rw, 2,pfad.pcsfa_date);
                    this.SetGridCellValue(grid3, rw, 3,"固定资产购置");
                    this.SetGridCellValue(grid3, rw, 4,pfad.pcsfa_num);
                    this.SetGridCellValue(grid3, rw, 5,itv.GetMoneyFormat(pfad.pcsfa_money));
                    orgmoney += pfad.pcsfa_money;
                    this.SetGridCellValue(grid3, rw, 6,itv.GetMoneyFormat(pfad.pcsfa_paied));
                    paidmoney += pfad.pcsfa_paied;
                    this.SetGridCellValue(grid3, rw, 7,itv.GetMoneyFormat(pfad.pcsfa_willpay));
                    willmoney += pfad.pcsfa_willpay;
                    this.SetGridCellValue(grid3, rw, 8, pfad.ToString ());
                    rw++;
                }
            }

            IList mffath = _spl.BrowMachineFathers; //机械设备租赁
            foreach (BrowMachineFather bwmnf in mffath)
            {
                if (itv.getMonthFmt(bwmnf.bwmcnf_date) == date)
                {
                    itv.AddTypeHash(bwmnf.bwmcnf_id, bwmnf, typehash);
                    grid3.RowsCount += 1;
                    this.SetGridCellValue(grid3, rw, 0, rw - 1);
                    this.SetGridCellValue(grid3, rw, 1, bwmnf.bwmcnf_id);
                    this.SetGridCellValue(grid3, rw, 2, bwmnf.bwmcnf_date);
                    this.SetGridCellValue(grid3, rw, 3, "机械设备租赁");
                    this.SetGridCellValue(grid3, rw, 4, bwmnf.bwmcnf_num);
                    this.SetGridCellValue(grid3, rw, 5, itv.GetMoneyFormat(bwmnf.bwmcnf_money));
                    orgmoney += bwmnf.bwmcnf_money;
                    this.SetGridCellValue(grid3, rw, 6, itv.GetMoneyFormat(bwmnf.bwmcnf_paied));
                    paidmoney += bwmnf.bwmcnf_paied;
                    this.SetGridCellValue(grid3, rw, 7, itv.GetMoneyFormat(bwmnf.bwmcnf_willpay));
                    willmoney += bwmnf.bwmcnf_willpay;
                    this.SetGridCellValue(grid3, rw, 8, bwmnf.ToString());
                    rw++;
                }
            }

            // Returns are shown with negated amounts and subtracted from all three totals.
            // Example: a return with money 200 shows -200 and lowers the business total by 200.
            items = _spl.MaterialReturnFathers; //材料返回
            foreach (MaterialReturnFather mrtf in items)
            {
                if (itv.getMonthFmt(mrtf.mtrrtf_date) == date)
                {
                    itv.AddTypeHash(mrtf.mtrrtf_id, mrtf, typehash);
                    grid3.RowsCount += 1;
                    this.SetGridCellValue(grid3, rw, 0, rw - 1);
                    this.SetGridCellValue(grid3, rw, 1, mrtf.mtrrtf_id);
                    this.SetGridCellValue(grid3, rw, 2, mrtf.mtrrtf_date);
                    this.SetGridCellValue(grid3, rw, 3, "材料退货");
                    this.SetGridCellValue(grid3, rw, 4, mrtf.mtrrtf_num);
                    this.SetGridCellValue(grid3, rw, 5, itv.GetMoneyFormat(mrtf.mtrrtf_money*-1));
                    orgmoney -= mrtf.mtrrtf_money;
                    this.SetGridCellValue(grid3, rw, 6, itv.GetMoneyFormat(mrtf.mtrrtf_paied*-1));
                    paidmoney -= mrtf.mtrrtf_paied;
                    this.SetGridCellValue(grid3, rw, 7, itv.GetMoneyFormat(mrtf.mtrrtf_willpay*-1));
                    willmoney -= mrtf.mtrrtf_willpay;
                    this.SetGridCellValue(grid3, rw, 8, mrtf.ToString());
                    rw++;
                }
            }

            items = _spl.MaterialStorageFathers; //材料入库
            foreach (MaterialStorageFather msf in items)
            {
                if (itv.getMonthFmt(msf.mtrsgf_date) == date)
                {
                    itv.AddTypeHash(msf.mtrsgf_id, msf, typehash);
                    grid3.RowsCount += 1;
                    this.SetGridCellValue(grid3, rw, 0, rw - 1);
                    this.SetGridCellValue(grid3, rw, 1, msf.mtrsgf_id);
                    this.SetGridCellValue(grid3, rw, 2, msf.mtrsgf_date);
                    this.SetGridCellValue(grid3, rw, 3, "材料入库");
                    this.SetGridCellValue(grid3, rw, 4, msf.mtrsgf_num);
                    this.SetGridCellValue(grid3, rw, 5, itv.GetMoneyFormat(msf.mtrsgf_money));
                    orgmoney += msf.mtrsgf_money;
                    this.SetGridCellValue(grid3, rw, 6, itv.GetMoneyFormat(msf.mtrsgf_paied));
                    paidmoney += msf.mtrsgf_paied;
                    this.SetGridCellValue(grid3, rw, 7, itv.GetMoneyFormat(msf.mtrsgf_willpay));
                    willmoney += msf.mtrsgf_willpay;
                    this.SetGridCellValue(grid3, rw, 8, msf.ToString());
                    rw++;
                }
            }

            // Payments do not come from the supplier object. They come from the list loaded in
            // Frm_Load, so they are matched on spy_fkid as well as on month.
            items = itv.Singlepaymentlist;
            foreach (Singlepayment spay in items)
            {
                if (_spl.splr_id == spay.spy_fkid && itv.getMonthFmt(spay.spy_date) == date)
                {
                    itv.AddTypeHash(spay.spy_id, spay, typehash);
                    grid3.RowsCount += 1;
                    this.SetGridCellValue(grid3, rw, 0, rw - 1);
                    this.SetGridCellValue(grid3, rw, 1, spay.spy_id);
                    this.SetGridCellValue(grid3, rw, 2, spay.spy_date);
                    this.SetGridCellValue(grid3, rw, 3, "付款单");
                    this.SetGridCellValue(grid3, rw, 4, spay.spy_num);
                    // A payment has no business amount. It raises the paid total and lowers the
                    // unpaid total by the same sum. Example: a payment of 500 shows 500 paid and
                    // -500 unpaid.
                    this.SetGridCellValue(grid3, rw, 5, null);
                    this.SetGridCellValue(grid3, rw, 6, itv.GetMoneyFormat(spay.spy_money));
                    paidmoney += spay.spy_money;
                    willmoney -= spay.spy_money;
                    this.SetGridCellValue(grid3, rw, 7, itv.GetMoneyFormat(spay.spy_money * -1));
                    this.SetGridCellValue(grid3, rw, 8, spay.ToString());
                    rw++;
                }
            }

            // Other expenses add to all three totals, the same way purchases and stock receipts
            // do.
            items = _spl.Otherexpensess;
            foreach (Otherexpenses otxl in items)
            {
                if (itv.getMonthFmt(otxl.otexps_date) == date)
                {
                    itv.AddTypeHash(otxl.otexps_id, otxl, typehash);
                    grid3.RowsCount += 1;
                    this.SetGridCellValue(grid3, rw, 0, rw - 1);
                    this.SetGridCellValue(grid3, rw, 1, otxl.otexps_id);
                    this.SetGridCellValue(grid3, rw, 2, otxl.otexps_date);
                    this.SetGridCellValue(grid3, rw, 3, "其他支出");
                    this.SetGridCellValue(grid3, rw, 4, otxl.otexps_num);
                    this.SetGridCellValue(grid3, rw, 5, itv.GetMoneyFormat(otxl.otexps_money));
                    orgmoney += otxl.otexps_money;
                    this.SetGridCellValue(grid3, rw, 6, itv.GetMoneyFormat(otxl.otexps_paied));
                    paidmoney += otxl.otexps_paied;
                    this.SetGridCellValue(grid3, rw, 7, itv.GetMoneyFormat(otxl.otexps_willpay));
                    willmoney += otxl.otexps_willpay;
                    this.SetGridCellValue(grid3, rw, 8, otxl.ToString());
                    rw++;
                }
            }
            #region 计算合计
            {
                // The total row is appended after the last document row, however many blocks
                // matched.
                int rw0 = grid3.RowsCount;
                grid3.Rows.Insert(rw0);
                grid3[rw0, 0] = new SourceGrid.Cells.Cell("合计");
                // The label spans columns 0 to 4 so that the sums sit under the business, paid and
                // unpaid columns 5 to 7.
                grid3[rw0, 0].ColumnSpan = 5;

                grid3[rw0, 5] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(orgmoney));
                grid3[rw0, 6] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(paidmoney));
                grid3[rw0, 7] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(willmoney));
                // The unpaid total also spans the hidden type column 8.
                grid3[rw0, 7].ColumnSpan = 2;

                grid3.AutoSizeCells();
            }
            #endregion




        }

        protected override void Dispose(bool disposing)
        {
            // Only components created by InitializeComponent are released here, and only on an
            // explicit dispose. The base form handles the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases and sets the form's scaling mode and
        /// caption.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "MonthSuplierStat";
        }
    
    }
}
