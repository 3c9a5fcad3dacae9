/*
 * Builds a three-level drill-down of bank account money flows on three linked grids. Frm_Load
 * loads the documents paid by the "支票" pay method, plus deposits, slips and opening balances, into
 * the shared ItemView and lets it fill the per-account hashtables; grid1 then gets one row per
 * account per month. Double-clicking a grid1 row, or the automatic pick after loading, fills grid2
 * with that month's per-day totals. Double-clicking a grid2 row, or the automatic pick in
 * InitGrid2, fills grid3 with every document of that day. The balance at the start of the chosen
 * day is worked out from the opening balance plus the accumulated amount before that day, and is
 * passed down so grid3 can show a running balance per document.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cost.BLL.frm;
using System.Collections;
using SourceGrid;
using Cost.Enum;
using System.Reflection;
using SourceGrid.Cells.Views;
using DevAge.Drawing;
using Cost.Model.FinanceFctn;
using Cost.Model.Fctn;
using Cost.Model.ExtenFctn;
using Cost.Model.FixAssetsFctn;
using Cost.Model.MachineFctn;
using Cost.Model.MaterialFctn;
using Cost.Model;

namespace Cost.ModelFrm
{
    public partial class AccountStat : FrmGridThree
    {
        /// <summary>
        /// Shared helper that holds the loaded document lists, builds the aggregate hashtables and
        /// formats money. Every grid builder reads its lists, so Frm_Load must assign them before
        /// any grid is built.
        /// </summary>
        ItemView itv = new ItemView();
        /// <summary>
        /// As read here: per account id, a SortedList keyed by month string whose values are
        /// Decimal[3]: debit sum, credit sum, and an accumulated amount that gives the month-end
        /// balance when added to the opening balance.
        /// </summary>
        Hashtable grid1hash = new Hashtable();    //储存一表的信息
        /// <summary>
        /// As read here: per account id, a SortedList keyed by month whose values are SortedLists
        /// keyed by day string, each value using the same Decimal[3] layout as grid1hash but per
        /// day.
        /// </summary>
        Hashtable grid2hash = new Hashtable();    //储存二表的信息
        /// <summary>
        /// Filled while InitGrid1 writes the opening rows, so it stays empty until grid1 has been
        /// built. Lookups guarded by ContainsKey treat an account with no entry as starting from
        /// zero.
        /// </summary>
        Hashtable itathash = new Hashtable();    //初期账户资金
        /// <summary>
        /// Looked up by id in all three grid builders to get the account number shown in titles and
        /// rows. The "as Account" cast yields null for an unknown id, and the following acnt_num
        /// access then throws.
        /// </summary>
        Hashtable accounthash = new Hashtable();    //所有账户  <accountid,account>
        public AccountStat()
        {            
        }

        /// <summary>
        /// Passed to the search view as a callback. It asks ItemView to total the columns held in
        /// totlcolumn, which InitGrid1 sets to the debit and credit columns 4 and 5.
        /// </summary>
        protected override void addTotleRowEvent(Object sender, EventArgs e)
        {
            itv.TotelColumn(grid1, totlcolumn);
        }

        protected override FrmSingleSearchView getFssV()
        {
            // The search view gets ItemView's column map, grid1 and the addTotleRowEvent callback,
            // so it can refresh grid1's total row.
            FrmSingleSearchView frm = new FrmSingleSearchView(itv.ViewHash, grid1, new EventHandler(this.addTotleRowEvent), cdslist, searchtextlab, orginlab);            
            return frm;
        }

        protected override void gd1celldbclick_grid1clck(object sender, EventArgs e)
        {            
            // The sender is the clicked cell's context, and only the start row of its range is
            // used, so a click in any column of a row picks the same account and month.
            CellContext cc = (CellContext)sender;
            // Data rows start at index 2, below the title row and the header row.
            int row = cc.CellRange.Start.Row;  
            int id = int.Parse(grid1[row,1].Value.ToString());   //账户ID
            string month = grid1[row, 3].Value.ToString();       //月份
            // When the month cell holds "初期", which it does on the opening rows, grid2 shows only
            // the opening row. Otherwise grid2 lists each day of that month.
            InitGrid2(id, month);
        }

        /// <summary>
        /// Works out the balance at the start of the clicked day and opens that day's documents in
        /// grid3.
        /// </summary>
        protected override void gd2celldbclick_grid1clck(object sender, EventArgs e)
        {
            CellContext cc = (CellContext)sender;
            int row = cc.CellRange.Start.Row;
            int id = int.Parse(grid2[row, 1].Value.ToString());
            string dateval = grid2[row, 3].Value.ToString();
            string month = itv.getMonthFmt(dateval);      //转换月份格式  "2011-08-23"为"2011-08"       
            // Stays 0 for the opening row, because grid3 then shows the opening record itself and
            // never uses the running balance.
            decimal levmoney = 0;
            if (dateval != "初期")
            {
                decimal initmoney = 0;
                if (itathash.ContainsKey(id))
                {
                    initmoney = ((InitializeAccount)itathash[id]).inslza_money;
                }
                // The starting balance is the opening balance, or zero for an account with no
                // opening record, plus the accumulated amount just before the clicked day.
                levmoney = initmoney;             //开始余额                    
                SortedList grid2ar = grid2hash[id] as SortedList;
                SortedList list = grid2ar[month] as SortedList;                
                // The SortedLists order their keys by string comparison, and the "previous entry"
                // lookups below rely on that order matching time order. i is the clicked day's
                // position in the month's day list.
                int i = list.IndexOfKey(dateval);
                // For the month's first day, the previous day lies in an earlier month, so the
                // accumulated amount comes from the previous month's grid1hash entry. For the very
                // first month (j == 0) nothing is added, and the start is the opening balance
                // alone.
                if (i == 0)
                {
                    SortedList grid1ar = grid1hash[id] as SortedList;
                    int j = grid1ar.IndexOfKey(month);
                    if (j != 0)
                    {
                        Decimal[] val = grid1ar.GetByIndex(j - 1) as Decimal[];
                        levmoney += val[2];     //(开始余额初期资金+累计发生额)                  
                    }
                }
                else
                {
                    // Example: with an opening balance of 1000, clicking day D2 of a month whose
                    // earlier day D1 has val[2] = 200 gives i = 1 and levmoney = 1200. Clicking D1
                    // itself, when the previous month's val[2] is -50, gives 950.
                    Decimal[] val = list.GetByIndex(i - 1) as Decimal[];
                    levmoney += val[2];     //(开始余额初期资金+累计发生额)                  
                }
            }
            // InitGrid3 adds or subtracts each document's amount in turn, so passing the balance
            // before the day yields a running balance after each document.
            InitGrid3(id, dateval, levmoney);
        }
        
        protected override void Frm_Load(object sender, EventArgs e)
        {
            // itathash must be empty before InitGrid1 refills it with Hashtable.Add, which throws
            // ArgumentException on a key already present.
            itathash.Clear();
            accounthash.Clear();
            // The PayMethod type is resolved by name from the Cost.Model.Fctn assembly at run time
            // and passed to the list call.
            IList list = _iact.List(Assembly.Load("Cost.Model.Fctn").GetType("Cost.Model.Fctn.PayMethod"));
            PayMethod pay = new PayMethod();
            // Scans every pay method. When several are named "支票", the last one wins. When none
            // is, pay stays a newly constructed PayMethod, and its pmthd_id is still used in the
            // queries below.
            foreach (PayMethod pm in list)
            {
                if (pm.pmthd_name == "支票")
                {
                    pay = pm;
                }
            }
            // Each document query is filtered by that pay method's id, which is concatenated into
            // the query text. Depositslips, Slip and InitializeAccount are loaded without a
            // filter.
            itv.ExtenDocumentList = _iact.ListQuery("from ExtenDocument where etdoc_paytype = " + pay.pmthd_id);
            itv.BrowMachineFatherList = _iact.ListQuery("from BrowMachineFather where bwmcnf_paymethod = " + pay.pmthd_id);
            itv.DepositslipsList = _iact.ListQuery("from Depositslips");
            itv.MaterialReturnFatherList = _iact.ListQuery("from MaterialReturnFather where mtrrtf_paymethod = " + pay.pmthd_id);
            itv.MaterialStorageFatherList = _iact.ListQuery("from MaterialStorageFather where mtrsgf_paymethod = " + pay.pmthd_id);
            itv.OtherexpensesList = _iact.ListQuery("from Otherexpenses where otexps_paymethod = " + pay.pmthd_id);
            itv.PurchaseFixedAssetsList = _iact.ListQuery("from PurchaseFixedAssets where pcsfa_paymethod = " + pay.pmthd_id);
            itv.SingleborrowList = _iact.ListQuery("from Singleborrow where sbrw_paymethod = " + pay.pmthd_id);
            itv.SinglecollectionList = _iact.ListQuery("from Singlecollection where sclct_paymethod = " + pay.pmthd_id);
            itv.Singlepaymentlist = _iact.ListQuery("from Singlepayment where spy_paymethod = " + pay.pmthd_id);
            itv.SinglerepayList = _iact.ListQuery("from Singlerepay where srp_paymethod = " + pay.pmthd_id);
            itv.SingletaxesfeesList = _iact.ListQuery("from Singletaxesfees where stf_paymethod = " + pay.pmthd_id);
            itv.SlipList = _iact.ListQuery("from Slip");
            itv.InitializeAccountList = _iact.ListQuery("from InitializeAccount");
            // AccountTotal is handed the three hashtables only after every list above has been
            // assigned. InitGrid1 and both click handlers read grid1hash, grid2hash and
            // accounthash afterwards, so this call must come before InitGrid1.
            itv.AccountTotal(grid1hash,grid2hash,accounthash);         
            InitGrid1();
            checkstretch.Checked = true;
        }

       

        /// <summary>
        /// Fills grid1 with a title row, a header row, one opening row per opening record, one row
        /// per account and month from grid1hash, and a total row. It then shows the first data
        /// row's details in grid2.
        /// </summary>
        private void InitGrid1()
        {
            SetGridXStyle(grid1);
            grid1.ColumnsCount = 7;
            SourceGrid.Cells.Views.Cell v = new SourceGrid.Cells.Views.Cell();
            v.TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter;

            // Row 0 is the title, spanning all 7 columns, and row 1 holds the headers. Data starts
            // at j = 2, and column 0 shows j - 1, so the first data row is numbered 1.
            grid1.Rows.Insert(0);
            grid1[0, 0] = new SourceGrid.Cells.Cell("银行账户金额汇总");
            grid1[0, 0].ColumnSpan = grid1.ColumnsCount;
            grid1[0, 0].View = v;
            grid1.Columns[0].AutoSizeMode = SourceGrid.AutoSizeMode.EnableAutoSize;
            grid1.Columns[0].Width = 35;

            grid1[1, 0] = CreateHeader(null);
            grid1[1, 1] = CreateHeader("主键");
            grid1[1, 2] = CreateHeader("账户简称");
            grid1[1, 3] = CreateHeader("月份");
            grid1[1, 4] = CreateHeader("借方金额");
            grid1[1, 5] = CreateHeader("贷方金额");
            grid1[1, 6] = CreateHeader("余额");

            // Column 1 carries the account id that the double-click handlers parse, so it is
            // hidden rather than left out.
            grid1[1, 1].Column.Visible = false;
 
            itv.CreateViewCol(grid1, 1, 1);

            // Only debit and credit are totalled, because a sum of balances would mean nothing.
            totlcolumn = itv.GetColumnList(new int[] { 4, 5 });
            int j = 2;
            decimal nowtotal = 0;
            decimal outtotle = 0;

            // Opening rows come first. Each one also stores its InitializeAccount in itathash,
            // which the month rows below, InitGrid2 and InitGrid3 read. So this loop must run
            // before them.
            IList initainv = itv.InitializeAccountList;
            foreach (InitializeAccount ina in initainv)
            {
                //初期
                grid1.RowsCount += 1;
                Account acnt = ina.Account;
                SetGridCellValue(grid1, j, 0, j-1);
                SetGridCellValue(grid1, j, 1, acnt.acnt_id);
                SetGridCellValue(grid1, j, 2, acnt.acnt_num);
                SetGridCellValue(grid1, j, 3, "初期");           
                SetGridCellValue(grid1, j, 4, null);
                SetGridCellValue(grid1, j, 5, null);
                // An opening row has blank debit and credit cells; its balance is the opening
                // money itself.
                SetGridCellValue(grid1, j, 6, itv.GetMoneyFormat(ina.inslza_money));
                itathash.Add(acnt.acnt_id, ina);
                j++;
            }
 
            // Hashtable key order is unspecified, so accounts may appear in any order. Months
            // within one account follow their SortedList key order.
            foreach (int acntid in grid1hash.Keys)
            {   
                Account acnt = accounthash[acntid] as Account;
                // An account with no opening record starts from zero.
                decimal initmoney = 0;
                if (itathash.ContainsKey(acntid))
                {
                    initmoney = ((InitializeAccount)itathash[acntid]).inslza_money;
                }           
                SortedList list = grid1hash[acntid] as SortedList;             
                foreach (string month in list.Keys)      
                {
                    grid1.RowsCount += 1;
                    Decimal[] val = list[month] as Decimal[];
                    SetGridCellValue(grid1, j, 0, j-1);
                    SetGridCellValue(grid1, j, 1, acnt.acnt_id);
                    SetGridCellValue(grid1, j, 2, acnt.acnt_num);
                    SetGridCellValue(grid1, j, 3, month);
                    // A zero amount is shown as an empty cell and is skipped in the column total.
                    // Nonzero debits add to nowtotal and nonzero credits to outtotle.
                    if (val[0] == 0)
                    {
                        SetGridCellValue(grid1, j, 4, null);
                    }
                    else
                    {
                        SetGridCellValue(grid1, j, 4, itv.GetMoneyFormat(val[0]));
                        nowtotal += val[0];
                    }
                    if (val[1] == 0)
                    {
                        SetGridCellValue(grid1, j, 5, null);
                    }
                    else
                    {
                        SetGridCellValue(grid1, j, 5, itv.GetMoneyFormat(val[1]));
                        outtotle += val[1];
                    }                   
                    // Month-end balance = opening balance + accumulated amount. For example,
                    // opening 1000 and val[2] = -300 shows 700.
                    SetGridCellValue(grid1, j, 6, itv.GetMoneyFormat(val[2]+initmoney));
                    j++;
                }
            }
            //合计
            int i = grid1.RowsCount;
            // The total row is appended after the last data row. Its label spans the first four
            // columns, and the credit total spans into the balance column, so no balance total
            // appears.
            grid1.Rows.Insert(i);
            grid1[i, 0] = new SourceGrid.Cells.Cell("合计");
            grid1[i, 0].ColumnSpan = 4;
            grid1[i, 4] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(nowtotal));
            grid1[i, 5] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(outtotle));
            grid1[i, 5].ColumnSpan = 2;
                    
            grid1.AutoSizeCells();   

            // With the title, header and total rows, three rows are fixed, so more than three
            // means at least one data row exists. Row 2 is shown next; it is an opening row
            // whenever any opening record exists.
            if (grid1.RowsCount > 3)
            {
                int id = int.Parse(grid1[2, 1].Value.ToString());   //账户ID
                string month = grid1[2, 3].Value.ToString();       //月份
                InitGrid2(id, month);
            }
        }
       
        /// <summary>
        /// Fills grid2 for one account and month. When month is "初期" it shows a single opening row;
        /// otherwise it shows one row per day from grid2hash with debit, credit and balance. A
        /// total row follows, and the first row's day is then opened in grid3.
        /// </summary>
        private void InitGrid2(int actid,string month)
        {
            SetGridXStyle(grid2);
            Account acnt = accounthash[actid] as Account;
            grid2.ColumnsCount = 7;
            SourceGrid.Cells.Views.Cell v = new SourceGrid.Cells.Views.Cell();
            v.TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter;
            grid2.Rows.Insert(0);
            // The title holds the account number and the month, or "初期" for the opening case.
            grid2[0, 0] = new SourceGrid.Cells.Cell("账户"+acnt.acnt_num+" "+month+"月明细");
            grid2[0, 0].ColumnSpan = grid2.ColumnsCount;
            grid2[0, 0].View = v;
            grid2.Columns[0].AutoSizeMode = SourceGrid.AutoSizeMode.EnableAutoSize;
            grid2.Columns[0].Width = 35;

            grid2[1, 0] = CreateHeader(null);
            grid2[1, 1] = CreateHeader("主键");
            grid2[1, 2] = CreateHeader("账户简称");
            grid2[1, 3] = CreateHeader("日期");
            grid2[1, 4] = CreateHeader("借方金额");
            grid2[1, 5] = CreateHeader("贷方金额");
            grid2[1, 6] = CreateHeader("余额");

            grid2[1, 1].Column.Visible = false;

            int j = 2;
            decimal nowtotal = 0;
            decimal outtotle = 0;
            // The opening branch reads itathash without a ContainsKey check. It therefore needs
            // the account to have an opening record, which is the case when the month came from
            // one of grid1's opening rows.
            if (month == "初期")
            {      
                //初期
                grid2.RowsCount += 1;             
                SetGridCellValue(grid2, j, 0, j - 1);
                SetGridCellValue(grid2, j, 1, acnt.acnt_id);
                SetGridCellValue(grid2, j, 2, acnt.acnt_num);
                SetGridCellValue(grid2, j, 3, "初期");
                SetGridCellValue(grid2, j, 4, null);
                SetGridCellValue(grid2, j, 5, null);
                decimal initmoney = ((InitializeAccount)itathash[actid]).inslza_money;               
                SetGridCellValue(grid2, j, 6, itv.GetMoneyFormat(initmoney));
            }
            else
            {
                // An account with no opening record starts from zero here, as in InitGrid1.
                decimal initmonew = 0;
                if (itathash.ContainsKey(actid))
                {
                    initmonew = ((InitializeAccount)itathash[actid]).inslza_money ;
                }          
                // grid2hash gives the month's SortedList of days, and the days are listed in key
                // order.
                SortedList list = grid2hash[actid] as SortedList;
                SortedList gridlist = list[month] as SortedList;
                foreach (string dateval in gridlist.Keys)
                {
                    Decimal[] val = gridlist[dateval] as Decimal[];
                    grid2.RowsCount += 1;
                    SetGridCellValue(grid2, j, 0, j - 1);
                    SetGridCellValue(grid2, j, 1, acnt.acnt_id);
                    SetGridCellValue(grid2, j, 2, acnt.acnt_num);
                    SetGridCellValue(grid2, j, 3, dateval);
                    if (val[0] == 0)
                    {
                        // As in grid1, a zero amount shows as an empty cell and stays out of the
                        // totals.
                        SetGridCellValue(grid2, j, 4, null);
                    }
                    else
                    {
                        SetGridCellValue(grid2, j, 4, itv.GetMoneyFormat(val[0]));
                        nowtotal += val[0];
                    }
                    if (val[1] == 0)
                    {
                        SetGridCellValue(grid2, j, 5, null);
                    }
                    else
                    {
                        SetGridCellValue(grid2, j, 5, itv.GetMoneyFormat(val[1]));
                        outtotle += val[1];
                    }                   
                    // Day-end balance = opening balance + accumulated amount through that day.
                    // This matches how grid1 computes month-end balances.
                    SetGridCellValue(grid2, j, 6, itv.GetMoneyFormat(val[2] + initmonew));             
                    j++;
                }
            }
            //合计
            int i = grid2.RowsCount;
            // The total row uses the same spans as grid1's: label over four columns, credit total
            // over the balance column.
            grid2.Rows.Insert(i);
            grid2[i, 0] = new SourceGrid.Cells.Cell("合计");
            grid2[i, 0].ColumnSpan = 4;
            grid2[i, 4] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(nowtotal));
            grid2[i, 5] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(outtotle));
            grid2[i, 5].ColumnSpan = 2;

            grid2.AutoSizeCells();

            // Auto-selects row 2 and repeats the start-balance rule of gd2celldbclick_grid1clck,
            // so grid3 is filled without a click. Any change to that rule has to be made in both
            // places.
            if (grid2.RowsCount > 2)
            {
                // Column 1 of every grid2 data row holds acnt.acnt_id, so id and actid name the
                // same account.
                int id = int.Parse(grid2[2, 1].Value.ToString());
                string dateval = grid2[2, 3].Value.ToString();
                decimal levmoney = 0;
                if (dateval != "初期")
                {
                    decimal initmoney = 0;
                    if (itathash.ContainsKey(actid))
                    {
                        initmoney = ((InitializeAccount)itathash[actid]).inslza_money;
                    }
                    levmoney = initmoney;             //开始余额                    
                    SortedList grid2ar = grid2hash[actid] as SortedList;
                    SortedList gridlist = grid2ar[month] as SortedList;
                    // Row 2 holds the month's first day key, so the lookup falls through to the
                    // previous month's grid1hash entry. For the account's first month it finds
                    // none, and only the opening balance is used.
                    int k = gridlist.IndexOfKey(dateval);
                    if (k == 0)
                    {
                        SortedList grid1ar = grid1hash[actid] as SortedList;
                        int m = grid1ar.IndexOfKey(month);
                        if (m != 0)
                        {
                            Decimal[] val = grid1ar.GetByIndex(m -1) as Decimal[];
                            levmoney += val[2];     //(开始余额初期资金+累计发生额)                  
                        }
                    }
                    else
                    {
                        Decimal[] val = gridlist.GetByIndex(k - 1) as Decimal[];
                        levmoney += val[2];     //(开始余额初期资金+累计发生额)                  
                    }
                }
                InitGrid3(id, dateval, levmoney);         
            }
        }

        /// <summary>
        /// Fills grid3 with every document of one account on one day. Each row has a debit or a
        /// credit, a running balance that starts from levmoney, and a hidden type text. typehash is
        /// rebuilt so it maps the ids of the documents shown to the documents themselves.
        /// </summary>
        private void InitGrid3(int actid, string dateval, decimal levmoney)
        {
            // Cleared first so it holds only the documents of the day now displayed.
            typehash.Clear();
            SetGridXStyle(grid3);
            Account acnt = accounthash[actid] as Account;
            grid3.ColumnsCount = 10;
            SourceGrid.Cells.Views.Cell v = new SourceGrid.Cells.Views.Cell();
            v.TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter;
            grid3.Rows.Insert(0);
            grid3[0, 0] = new SourceGrid.Cells.Cell("账户" + acnt.acnt_num + " " + dateval + "日明细");
            grid3[0, 0].ColumnSpan = grid3.ColumnsCount;
            grid3[0, 0].View = v;
            grid3.Columns[0].AutoSizeMode = SourceGrid.AutoSizeMode.EnableAutoSize;
            grid3.Columns[0].Width = 35;

            grid3[1, 0] = CreateHeader(null);
            grid3[1, 1] = CreateHeader("主键");
            grid3[1, 2] = CreateHeader("账户简称");
            grid3[1, 3] = CreateHeader("日期");
            grid3[1, 4] = CreateHeader("摘要");
            grid3[1, 5] = CreateHeader("单据编号");
            grid3[1, 6] = CreateHeader("借方金额");
            grid3[1, 7] = CreateHeader("贷方金额");
            grid3[1, 8] = CreateHeader("余额");
            // Unlike grids 1 and 2, column 1 here holds each document's own id rather than the
            // account id. Column 9 holds the document's ToString text, and both columns are
            // hidden.
            grid3[1, 9] = CreateHeader("type");

            grid3[1, 1].Column.Visible = false;
            grid3[1, 9].Column.Visible = false;

            int j = 2;
            decimal nowtotal = 0;
            decimal outtotle = 0;
            // On the opening path, a single row shows the opening record, and the passed-in
            // levmoney is ignored.
            if (dateval == "初期")
            {
                //初期
                InitializeAccount ina = (InitializeAccount)itathash[actid];
                itv.AddTypeHash(ina.inslza_id,ina,typehash);
                grid3.RowsCount += 1;
                SetGridCellValue(grid3, j, 0, j-1);
                SetGridCellValue(grid3, j, 1, ina.inslza_id);
                SetGridCellValue(grid3, j, 2, acnt.acnt_num);
                SetGridCellValue(grid3, j, 3, dateval);
                SetGridCellValue(grid3, j, 4, "初期余额");
                SetGridCellValue(grid3, j, 5, null);
                SetGridCellValue(grid3, j, 6, null);
                SetGridCellValue(grid3, j, 7, null);
                SetGridCellValue(grid3, j, 8, itv.GetMoneyFormat(ina.inslza_money));
                SetGridCellValue(grid3, j, 9, ina.ToString());
            }else{

                // 1 支付给分包商分包费用
                IList list = itv.ExtenDocumentList;
                // Each document list is scanned in full and filtered by account id and an exact
                // match on the date string. The same pattern repeats for every category below.
                foreach(ExtenDocument etdoc in list){
                    Account ac1 = etdoc.Account;
                    string date1 = etdoc.etdoc_date;
                    if (ac1.acnt_id == actid && date1 == dateval)
                    {
                        itv.AddTypeHash(etdoc.etdoc_id, etdoc, typehash);
                        grid3.RowsCount += 1;
                        SetGridCellValue(grid3, j, 0, j - 1);
                        SetGridCellValue(grid3, j, 1, etdoc.etdoc_id);
                        SetGridCellValue(grid3, j, 2, ac1.acnt_num);
                        SetGridCellValue(grid3, j, 3, dateval);
                        SetGridCellValue(grid3, j, 4, "支付给分包商" + etdoc.ExtenMaster.etmst_name + "分包费用");
                        SetGridCellValue(grid3, j, 5, etdoc.etdoc_num);
                        SetGridCellValue(grid3, j, 6, null);
                        SetGridCellValue(grid3, j, 7, itv.GetMoneyFormat(etdoc.etdoc_alreadypay));
                        outtotle += etdoc.etdoc_alreadypay;
                        // Outflows go in the credit column and are subtracted from the running
                        // balance. Inflows go in the debit column and are added. The running
                        // balance therefore follows the fixed category order of these loops, not
                        // the order of the documents in time.
                        levmoney = 0 - etdoc.etdoc_alreadypay + levmoney;
                        SetGridCellValue(grid3, j, 8, itv.GetMoneyFormat(levmoney));
                        SetGridCellValue(grid3, j, 9, etdoc.ToString());
                        j++;
                    }
                }

                // 2  固定资产
                list = itv.PurchaseFixedAssetsList;
                foreach (PurchaseFixedAssets pcsfa in list)
                {
                    Account ac1 = pcsfa.Account;
                    string date1 = pcsfa.pcsfa_date;
                    if (ac1.acnt_id == actid && date1 == dateval)
                    {
                        // For fixed-asset purchases, the amount already paid, pcsfa_paied, is the
                        // credit amount.
                        itv.AddTypeHash(pcsfa.pcsfa_id, pcsfa, typehash);
                        grid3.RowsCount += 1;
                        SetGridCellValue(grid3, j, 0, j - 1);
                        SetGridCellValue(grid3, j, 1, pcsfa.pcsfa_id);
                        SetGridCellValue(grid3, j, 2, ac1.acnt_num);
                        SetGridCellValue(grid3, j, 3, dateval);
                        SetGridCellValue(grid3, j, 4, "从供应商" + pcsfa.Supplier.splr_name + "购置固定资产");
                        SetGridCellValue(grid3, j, 5, pcsfa.pcsfa_num);
                        SetGridCellValue(grid3, j, 6, null);
                        SetGridCellValue(grid3, j, 7, itv.GetMoneyFormat(pcsfa.pcsfa_paied));
                        outtotle += pcsfa.pcsfa_paied;
                        levmoney = 0 - pcsfa.pcsfa_paied + levmoney;
                        SetGridCellValue(grid3, j, 8, itv.GetMoneyFormat(levmoney));
                        SetGridCellValue(grid3, j, 9, pcsfa.ToString());
                        j++;
                    }
                }

                // 3  租赁机械
                list = itv.BrowMachineFatherList;
                foreach (BrowMachineFather bwmcnf in list)
                {
                    Account ac1 = bwmcnf.Account;
                    string date1 = bwmcnf.bwmcnf_date;
                    if (ac1.acnt_id == actid && date1 == dateval)
                    {
                        // Machine rentals are outflows of the paid amount, bwmcnf_paied.
                        itv.AddTypeHash(bwmcnf.bwmcnf_id, bwmcnf, typehash);
                        grid3.RowsCount += 1;
                        SetGridCellValue(grid3, j, 0, j - 1);
                        SetGridCellValue(grid3, j, 1, bwmcnf.bwmcnf_id);
                        SetGridCellValue(grid3, j, 2, ac1.acnt_num);
                        SetGridCellValue(grid3, j, 3, dateval);
                        SetGridCellValue(grid3, j, 4, "从供应商" + bwmcnf.Supplier.splr_name + "租赁机械设备");
                        SetGridCellValue(grid3, j, 5, bwmcnf.bwmcnf_num);
                        SetGridCellValue(grid3, j, 6, null);
                        SetGridCellValue(grid3, j, 7, itv.GetMoneyFormat(bwmcnf.bwmcnf_paied));
                        outtotle += bwmcnf.bwmcnf_paied;
                        levmoney = 0 - bwmcnf.bwmcnf_paied + levmoney;
                        SetGridCellValue(grid3, j, 8, itv.GetMoneyFormat(levmoney));
                        SetGridCellValue(grid3, j, 9, bwmcnf.ToString());
                        j++;
                    }
                }

                // 4  购买材料
                list = itv.MaterialStorageFatherList;
                foreach (MaterialStorageFather mtrsgf in list)
                {
                    Account ac1 = mtrsgf.Account;
                    string date1 = mtrsgf.mtrsgf_date;
                    if (ac1.acnt_id == actid && date1 == dateval)
                    {
                        // Material purchases are outflows of the paid amount, mtrsgf_paied.
                        itv.AddTypeHash(mtrsgf.mtrsgf_id, mtrsgf, typehash);
                        grid3.RowsCount += 1;
                        SetGridCellValue(grid3, j, 0, j - 1);
                        SetGridCellValue(grid3, j, 1, mtrsgf.mtrsgf_id);
                        SetGridCellValue(grid3, j, 2, ac1.acnt_num);
                        SetGridCellValue(grid3, j, 3, dateval);
                        SetGridCellValue(grid3, j, 4, "从供应商" + mtrsgf.Supplier.splr_name + "够买材料");
                        SetGridCellValue(grid3, j, 5, mtrsgf.mtrsgf_num);
                        SetGridCellValue(grid3, j, 6, null);
                        SetGridCellValue(grid3, j, 7, itv.GetMoneyFormat(mtrsgf.mtrsgf_paied));
                        outtotle += mtrsgf.mtrsgf_paied;
                        levmoney = 0 - mtrsgf.mtrsgf_paied + levmoney;
                        SetGridCellValue(grid3, j, 8, itv.GetMoneyFormat(levmoney));
                        SetGridCellValue(grid3, j, 9, mtrsgf.ToString());
                        j++;
                    }
                }

                // 5  退购材料
                list = itv.MaterialReturnFatherList;
                foreach (MaterialReturnFather mtrrtf in list)
                {
                    Account ac1 = mtrrtf.Account;
                    string date1 = mtrrtf.mtrrtf_date;
                    if (ac1.acnt_id == actid && date1 == dateval)
                    {
                        // Material returns are the only supplier category counted as money coming
                        // in: debit column, added to the balance. Example: a balance of 1200 and a
                        // return of 100 give 1300.
                        itv.AddTypeHash(mtrrtf.mtrrtf_id, mtrrtf, typehash);
                        grid3.RowsCount += 1;
                        SetGridCellValue(grid3, j, 0, j - 1);
                        SetGridCellValue(grid3, j, 1, mtrrtf.mtrrtf_id);
                        SetGridCellValue(grid3, j, 2, ac1.acnt_num);
                        SetGridCellValue(grid3, j, 3, dateval);
                        SetGridCellValue(grid3, j, 4, "退给供应商" + mtrrtf.Supplier.splr_name + "材料");
                        SetGridCellValue(grid3, j, 5, mtrrtf.mtrrtf_num);
                        SetGridCellValue(grid3, j, 6, itv.GetMoneyFormat(mtrrtf.mtrrtf_paied));
                        nowtotal += mtrrtf.mtrrtf_paied;
                        SetGridCellValue(grid3, j, 7, null);
                        levmoney = mtrrtf.mtrrtf_paied + levmoney;
                        SetGridCellValue(grid3, j, 8, itv.GetMoneyFormat(levmoney));
                        SetGridCellValue(grid3, j, 9, mtrrtf.ToString());
                        j++;
                    }
                }

                // 6  支付款
                list = itv.Singlepaymentlist;
                foreach (Singlepayment spy in list)
                {
                    Account ac1 = spy.Account;
                    string date1 = spy.spy_date;
                    if (ac1.acnt_id == actid && date1 == dateval)
                    {
                        // The payment summary is built from the payment type and payee name; the
                        // document number column shows spy_fknum.
                        itv.AddTypeHash(spy.spy_id, spy, typehash);
                        grid3.RowsCount += 1;
                        SetGridCellValue(grid3, j, 0, j - 1);
                        SetGridCellValue(grid3, j, 1, spy.spy_id);
                        SetGridCellValue(grid3, j, 2, ac1.acnt_num);
                        SetGridCellValue(grid3, j, 3, dateval);
                        SetGridCellValue(grid3, j, 4, "支付" + spy.spy_fktype + spy.spy_fkname+"款项");
                        SetGridCellValue(grid3, j, 5, spy.spy_fknum);
                        SetGridCellValue(grid3, j, 6, null);
                        SetGridCellValue(grid3, j, 7, itv.GetMoneyFormat(spy.spy_money));
                        outtotle += spy.spy_money;
                        levmoney = 0 - spy.spy_money + levmoney;
                        SetGridCellValue(grid3, j, 8, itv.GetMoneyFormat(levmoney));
                        SetGridCellValue(grid3, j, 9, spy.ToString());
                        j++;
                    }
                }

                // 7  收款
                list = itv.SinglecollectionList;
                foreach (Singlecollection sclct in list)
                {
                    Account ac1 = sclct.Account;
                    string date1 = sclct.sclct_date;
                    if (ac1.acnt_id == actid && date1 == dateval)
                    {
                        // Collections are inflows: debit column, added to the balance, and summed
                        // into nowtotal.
                        itv.AddTypeHash(sclct.sclct_id, sclct, typehash);
                        grid3.RowsCount += 1;
                        SetGridCellValue(grid3, j, 0, j - 1);
                        SetGridCellValue(grid3, j, 1, sclct.sclct_id);
                        SetGridCellValue(grid3, j, 2, ac1.acnt_num);
                        SetGridCellValue(grid3, j, 3, dateval);
                        SetGridCellValue(grid3, j, 4, "收"+sclct.Collectiontype.clcttp_name+"款项");
                        SetGridCellValue(grid3, j, 5, sclct.sclct_num);
                        SetGridCellValue(grid3, j, 6, itv.GetMoneyFormat(sclct.sclct_money));
                        nowtotal += sclct.sclct_money;
                        SetGridCellValue(grid3, j, 7, null);
                        levmoney = sclct.sclct_money + levmoney;
                        SetGridCellValue(grid3, j, 8, itv.GetMoneyFormat(levmoney));
                        SetGridCellValue(grid3, j, 9, sclct.ToString());
                        j++;
                    }
                }

                // 8  其他费用
                list = itv.OtherexpensesList;
                foreach (Otherexpenses otx in list)
                {
                    Account ac1 = otx.Account;
                    string date1 = otx.otexps_date;
                    if (ac1.acnt_id == actid && date1 == dateval)
                    {
                        // Other expenses are outflows. The summary combines the supplier name and
                        // the expense type name.
                        itv.AddTypeHash(otx.otexps_id, otx, typehash);
                        grid3.RowsCount += 1;
                        SetGridCellValue(grid3, j, 0, j - 1);
                        SetGridCellValue(grid3, j, 1, otx.otexps_id);
                        SetGridCellValue(grid3, j, 2, ac1.acnt_num);
                        SetGridCellValue(grid3, j, 3, dateval);
                        SetGridCellValue(grid3, j, 4, "支付供应商"+otx.Supplier.splr_name+otx.Otexpstype.otexpstp_name+"款项");
                        SetGridCellValue(grid3, j, 5, otx.otexps_num);
                        SetGridCellValue(grid3, j, 6, null);
                        SetGridCellValue(grid3, j, 7, itv.GetMoneyFormat(otx.otexps_paied));
                        outtotle += otx.otexps_paied;
                        levmoney = 0 - otx.otexps_paied + levmoney;
                        SetGridCellValue(grid3, j, 8, itv.GetMoneyFormat(levmoney));
                        SetGridCellValue(grid3, j, 9, otx.ToString());
                        j++;
                    }
                }
                // 9  税费
                list = itv.SingletaxesfeesList;
                foreach (Singletaxesfees stf in list)
                {
                    Account ac1 = stf.Account;
                    string date1 = stf.stf_date;
                    if (ac1.acnt_id == actid && date1 == dateval)
                    {
                        // Taxes and fees are outflows of stf_money.
                        itv.AddTypeHash(stf.stf_id, stf, typehash);
                        grid3.RowsCount += 1;
                        SetGridCellValue(grid3, j, 0, j - 1);
                        SetGridCellValue(grid3, j, 1, stf.stf_id);
                        SetGridCellValue(grid3, j, 2, ac1.acnt_num);
                        SetGridCellValue(grid3, j, 3, dateval);
                        SetGridCellValue(grid3, j, 4, "支付税费款项");
                        SetGridCellValue(grid3, j, 5, stf.stf_num);
                        SetGridCellValue(grid3, j, 6, null);
                        SetGridCellValue(grid3, j, 7, itv.GetMoneyFormat(stf.stf_money));
                        outtotle += stf.stf_money;
                        levmoney = 0 - stf.stf_money + levmoney;
                        SetGridCellValue(grid3, j, 8, itv.GetMoneyFormat(levmoney));
                        SetGridCellValue(grid3, j, 9, stf.ToString());
                        j++;
                    }
                }

                // 10 借款
                list = itv.SingleborrowList;
                foreach (Singleborrow sbrw in list)
                {
                    Account ac1 = sbrw.Account;
                    string date1 = sbrw.sbrw_date;
                    if (ac1.acnt_id == actid && date1 == dateval)
                    {
                        itv.AddTypeHash(sbrw.sbrw_id, sbrw, typehash);
                        grid3.RowsCount += 1;
                        SetGridCellValue(grid3, j, 0, j - 1);
                        SetGridCellValue(grid3, j, 1, sbrw.sbrw_id);
                        SetGridCellValue(grid3, j, 2, ac1.acnt_num);
                        SetGridCellValue(grid3, j, 3, dateval);                      
                        SetGridCellValue(grid3, j, 5, sbrw.sbrw_num);
                        // The direction depends on sbrw_brwtype. Exactly "借入" is money borrowed
                        // in: debit, added. Any other value is treated as lending out: credit,
                        // subtracted. Example: a balance of 500 with 300 borrowed in gives 800,
                        // and with 300 lent out gives 200.
                        if (sbrw.sbrw_brwtype == "借入")
                        {
                            SetGridCellValue(grid3, j, 4, "从" + sbrw.sbrw_brwmen + "处借款");
                            SetGridCellValue(grid3, j, 6, itv.GetMoneyFormat(sbrw.sbrw_money));
                            nowtotal += sbrw.sbrw_money;
                            SetGridCellValue(grid3, j, 7, null);
                            levmoney = sbrw.sbrw_money + levmoney;
                        }
                        else
                        {
                            SetGridCellValue(grid3, j, 4, "借款给" + sbrw.sbrw_brwmen);
                            SetGridCellValue(grid3, j, 6, null);
                            SetGridCellValue(grid3, j, 7, itv.GetMoneyFormat(sbrw.sbrw_money));
                            outtotle += sbrw.sbrw_money;
                            levmoney = 0 - sbrw.sbrw_money + levmoney;
                        }
                        SetGridCellValue(grid3, j, 8, itv.GetMoneyFormat(levmoney));
                        SetGridCellValue(grid3, j, 9, sbrw.ToString());
                        j++;
                    }
                }

                // 11 还款
                list = itv.SinglerepayList;
                foreach (Singlerepay srp in list)
                {
                    Account ac1 = srp.Account;
                    string date1 = srp.srp_date;
                    if (ac1.acnt_id == actid && date1 == dateval)
                    {
                        itv.AddTypeHash(srp.srp_id, srp, typehash);
                        grid3.RowsCount += 1;
                        SetGridCellValue(grid3, j, 0, j - 1);
                        SetGridCellValue(grid3, j, 1, srp.srp_id);
                        SetGridCellValue(grid3, j, 2, ac1.acnt_num);
                        SetGridCellValue(grid3, j, 3, dateval);
                        SetGridCellValue(grid3, j, 5, srp.srp_num);
                        // The direction depends on srp_rptype. Exactly "收款" is money received
                        // back: debit, added. Any other value is a repayment paid out: credit,
                        // subtracted.
                        if (srp.srp_rptype == "收款")
                        {
                            SetGridCellValue(grid3, j, 4, "从" + srp.srp_rpmen + "处收款");
                            SetGridCellValue(grid3, j, 6, itv.GetMoneyFormat(srp.srp_money));
                            nowtotal += srp.srp_money;
                            SetGridCellValue(grid3, j, 7, null);
                            levmoney = srp.srp_money + levmoney;
                        }
                        else
                        {
                            SetGridCellValue(grid3, j, 4, "还款给" + srp.srp_rpmen);
                            SetGridCellValue(grid3, j, 6, null);
                            SetGridCellValue(grid3, j, 7, itv.GetMoneyFormat(srp.srp_money));
                            outtotle += srp.srp_money;
                            levmoney = 0 - srp.srp_money + levmoney;
                        }
                        SetGridCellValue(grid3, j, 8, itv.GetMoneyFormat(levmoney));
                        SetGridCellValue(grid3, j, 9, srp.ToString());
                        j++;
                    }
                }

                // 12 提取现金
                list = itv.SlipList;
                foreach (Slip slp in list)
                {
                    Account ac1 = slp.Account;
                    string date1 = slp.slp_date;
                    if (ac1.acnt_id == actid && date1 == dateval)
                    {
                        // A cash withdrawal is an outflow of the slip's spl_money field.
                        itv.AddTypeHash(slp.slp_id, slp, typehash);
                        grid3.RowsCount += 1;
                        SetGridCellValue(grid3, j, 0, j - 1);
                        SetGridCellValue(grid3, j, 1, slp.slp_id);
                        SetGridCellValue(grid3, j, 2, ac1.acnt_num);
                        SetGridCellValue(grid3, j, 3, dateval);
                        SetGridCellValue(grid3, j, 4, "提取现金");                       
                        SetGridCellValue(grid3, j, 5, slp.slp_num);
                        SetGridCellValue(grid3, j, 6, null);
                        SetGridCellValue(grid3, j, 7, itv.GetMoneyFormat(slp.spl_money));
                        outtotle += slp.spl_money;
                        levmoney = 0 - slp.spl_money + levmoney;
                        SetGridCellValue(grid3, j, 8, itv.GetMoneyFormat(levmoney));
                        SetGridCellValue(grid3, j, 9, slp.ToString());
                        j++;
                    }
                }

                // 13 存款
                list = itv.DepositslipsList;
                foreach (Depositslips dtsp in list)
                {
                    Account ac1 = dtsp.Account;
                    string date1 = dtsp.dtsp_date;
                    if (ac1.acnt_id == actid && date1 == dateval)
                    {
                        // A cash deposit is an inflow of dtsp_money, added to the balance.
                        itv.AddTypeHash(dtsp.dtsp_id, dtsp, typehash);
                        grid3.RowsCount += 1;
                        SetGridCellValue(grid3, j, 0, j - 1);
                        SetGridCellValue(grid3, j, 1, dtsp.dtsp_id);
                        SetGridCellValue(grid3, j, 2, ac1.acnt_num);
                        SetGridCellValue(grid3, j, 3, dateval);
                        SetGridCellValue(grid3, j, 4, "存入现金");
                        SetGridCellValue(grid3, j, 5, dtsp.dtsp_num);
                        SetGridCellValue(grid3, j, 6, itv.GetMoneyFormat(dtsp.dtsp_money));
                        nowtotal += dtsp.dtsp_money;
                        SetGridCellValue(grid3, j, 7, null);
                        levmoney = dtsp.dtsp_money + levmoney;
                        SetGridCellValue(grid3, j, 8, itv.GetMoneyFormat(levmoney));
                        SetGridCellValue(grid3, j, 9, dtsp.ToString());
                        j++;
                    }
                }
            }
        
            //合计
            int i = grid3.RowsCount;
            // Total row: the label spans six columns, up to the debit column, and the credit total
            // spans the last three columns, covering the balance and the hidden type column.
            grid3.Rows.Insert(i);
            grid3[i, 0] = new SourceGrid.Cells.Cell("合计");
            grid3[i, 0].ColumnSpan = 6;
            grid3[i, 6] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(nowtotal));
            grid3[i, 7] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(outtotle));
            grid3[i, 7].ColumnSpan = 3;

            // Sizing happens after every row is written, so column widths fit all the content, the
            // total row included.
            grid3.AutoSizeCells();      
        }
    }
}
