/*
 * Builds a three-level cash journal: a list of months, the days of one chosen month, and the
 * documents of one chosen day. Frm_Load finds the pay method named 现金, loads each document list
 * into itv, and has itv.CaschTotal fill grid1hash and grid2hash. It then reads the opening cash
 * into initmoney and calls InitGrid1. grid1hash maps a month to a three-value decimal array;
 * grid2hash maps a month to a sorted list of day to the same kind of array, read as debit, credit
 * and a balance that excludes the opening amount. InitGrid1 opens the first month through
 * InitGrid2, which opens that month's first day through InitGrid3; double-clicks on grid1 or grid2
 * rerun the chain from the clicked row. Every balance shown adds initmoney, so initmoney must be
 * set before any grid is built.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;
using SourceGrid;
using SourceGrid.Cells.Views;
using SourceGrid.Cells.Controllers;
using Cost.Model;
using Cost.Factory;
using Cost.Enum;
using Cost.BLL.frm;
using Cost.Model.FinanceFctn;
using Cost.Model.ExtenFctn;
using Cost.Model.Fctn;
using Cost.Model.MachineFctn;
using Cost.Model.MaterialFctn;
using Cost.Model.WorkerFctn;
using Cost.Model.FixAssetsFctn;
using DevAge.Drawing;
namespace Cost.ModelFrm
{
    /// <summary>
    /// 现金流水帐
    /// </summary>
    public class CaschStat : FrmGridThree
    {
        /// <summary>
        /// Designer container released in Dispose; it stays null unless InitializeComponent runs,
        /// and Dispose skips it in that case.
        /// </summary>
        private IContainer components = null;
        //账存业务准备类
        private ItemView itv = new ItemView();
        //第一级串储存数据
        private SortedList grid1hash = new SortedList(CompareFactory.SortDateCompare());
        //第二级串储存数据
        private SortedList grid2hash = new SortedList(CompareFactory.SortDateCompare());
        //期初现金
        private decimal initmoney = 0;

        //第三级序列
        Hashtable itathash = new Hashtable();
        /// <summary>
        /// Nothing is prepared here; the data and all three grids are built by the Frm_Load
        /// override.
        /// </summary>
        public CaschStat()
        {  
        }
        // 添加合计栏触发事件  
        protected override void addTotleRowEvent(object sender, EventArgs e)
        {
            // Totals the columns listed in totlcolumn, which InitGrid1 builds from the debit and
            // credit columns 3 and 4. This handler therefore gives a meaningful result only after
            // InitGrid1 has run.
            itv.TotelColumn(grid1, totlcolumn);
        }

        /// <summary>
        /// Hands the search view grid1, the itv view map, the label and list fields of the base
        /// form and addTotleRowEvent, so a search works on the month grid and can use the same
        /// total handler.
        /// </summary>
        protected override FrmSingleSearchView getFssV()
        {
            FrmSingleSearchView fssv = new FrmSingleSearchView(itv.ViewHash, grid1, addTotleRowEvent, cdslist, searchtextlab,orginlab);
            return fssv;
        }
         //一级串双击事件
        protected override void gd1celldbclick_grid1clck(object sender, EventArgs e)
        {
            // The sender is the clicked cell's context; only the top row of its range is used to
            // pick the month.
            CellContext cct = (CellContext)sender;
            int toprow = cct.CellRange.Start.Row;

            // Column 2 holds the month key, or 期初余额 for the opening row; InitGrid2 handles that
            // text as a special case instead of looking it up in grid2hash.
            string month = grid1[toprow, 2].Value.ToString();
            InitGrid2(month);
        }
        /// <summary>
        /// Rebuilds the day detail for a double-clicked grid2 row after working out the cash
        /// balance at the start of that day. InitGrid2 repeats the same calculation at its end, so
        /// the two must be kept in step.
        /// </summary>
        protected override void gd2celldbclick_grid1clck(object sender, EventArgs e)
        {
            CellContext cct = (CellContext)sender;
            int toprow = cct.CellRange.Start.Row;

            // Column 2 holds the date text, or 期初余额 for the opening row.
            string dateval = grid2[toprow, 2].Value.ToString();
            // getMonthFmt turns the date into the grid2hash key of its month, which locates the
            // day inside that month's sorted list.
            string month = itv.getMonthFmt(dateval);
            // The start-of-day balance begins at the opening amount. For any row other than the
            // opening row, it adds the running figure of the entry just before the clicked day.
            decimal levmoney = initmoney;
            if (dateval != "期初余额")
            {
                SortedList minsort = grid2hash[month] as SortedList;
                int indexs = minsort.IndexOfKey(dateval);
                // For the first day of a month, the previous entry is the previous month in
                // grid1hash. If that month is also the first month, only initmoney applies.
                // Example: initmoney 1000 and a previous month whose index-2 value is 300 give a
                // starting balance of 1300.
                if (indexs == 0)
                {
                    int index1 = grid1hash.IndexOfKey(month);
                    if (index1 != 0)
                    {
                        decimal[] dllevs = grid1hash[grid1hash.GetKey(index1 - 1)] as decimal[];
                        levmoney += dllevs[2];
                    }
                }
                else
                {
                    // For a later day, the previous day in the same month supplies the figure.
                    // Example: a prior-day index-2 value of -150 with initmoney 1000 starts the
                    // day at 850.
                    decimal[] dllevs = minsort[minsort.GetKey(indexs - 1)] as decimal[];
                    levmoney += dllevs[2];
                }
            }
            // grid3 starts from levmoney and moves it row by row, so the balance on its last row
            // is the end-of-day cash.
            InitGrid3(dateval, levmoney);

        }
        //窗体加载
        protected override void Frm_Load(object sender, EventArgs e)
        {
            #region 准备数据
            //得到支付方式为现金的数据
            IList plist = _iact.List(Assembly.Load("Cost.Model.Fctn").GetType("Cost.Model.Fctn.PayMethod"));
            // pm stays a new, unsaved PayMethod when no method is named 现金, and the loop keeps the
            // last match when several are. pm.pmthd_id then filters the queries below.
            PayMethod pm = new PayMethod();
            foreach (PayMethod pmm in plist)
            {
                if (pmm.pmthd_name == "现金")
                {
                    pm = pmm;
                }
            }
            // The id is joined into the query text. Only document types that record a pay method
            // are filtered by it; deposits, slips, opening cash and both wage lists are loaded
            // whole.
            itv.ExtenDocumentList = _iact.ListQuery("from ExtenDocument where etdoc_paytype = " + pm.pmthd_id);
            itv.BrowMachineFatherList = _iact.ListQuery("from BrowMachineFather where bwmcnf_paymethod = " + pm.pmthd_id);
            itv.DepositslipsList = _iact.ListQuery("from Depositslips");
            itv.MaterialReturnFatherList = _iact.ListQuery("from MaterialReturnFather where mtrrtf_paymethod = " + pm.pmthd_id);
            itv.MaterialStorageFatherList = _iact.ListQuery("from MaterialStorageFather where mtrsgf_paymethod = " + pm.pmthd_id);
            itv.OtherexpensesList = _iact.ListQuery("from Otherexpenses where otexps_paymethod = " + pm.pmthd_id);
            itv.PurchaseFixedAssetsList = _iact.ListQuery("from PurchaseFixedAssets where pcsfa_paymethod = " + pm.pmthd_id);
            itv.SingleborrowList = _iact.ListQuery("from Singleborrow where sbrw_paymethod = " + pm.pmthd_id);
            itv.SinglecollectionList = _iact.ListQuery("from Singlecollection where sclct_paymethod = " + pm.pmthd_id);
            itv.Singlepaymentlist = _iact.ListQuery("from Singlepayment where spy_paymethod = " + pm.pmthd_id);
            itv.SinglerepayList = _iact.ListQuery("from Singlerepay where srp_paymethod = " + pm.pmthd_id);
            itv.SingletaxesfeesList = _iact.ListQuery("from Singletaxesfees where stf_paymethod = " + pm.pmthd_id);
            itv.SlipList = _iact.ListQuery("from Slip");
            itv.InitializeAccountList = _iact.ListQuery("from InitializeCasch");//期初现金
            itv.WorkerPayList = _iact.ListQuery("from WorkerPay"); //工人预支工资
            itv.WorkerMounthSalaryList = _iact.ListQuery("from WorkerMounthSalary"); //工人月工资
            #endregion

            // CaschTotal runs only after every itv list is loaded and fills the two sorted lists
            // that InitGrid1, InitGrid2 and the double-click handlers read.
            itv.CaschTotal(grid1hash, grid2hash);
            // Only the first InitializeCasch record counts. With none, initmoney stays 0 and grid1
            // gets no opening-balance row.
            if (itv.InitializeAccountList.Count > 0)
            {
                Cost.Model.Fctn.InitializeCasch isc = (Cost.Model.Fctn.InitializeCasch)itv.InitializeAccountList[0];
                initmoney = isc.inslzcs_money;
            }
            // This call must follow the initmoney assignment, because every balance in grid1 and
            // in the grids it opens adds initmoney.
            InitGrid1();
            checkstretch.Checked = true;
        }

        //第一级视图
        private void InitGrid1()
        {
            #region 第一级视图
            // Layout: row 0 is a title spanning all columns, row 1 the headers, rows from 2 the
            // data, and a total row at the end. Column 0 numbers the data rows and column 1 is
            // hidden.
            SetGridXStyle(grid1);
            grid1.ColumnsCount = 6;
            Cell ccell = new Cell();
            ccell.TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter;
            grid1.Rows.Insert(0);
            grid1[0, 0] = new SourceGrid.Cells.Cell("现金流水账");
            // The span uses ColumnsCount, so the column count has to be set before this line.
            grid1[0, 0].ColumnSpan = grid1.ColumnsCount;
            grid1[0, 0].View = ccell;
            grid1.Columns[0].AutoSizeMode = SourceGrid.AutoSizeMode.EnableAutoSize;
            grid1.Columns[0].Width = 35;
            // Blank header above the row-number column.
            grid1[1, 0] = CreateHeader(null);
            grid1[1, 1] = CreateHeader("主键");
            grid1[1, 2] = CreateHeader("月份");
            grid1[1, 3] = CreateHeader("借方金额");
            grid1[1, 4] = CreateHeader("贷方金额");
            grid1[1, 5] = CreateHeader("期末余额");
            grid1[1, 1].Column.Visible = false;
            //按第基数行创建第一级网格视图的数据视图
            itv.CreateViewCol(grid1, 1, 1);
            //得到第一级表格视图要统计的列的序号
            totlcolumn = itv.GetColumnList(new int[] { 3, 4 });
            #region 循环添加第一级数据网格视图的数据
            // irows is the next data row. Column 0 shows irows - 1, so the first data row is
            // numbered 1.
            int irows = 2;
            decimal totaljift = 0; //借贷和
            decimal totaldaif = 0;
            // The opening row is added only for a positive opening amount. A zero or negative
            // initmoney still shifts every balance below but gets no row of its own.
            if (initmoney > 0)
            {
                grid1.RowsCount++;
                SetGridCellValue(grid1, irows, 0, irows - 1);
                SetGridCellValue(grid1, irows, 1, null);
                SetGridCellValue(grid1, irows, 2, "期初余额");
                SetGridCellValue(grid1, irows, 3, null);
                SetGridCellValue(grid1, irows, 4, null);
                SetGridCellValue(grid1, irows, 5, itv.GetMoneyFormat(initmoney));
                irows++;
            }
            // Months appear in the order set by grid1hash's date comparer, which is also the order
            // that defines "previous month" in the balance calculations.
            foreach (string month in grid1hash.Keys)
            {
                grid1.RowsCount++;
                decimal[] dlarr = grid1hash[month] as decimal[];
                SetGridCellValue(grid1, irows, 0, irows - 1);
                SetGridCellValue(grid1, irows, 1, null);
                SetGridCellValue(grid1, irows, 2, month);

                // Zero amounts leave the cell blank, and only non-zero amounts are added to the
                // column totals.
                if (dlarr[0] == 0)
                {
                    SetGridCellValue(grid1, irows, 3, null);
                }
                else
                {
                    SetGridCellValue(grid1, irows, 3, itv.GetMoneyFormat(dlarr[0]));
                    totaljift += dlarr[0];
                }
                if (dlarr[1] == 0)
                {
                    SetGridCellValue(grid1, irows, 4, null);
                }
                else
                {
                    SetGridCellValue(grid1, irows, 4, itv.GetMoneyFormat(dlarr[1]));
                    totaldaif += dlarr[1];
                }

                // The displayed balance is the stored figure plus the opening amount. Example:
                // index 2 of -200 with initmoney 1000 shows 800.
                SetGridCellValue(grid1, irows, 5, itv.GetMoneyFormat(dlarr[2] + initmoney));

                irows++;

            }
            #endregion
            //在最后添加一行合计
            int lastrow = grid1.RowsCount;
            // The total row sits after the last data row. Its label spans columns 0 to 2 and its
            // credit cell spans columns 4 and 5, so the balance column gets no total.
            grid1.Rows.Insert(lastrow);
            grid1[lastrow, 0] = new SourceGrid.Cells.Cell("合计");
            grid1[lastrow, 0].ColumnSpan = 3;
            grid1[lastrow, 3] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(totaljift));
            grid1[lastrow, 4] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(totaldaif));
            grid1[lastrow, 4].ColumnSpan = 2;
            grid1.AutoSizeCells();
            #endregion

            // More than three rows means at least one data row besides the title, header and total
            // rows. The first data row (期初余额 when that row was added) is shown in grid2 at once.
            if (grid1.RowsCount > 3)
            {
                //活动第一行的月份
                string month = grid1[2, 2].Value.ToString();
                InitGrid2(month);
            }
        }

        //第二级视图
        private void InitGrid2(string month)
        {
            #region 第二级视图
            // Same layout as grid1, with dates in column 2; the title prefixes the month key.
            SetGridXStyle(grid2);
            grid2.ColumnsCount = 6;
            Cell ccell = new Cell();
            ccell.TextAlignment =  DevAge.Drawing.ContentAlignment.MiddleCenter;
            grid2.Rows.Insert(0);
            grid2[0, 0] = new SourceGrid.Cells.Cell(month + "月现金流水账");
            grid2[0, 0].ColumnSpan = grid2.ColumnsCount;
            grid2[0, 0].View = ccell;
            grid2.Columns[0].AutoSizeMode = SourceGrid.AutoSizeMode.EnableAutoSize;
            grid2.Columns[0].Width = 35;
            grid2[1, 0] = CreateHeader(null);
            grid2[1, 1] = CreateHeader("主键");
            grid2[1, 2] = CreateHeader("日期");
            grid2[1, 3] = CreateHeader("借方金额");
            grid2[1, 4] = CreateHeader("贷方金额");
            grid2[1, 5] = CreateHeader("余额");
            grid2[1, 1].Column.Visible = false;
            //第二级序列行序号
            int irows = 2;
            //初始化借贷合计为0
            decimal totaljieft = 0;
            decimal totaldaif = 0;

            //判断是否为期初余额
            if (month == "期初余额")
            {
                grid2.RowsCount++;
                SetGridCellValue(grid2, irows, 0, irows - 1);
                SetGridCellValue(grid2, irows, 1, null);
                SetGridCellValue(grid2, irows, 2, "期初余额");
                SetGridCellValue(grid2, irows, 3, null);
                SetGridCellValue(grid2, irows, 4, null);
                SetGridCellValue(grid2, irows, 5, itv.GetMoneyFormat(initmoney));
                irows++;
            }
            else
            {
                //取到的二级数据
                SortedList sortval = grid2hash[month] as SortedList;
                // month is expected to be a key of grid2hash. Its days are listed in the sorted
                // list's order, each with its own debit, credit and stored balance.
                foreach (string date in sortval.Keys)
                {
                    //行添加一行
                    grid2.RowsCount++;
                    //得到二级数据
                    decimal[] dlarr = sortval[date] as decimal[];
                    SetGridCellValue(grid2, irows, 0, irows - 1);
                    SetGridCellValue(grid2, irows, 1, null);
                    SetGridCellValue(grid2, irows, 2, date);

                    if (dlarr[0] == 0)
                    {
                        SetGridCellValue(grid2, irows, 3, null);
                    }
                    else
                    {
                        SetGridCellValue(grid2, irows, 3, itv.GetMoneyFormat(dlarr[0]));
                        totaljieft += dlarr[0];
                    }
                    if (dlarr[1] == 0)
                    {
                        SetGridCellValue(grid2, irows, 4, null);
                    }
                    else
                    {
                        SetGridCellValue(grid2, irows, 4, itv.GetMoneyFormat(dlarr[1]));
                        totaldaif += dlarr[1];
                    }

                    // As in grid1, the shown balance is the stored figure plus initmoney; the day
                    // totals cover only non-zero debits and credits.
                    SetGridCellValue(grid2, irows, 5, itv.GetMoneyFormat(dlarr[2] + initmoney));
                    irows++;
                }
            }



            //在第二级视图最后一行添加一行合计数据
            int lastrow = grid2.RowsCount;
            // Total row laid out like grid1's: the label spans columns 0 to 2 and the credit total
            // spans columns 4 and 5.
            grid2.Rows.Insert(lastrow);
            grid2[lastrow, 0] = new SourceGrid.Cells.Cell("合计");
            grid2[lastrow, 0].ColumnSpan = 3;
            grid2[lastrow, 3] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(totaljieft));
            grid2[lastrow, 4] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(totaldaif));
            grid2[lastrow, 4].ColumnSpan = 2;
            grid2.AutoSizeCells();

            #endregion
            // The first data row's date is the day that grid3 opens with when the month is shown.
            string dateval = grid2[2, 2].Value.ToString();

            //当行数大于2，即有双击事件时
            if (grid2.RowsCount > 2)
            {
                #region 为第三级视图准备数据
                // Mirrors gd2celldbclick_grid1clck: the opening amount plus the previous day's
                // stored figure, or the previous month's figure when the date is the month's first
                // day.
                decimal levmoney = initmoney;
                if (dateval != "期初余额")
                {
                    SortedList minsort = grid2hash[month] as SortedList;
                    int indexs = minsort.IndexOfKey(dateval);
                    if (indexs == 0)
                    {
                        int index1 = grid1hash.IndexOfKey(month);
                        if (index1 != 0)
                        {
                            decimal[] dllevs = grid1hash[grid1hash.GetKey(index1 - 1)] as decimal[];
                            levmoney += dllevs[2];
                        }
                    }
                    else
                    {
                        decimal[] dllevs = minsort[minsort.GetKey(indexs - 1)] as decimal[];
                        levmoney += dllevs[2];
                    }
                }
                #endregion

                //处理第三级视图
                InitGrid3(dateval, levmoney);
            }
        }

        //第三级视图
        private void InitGrid3(string dateval, decimal levmoney)
        {
            // typehash is cleared so it holds only the documents of the rows about to be listed.
            // Each row registers its document through AddTypeHash under the id shown in hidden
            // column 1.
            typehash.Clear();
            SetGridXStyle(grid3);
            // Eight columns: row number, hidden id, summary, document number, debit, credit,
            // running balance, and a hidden column with the document's ToString text.
            grid3.ColumnsCount = 8;
            Cell ccell = new Cell();
            ccell.TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter;
            grid3.Rows.Insert(0);
            grid3[0, 0] = new SourceGrid.Cells.Cell(dateval+"日现金流水帐");
            grid3[0, 0].ColumnSpan = grid3.ColumnsCount;
            grid3[0, 0].View = ccell;
            grid3.Columns[0].AutoSizeMode = SourceGrid.AutoSizeMode.EnableAutoSize;
            grid3.Columns[0].Width = 35;
            grid3[1, 0] = CreateHeader(null);
            grid3[1, 1] = CreateHeader("主键");
            grid3[1, 2] = CreateHeader("摘要");
            grid3[1, 3] = CreateHeader("单据编号");
            grid3[1, 4] = CreateHeader("借方金额");
            grid3[1, 5] = CreateHeader("贷方金额");
            grid3[1, 6] = CreateHeader("余额");
            grid3[1, 7] = CreateHeader("type");
            grid3[1, 1].Column.Visible = false;
            grid3[1, 7].Column.Visible = false;
            //行序列计数
            int irows = 2;
            //第三级表格的数量和初始化
            decimal totaljieft = 0;
            decimal totaldaif = 0;
            //判断是不是期初余额
            if (dateval == "期初余额")
            {
                //当前为期初余额
                Cost.Model.Fctn.InitializeCasch ise = (Cost.Model.Fctn.InitializeCasch)itv.InitializeAccountList[0];
                // InitializeAccountList is non-empty whenever this branch is reached from the
                // opening row, because that row exists only when initmoney, read from this list,
                // is positive.
                itv.AddTypeHash(ise.inslzcs_id, ise, typehash);
                grid3.RowsCount++;
                SetGridCellValue(grid3, irows, 0, irows - 1);
                SetGridCellValue(grid3, irows, 1, ise.inslzcs_id);
                SetGridCellValue(grid3, irows, 2, "期初余额");
                SetGridCellValue(grid3, irows, 3, null);
                SetGridCellValue(grid3, irows, 4, null);
                SetGridCellValue(grid3, irows, 5, null);
                SetGridCellValue(grid3, irows, 6, itv.GetMoneyFormat(initmoney));
                SetGridCellValue(grid3, irows, 7, ise.ToString());
            }
            else
            {
                //给第三级视图赋值
                IList argexlist = itv.ExtenDocumentList;
                // Each list is scanned in full and matched by exact string equality of its date
                // field with dateval, so a document appears only if its date text matches the
                // grid2 key exactly. Rows are grouped by document type in this fixed order, not
                // sorted by time, and levmoney runs through them in that order. The last balance
                // still equals the starting balance plus the day's debits minus its credits.
                foreach (ExtenDocument exd in argexlist)
                {
                    string date = exd.etdoc_date;
                    if (date == dateval)
                    {
                        itv.AddTypeHash(exd.etdoc_id, exd, typehash);
                        grid3.RowsCount++;
                        SetGridCellValue(grid3, irows, 0, irows - 1);
                        SetGridCellValue(grid3, irows, 1, exd.etdoc_id);
                        SetGridCellValue(grid3, irows, 2, "支付给分包商" + exd.ExtenMaster.etmst_name + "分包费用");
                        SetGridCellValue(grid3, irows, 3, exd.etdoc_num);
                        SetGridCellValue(grid3, irows, 4, null);
                        SetGridCellValue(grid3, irows, 5, itv.GetMoneyFormat(exd.etdoc_alreadypay));
                        totaldaif += exd.etdoc_alreadypay;
                        // Payments to a subcontractor are outflows: the paid amount goes in the
                        // credit column and is subtracted. Example: a start of 1300 and a payment
                        // of 200 leave 1100.
                        levmoney = -exd.etdoc_alreadypay + levmoney;
                        SetGridCellValue(grid3, irows, 6, itv.GetMoneyFormat(levmoney));
                        SetGridCellValue(grid3, irows, 7, exd.ToString());
                        irows++;
                    }
                }
                //购置固定资产
                argexlist = itv.PurchaseFixedAssetsList;
                // Fixed-asset purchases use the paid amount as a credit and lower the running
                // balance.
                foreach (PurchaseFixedAssets pfa in argexlist)
                {
                    string date = pfa.pcsfa_date;
                    if (date == dateval)
                    {
                        itv.AddTypeHash(pfa.pcsfa_id, pfa, typehash);
                        grid3.RowsCount++;
                        SetGridCellValue(grid3, irows, 0, irows - 1);
                        SetGridCellValue(grid3, irows, 1, pfa.pcsfa_id);
                        SetGridCellValue(grid3, irows, 2, "从供应商" + pfa.Supplier.splr_name + "购置固定资产");
                        SetGridCellValue(grid3, irows, 3, pfa.pcsfa_num);
                        SetGridCellValue(grid3, irows, 4, null);
                        SetGridCellValue(grid3, irows, 5, itv.GetMoneyFormat(pfa.pcsfa_paied));
                        totaldaif += pfa.pcsfa_paied;
                        levmoney = -pfa.pcsfa_paied + levmoney;
                        SetGridCellValue(grid3, irows, 6, itv.GetMoneyFormat(levmoney));
                        SetGridCellValue(grid3, irows, 7, pfa.ToString());
                        irows++;
                    }
                }
                //租赁机械设备
                argexlist = itv.BrowMachineFatherList;
                // Machine rentals are credits and reduce levmoney by the paid amount.
                foreach (BrowMachineFather bmf in argexlist)
                {
                    string date = bmf.bwmcnf_date;
                    if (date == dateval)
                    {
                        itv.AddTypeHash(bmf.bwmcnf_id, bmf, typehash);
                        grid3.RowsCount++;
                        SetGridCellValue(grid3, irows, 0, irows - 1);
                        SetGridCellValue(grid3, irows, 1, bmf.bwmcnf_id);
                        SetGridCellValue(grid3, irows, 2, "从供应商" + bmf.Supplier.splr_name + "租赁机械设备");
                        SetGridCellValue(grid3, irows, 3, bmf.bwmcnf_num);
                        SetGridCellValue(grid3, irows, 4, null);
                        SetGridCellValue(grid3, irows, 5, itv.GetMoneyFormat(bmf.bwmcnf_paied));
                        totaldaif += bmf.bwmcnf_paied;
                        levmoney = -bmf.bwmcnf_paied + levmoney;
                        SetGridCellValue(grid3, irows, 6, itv.GetMoneyFormat(levmoney));
                        SetGridCellValue(grid3, irows, 7, bmf.ToString());
                        irows++;
                    }
                }
                //请购材料 
                argexlist = itv.MaterialStorageFatherList;
                // Material purchases are credits; the supplier's name goes into the summary text.
                foreach (MaterialStorageFather msf in argexlist)
                {
                    string date = msf.mtrsgf_date;
                    if (date == dateval)
                    {
                        itv.AddTypeHash(msf.mtrsgf_id, msf, typehash);
                        grid3.RowsCount++;
                        SetGridCellValue(grid3, irows, 0, irows - 1);
                        SetGridCellValue(grid3, irows, 1, msf.mtrsgf_id);
                        SetGridCellValue(grid3, irows, 2, "从供应商" + msf.Supplier.splr_name + "够买材料");
                        SetGridCellValue(grid3, irows, 3, msf.mtrsgf_num);
                        SetGridCellValue(grid3, irows, 4, null);
                        SetGridCellValue(grid3, irows, 5, itv.GetMoneyFormat(msf.mtrsgf_paied));
                        totaldaif += msf.mtrsgf_paied;
                        levmoney = -msf.mtrsgf_paied + levmoney;
                        SetGridCellValue(grid3, irows, 6, itv.GetMoneyFormat(levmoney));
                        SetGridCellValue(grid3, irows, 7, msf.ToString());
                        irows++;
                    }
                }
                //退回材料
                argexlist = itv.MaterialReturnFatherList;
                // Returned materials bring cash back: the amount goes in the debit column and is
                // added to levmoney, unlike the purchase lists above.
                foreach (MaterialReturnFather mrf in argexlist)
                {
                    string date = mrf.mtrrtf_date;
                    if (date == dateval)
                    {
                        itv.AddTypeHash(mrf.mtrrtf_id, mrf, typehash);
                        grid3.RowsCount++;
                        SetGridCellValue(grid3, irows, 0, irows - 1);
                        SetGridCellValue(grid3, irows, 1, mrf.mtrrtf_id);
                        SetGridCellValue(grid3, irows, 2, "退给供应商" + mrf.Supplier.splr_name + "材料");
                        SetGridCellValue(grid3, irows, 3, mrf.mtrrtf_num);
                        SetGridCellValue(grid3, irows, 4, itv.GetMoneyFormat(mrf.mtrrtf_paied));
                        totaljieft += mrf.mtrrtf_paied;
                        SetGridCellValue(grid3, irows, 5, null);
                        levmoney = mrf.mtrrtf_paied + levmoney;
                        SetGridCellValue(grid3, irows, 6, itv.GetMoneyFormat(levmoney));
                        SetGridCellValue(grid3, irows, 7, mrf.ToString());
                        irows++;
                    }
                }
                //发生单笔付款
                argexlist = itv.Singlepaymentlist;
                // Single payments are credits; the summary joins the payment type and payee name.
                foreach (Singlepayment sp in argexlist)
                {
                    string date = sp.spy_date;
                    if (date == dateval)
                    {
                        itv.AddTypeHash(sp.spy_id, sp, typehash);
                        grid3.RowsCount++;
                        SetGridCellValue(grid3, irows, 0, irows - 1);
                        SetGridCellValue(grid3, irows, 1, sp.spy_id);
                        SetGridCellValue(grid3, irows, 2, "支付" + sp.spy_fktype + sp.spy_fkname+"款项");
                        SetGridCellValue(grid3, irows, 3, sp.spy_fknum);
                        SetGridCellValue(grid3, irows, 4, null);
                        SetGridCellValue(grid3, irows, 5, itv.GetMoneyFormat(sp.spy_money));
                        totaldaif += sp.spy_money;
                        levmoney = -sp.spy_money+levmoney;
                        SetGridCellValue(grid3, irows, 6, itv.GetMoneyFormat(levmoney));
                        SetGridCellValue(grid3, irows, 7, sp.ToString());
                        irows++;
                    }
                }
                //发生单笔收款
                argexlist = itv.SinglecollectionList;
                // Single collections are debits and raise the balance. Example: 1100 plus a
                // collection of 50 gives 1150.
                foreach (Singlecollection sc in argexlist)
                {
                    string date = sc.sclct_date;
                    if (date == dateval)
                    {
                        itv.AddTypeHash(sc.sclct_id, sc, typehash);
                        grid3.RowsCount++;
                        SetGridCellValue(grid3, irows, 0, irows - 1);
                        SetGridCellValue(grid3, irows, 1, sc.sclct_id);
                        SetGridCellValue(grid3, irows, 2, "收"+sc.Collectiontype.clcttp_name+"款项");
                        SetGridCellValue(grid3, irows, 3, sc.sclct_num);
                        SetGridCellValue(grid3, irows, 4, itv.GetMoneyFormat(sc.sclct_money));
                        totaljieft += sc.sclct_money;
                        SetGridCellValue(grid3, irows, 5, null);
                        levmoney =  sc.sclct_money + levmoney;
                        SetGridCellValue(grid3, irows, 6, itv.GetMoneyFormat(levmoney));
                        SetGridCellValue(grid3, irows, 7, sc.ToString());
                        irows++;
                    }
                }
                //发生企业结算费用
                argexlist = itv.OtherexpensesList;
                // Settled expenses are credits; the summary joins the supplier name and the
                // expense type name.
                foreach (Otherexpenses ote in argexlist)
                {
                    string date = ote.otexps_date;
                    if (date == dateval)
                    {
                        itv.AddTypeHash(ote.otexps_id, ote, typehash);
                        grid3.RowsCount++;
                        SetGridCellValue(grid3, irows, 0, irows - 1);
                        SetGridCellValue(grid3, irows, 1, ote.otexps_id);
                        SetGridCellValue(grid3, irows, 2, "支付供应商"+ote.Supplier.splr_name +ote.Otexpstype.otexpstp_name+"款项");
                        SetGridCellValue(grid3, irows, 3, ote.otexps_num);
                        SetGridCellValue(grid3, irows, 4, null);
                        SetGridCellValue(grid3, irows, 5, itv.GetMoneyFormat(ote.otexps_paied));
                        totaldaif += ote.otexps_paied;
                        levmoney = -ote.otexps_paied + levmoney;
                        SetGridCellValue(grid3, irows, 6, itv.GetMoneyFormat(levmoney));
                        SetGridCellValue(grid3, irows, 7, ote.ToString());
                        irows++;
                    }
                }
                //发生税费支付
                argexlist = itv.SingletaxesfeesList;
                // Tax payments are credits with a fixed summary text.
                foreach (Singletaxesfees stf in argexlist)
                {
                    string date = stf.stf_date;
                    if (date == dateval)
                    {
                        itv.AddTypeHash(stf.stf_id, stf, typehash);
                        grid3.RowsCount++;
                        SetGridCellValue(grid3, irows, 0, irows - 1);
                        SetGridCellValue(grid3, irows, 1, stf.stf_id);
                        SetGridCellValue(grid3, irows, 2, "支付税费款项");
                        SetGridCellValue(grid3, irows, 3, stf.stf_num);
                        SetGridCellValue(grid3, irows, 4, null);
                        SetGridCellValue(grid3, irows, 5, itv.GetMoneyFormat(stf.stf_money));
                        totaldaif += stf.stf_money;
                        levmoney = -stf.stf_money + levmoney;
                        SetGridCellValue(grid3, irows, 6, itv.GetMoneyFormat(levmoney));
                        SetGridCellValue(grid3, irows, 7, stf.ToString());
                        irows++;
                    }
                }
                //企业借入款或借出款
                argexlist = itv.SingleborrowList;
                // The direction depends on sbrw_brwtype. Exactly 借入 is money received, shown as a
                // debit and added; any other value is treated as lending out, shown as a credit
                // and subtracted.
                foreach (Singleborrow sbr in argexlist)
                {
                    string date = sbr.sbrw_date;
                    if (date == dateval)
                    {
                        itv.AddTypeHash(sbr.sbrw_id, sbr, typehash);
                        grid3.RowsCount++;
                        SetGridCellValue(grid3, irows, 0, irows - 1);
                        SetGridCellValue(grid3, irows, 1, sbr.sbrw_id);
                        SetGridCellValue(grid3, irows, 3, sbr.sbrw_num);
                        if (sbr.sbrw_brwtype == "借入")
                        {
                            SetGridCellValue(grid3, irows, 2, "从"+sbr.sbrw_brwmen+"处借款");
                            SetGridCellValue(grid3, irows, 4, itv.GetMoneyFormat(sbr.sbrw_money));
                            totaljieft += sbr.sbrw_money;
                            SetGridCellValue(grid3, irows, 5, null);
                            levmoney = sbr.sbrw_money + levmoney;
                        }
                        else
                        {
                            SetGridCellValue(grid3, irows, 2, "借款给" + sbr.sbrw_brwmen);
                            SetGridCellValue(grid3, irows, 4, null);
                            SetGridCellValue(grid3, irows, 5, itv.GetMoneyFormat(sbr.sbrw_money));
                            totaldaif += sbr.sbrw_money;
                            levmoney = -sbr.sbrw_money + levmoney;
                        }
                        SetGridCellValue(grid3, irows, 6, itv.GetMoneyFormat(levmoney));
                        SetGridCellValue(grid3, irows, 7, sbr.ToString());
                        irows++;
                    }
                }
                //企业还款或收款
                argexlist = itv.SinglerepayList;
                foreach (Singlerepay spr in argexlist)
                {
                    string date = spr.srp_date;
                    if (date == dateval)
                    {
                        itv.AddTypeHash(spr.srp_id, spr, typehash);
                        grid3.RowsCount++;
                        SetGridCellValue(grid3, irows, 0, irows - 1);
                        SetGridCellValue(grid3, irows, 1, spr.srp_id);
                        SetGridCellValue(grid3, irows, 3, spr.srp_num);
                        // Only exactly 收款 counts as cash received and is added; any other value is
                        // treated as a repayment going out and is subtracted.
                        if (spr.srp_rptype == "收款")
                        {
                            SetGridCellValue(grid3, irows, 2, "从" + spr.srp_rpmen + "处收款");
                            SetGridCellValue(grid3, irows, 4, itv.GetMoneyFormat(spr.srp_money));
                            totaljieft += spr.srp_money;
                            SetGridCellValue(grid3, irows, 5, null);
                            levmoney = spr.srp_money + levmoney;
                        }
                        else
                        {
                            SetGridCellValue(grid3, irows, 2, "还款给" + spr.srp_rpmen);
                            SetGridCellValue(grid3, irows, 4, null);
                            SetGridCellValue(grid3, irows, 5, itv.GetMoneyFormat(spr.srp_money));
                            totaldaif += spr.srp_money;
                            levmoney = -spr.srp_money + levmoney;
                        }
                        SetGridCellValue(grid3, irows, 6, itv.GetMoneyFormat(levmoney));
                        SetGridCellValue(grid3, irows, 7, spr.ToString());
                        irows++;
                    }
                }
                //提取现金
                argexlist = itv.SlipList;
                // Slips are debits and raise the balance; this list was loaded without a
                // pay-method filter.
                foreach (Slip sli in argexlist)
                {
                    string date = sli.slp_date;
                    if (date == dateval)
                    {
                        itv.AddTypeHash(sli.slp_id, sli, typehash);
                        grid3.RowsCount++;
                        SetGridCellValue(grid3, irows, 0, irows - 1);
                        SetGridCellValue(grid3, irows, 1, sli.slp_id);

                        SetGridCellValue(grid3, irows, 2, "提取现金");
                        SetGridCellValue(grid3, irows, 3, sli.slp_num);
                        SetGridCellValue(grid3, irows, 4, itv.GetMoneyFormat(sli.spl_money));
                        totaljieft += sli.spl_money;
                        SetGridCellValue(grid3, irows, 5, null);
                        levmoney = sli.spl_money + levmoney;
                        SetGridCellValue(grid3, irows, 6, itv.GetMoneyFormat(levmoney));
                        SetGridCellValue(grid3, irows, 7, sli.ToString());
                        irows++;
                    }
                }
                //存入现金
                argexlist = itv.DepositslipsList;
                // Deposits reduce cash in hand: credit column, subtracted from levmoney.
                foreach (Depositslips dep in argexlist)
                {
                    string date = dep.dtsp_date;
                    if (date == dateval)
                    {
                        itv.AddTypeHash(dep.dtsp_id, dep, typehash);
                        grid3.RowsCount++;
                        SetGridCellValue(grid3, irows, 0, irows - 1);
                        SetGridCellValue(grid3, irows, 1, dep.dtsp_id);
                        SetGridCellValue(grid3, irows, 2, "存入现金");
                        SetGridCellValue(grid3, irows, 3, dep.dtsp_num);
                        SetGridCellValue(grid3, irows, 4, null);
                        SetGridCellValue(grid3, irows, 5, itv.GetMoneyFormat(dep.dtsp_money));
                        totaldaif += dep.dtsp_money;
                        levmoney = -dep.dtsp_money + levmoney;
                        SetGridCellValue(grid3, irows, 6, itv.GetMoneyFormat(levmoney));
                        SetGridCellValue(grid3, irows, 7, dep.ToString());
                        irows++;
                    }
                }
                //支付预支工资
                argexlist = itv.WorkerPayList;
                // Advance wage payments are credits, with the worker's name in the summary.
                foreach (WorkerPay wkp in argexlist)
                {
                    string date = wkp.wkpay_date;
                    if (date == dateval)
                    {
                        itv.AddTypeHash(wkp.wkpay_id, wkp, typehash);
                        grid3.RowsCount++;
                        SetGridCellValue(grid3, irows, 0, irows - 1);
                        SetGridCellValue(grid3, irows, 1, wkp.wkpay_id);
                        SetGridCellValue(grid3, irows, 2, "支付给" + wkp.Worker.wk_name);
                        SetGridCellValue(grid3, irows, 3, wkp.wkpay_num);
                        SetGridCellValue(grid3, irows, 4, null);
                        SetGridCellValue(grid3, irows, 5, itv.GetMoneyFormat(wkp.wkpay_money));
                        totaldaif += wkp.wkpay_money;
                        levmoney = -wkp.wkpay_money + levmoney;
                        SetGridCellValue(grid3, irows, 6, itv.GetMoneyFormat(levmoney));
                        SetGridCellValue(grid3, irows, 7, wkp.ToString());
                        irows++;
                    }
                }
                //支付月工资
                argexlist = itv.WorkerMounthSalaryList;
                // Monthly salaries match on wkMsly_paiddate, the date they were paid, and subtract
                // the paid amount.
                foreach (WorkerMounthSalary wkms in argexlist)
                {
                    string date = wkms.wkMsly_paiddate;
                    if (date == dateval)
                    {
                        itv.AddTypeHash(wkms.wkMsly_id, wkms, typehash);
                        grid3.RowsCount++;
                        SetGridCellValue(grid3, irows, 0, irows - 1);
                        SetGridCellValue(grid3, irows, 1, wkms.wkMsly_id);
                        SetGridCellValue(grid3, irows, 2, "支付"+wkms.Worker.wk_name+"月工资");
                        SetGridCellValue(grid3, irows, 3, wkms.wkMsly_num);
                        SetGridCellValue(grid3, irows, 4, null);
                        SetGridCellValue(grid3, irows, 5, itv.GetMoneyFormat(wkms.wkMsly_paidsly));
                        totaldaif += wkms.wkMsly_paidsly;
                        levmoney = -wkms.wkMsly_paidsly + levmoney;
                        SetGridCellValue(grid3, irows, 6, itv.GetMoneyFormat(levmoney));
                        SetGridCellValue(grid3, irows, 7, wkms.ToString());
                        irows++;
                    }
                }
            }

            //在最后添加一行合计
            int lastrow = grid3.RowsCount;
            // Total row: the label spans columns 0 to 3 and the credit total spans columns 5 to 7,
            // covering the balance and hidden type columns.
            grid3.Rows.Insert(lastrow);
            grid3[lastrow, 0] = new SourceGrid.Cells.Cell("合计");
            grid3[lastrow, 0].ColumnSpan = 4;
            grid3[lastrow, 4] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(totaljieft));
            grid3[lastrow, 5] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(totaldaif));
            grid3[lastrow, 5].ColumnSpan = 3;
            grid3.AutoSizeCells();
        }


        /// <summary> 
        /// 清理所有正在使用的资源。 
        /// </summary> 
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param> 
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only on an explicit dispose, then lets the base form
            // release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。 
        /// </summary> 
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "CaschStat";
        }
    }
}
