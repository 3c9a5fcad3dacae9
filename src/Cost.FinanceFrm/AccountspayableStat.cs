/*
 * Builds an accounts-payable report in two grids. grid1 lists each subcontractor and supplier that
 * getMasterMoney or getSupMoney returns figures for, with amount, paid and unpaid columns. grid2
 * lists the individual documents behind the grid1 row the user double-clicks. Frm_Load fetches the
 * payment, subcontractor, supplier and initial-payable lists through _iact, hands the payment and
 * initial-payable lists to the shared ItemView, then calls InitGrid1. InitGrid1 fills grid1,
 * stores each listed party in hashmaster or hashsup by id, and opens the first row's details.
 * InitGrid2 looks the party up by the id and category read back from grid1, so grid1 and the two
 * tables must be filled together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cost.Model;
using Cost.BLL;
using System.Reflection;
using Cost.Model.Fctn;
using Cost.Model.ExtenFctn;
using Cost.Model.FixAssetsFctn;
using Cost.Model.MachineFctn;
using Cost.Model.MaterialFctn;
using Cost.Model.FinanceFctn;

namespace Cost.FinanceFrm
{
    public partial class AccountspayableStat :Cost.BLL.frm.FrmGridTwo 
    {
        /// <summary>
        /// Grid1 column indexes for amount, paid and unpaid (5, 6 and 7), set in InitGrid1 and
        /// passed to itv.TotelColumn by addTotleRowEvent. It is null until InitGrid1 has run.
        /// </summary>
        int[] totlcolumn;
        /// <summary>
        /// Shared helper holding the payment and initial-payable lists loaded in Frm_Load. Its
        /// amount methods feed grid1, and its lists are read again by every InitGrid2 call.
        /// </summary>
        ItemView itv = new ItemView();
        /// <summary>
        /// 供应商Hash
        /// </summary>
        Hashtable hashsup = new Hashtable();
        /// <summary>
        /// 分包商Hash
        /// </summary>
        Hashtable hashmaster = new Hashtable();
        public AccountspayableStat()
        {
        }
        /// <summary>
        /// Recomputes totals over the amount, paid and unpaid columns of grid1. getFssV hands this
        /// handler to the search view it creates.
        /// </summary>
        protected override void addTotleRowEvent(object sender, EventArgs e)
        {
            itv.TotelColumn(grid1, totlcolumn);
        }
        /// <summary>
        /// Creates a new search view over grid1 on each call. It is built from itv.ViewHash, with
        /// addTotleRowEvent as its callback, plus the base form's cdslist and two labels.
        /// </summary>
        protected override FrmSingleSearchView getFssV()
        {

            FrmSingleSearchView fsic = new FrmSingleSearchView(itv.ViewHash, grid1, new EventHandler(addTotleRowEvent), cdslist, searchtextlab, orginlab);
            return fsic;
        }

        /// <summary>
        /// Double-click handler on grid1. It reads the clicked row's hidden id (column 1) and
        /// category (column 2), then rebuilds grid2 for that party.
        /// </summary>
        protected override void gd1celldbclick_grid1clck(object sender, EventArgs e)
        {
            SourceGrid.CellContext grt = (SourceGrid.CellContext)sender;
            // Only the start row of the clicked range is used. The handler expects a party row,
            // since the title, header and totals rows hold no party id or category from InitGrid1.
            int row = grt.CellRange.Start.Row;

            object idobj = grid1[row, 1].Value;
            // InitGrid2 takes the supplier branch only when this text equals 供应商 exactly; any
            // other value is looked up as a subcontractor.
            string objtype = grid1[row, 2].Value.ToString();
            InitGrid2(idobj, objtype);
        }
        /// <summary>
        /// Loads all lists and builds grid1. The two tables are cleared first because InitGrid1
        /// adds to them with Hashtable.Add, which throws on a key already present.
        /// </summary>
        protected override void Frm_Load(object sender, EventArgs e)
        {
            hashmaster.Clear();
            hashsup.Clear();
            //单次付款
            IList singlepayment = _iact.List(Assembly.Load("Cost.Model.FinanceFctn").GetType("Cost.Model.FinanceFctn.Singlepayment"));
            // Must be set before InitGrid1 runs. getSupMoney and getMasterMoney iterate this list,
            // and a null list makes their foreach throw.
            itv.Singlepaymentlist = singlepayment;
            // Set after the payment list is fetched and before the other three lists, so only the
            // three later List calls are made with it set.
            _iact.UserOldSession = true;
            // Types are resolved by assembly and full name at run time. Assembly.Load throws if
            // the assembly cannot be found, and a wrong type name makes GetType return null.
            IList master = _iact.List(Assembly.Load("Cost.Model.ExtenFctn").GetType("Cost.Model.ExtenFctn.ExtenMaster"));
            IList suplist = _iact.List(Assembly.Load("Cost.Model.Fctn").GetType("Cost.Model.Fctn.Supplier"));
            // Needed before InitGrid1, because InitGrid1 ends by calling InitGrid2, and InitGrid2
            // reads this list for its initial-payable rows.
            itv.InitializePaySingleList = _iact.List(Assembly.Load("Cost.Model.Fctn").GetType("Cost.Model.Fctn.InitializePaySingle"));
            InitGrid1(suplist,master);
            checkstretch.Checked = true;
        }

        /// <summary>
        /// Lays out grid1 as a title row (0), a header row (1), one row per party from index 2, and
        /// a totals row at the end. Subcontractors come before suppliers. sum, sum1 and sum2 add up
        /// the amount, paid and unpaid figures across both groups.
        /// </summary>
        private void InitGrid1(IList suplist,IList masterlist)
        {
            base.SetGridXStyle(grid1);

            // Eight columns: row number, hidden id, category, code, name, amount, paid, unpaid.
            grid1.ColumnsCount = 8;

            SourceGrid.Cells.Views.Cell blv = new SourceGrid.Cells.Views.Cell();
            blv.TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter;
            grid1.Rows.Insert(0);
            grid1[0, 0] = new SourceGrid.Cells.Cell("应付账款统计");
            grid1[0, 0].ColumnSpan = grid1.ColumnsCount;
            grid1[0, 0].View = blv;
            grid1.Columns[0].AutoSizeMode = SourceGrid.AutoSizeMode.EnableAutoSize;
            grid1.Columns[0].Width = 35;
            grid1[1, 0] = base.CreateHeader(null);

            grid1[1, 1] = base.CreateHeader("主键");
            grid1[1, 2] = base.CreateHeader("类别");
            grid1[1, 3] = base.CreateHeader("单位编号");
            grid1[1, 4] = base.CreateHeader("单位名称");
            grid1[1, 5] = base.CreateHeader("金额");
            grid1[1, 6] = base.CreateHeader("已付金额");
            grid1[1, 7] = base.CreateHeader("未付金额");

            // The id column stays hidden, but the double-click handler reads it back, and so does
            // the InitGrid2 call at the end of this method.
            grid1[1, 1].Column.Visible = false;


            itv.CreateViewCol(grid1, 1, 1);
            // Amount, paid and unpaid are columns 5, 6 and 7 here and in grid2.
            totlcolumn = itv.GetColumnList(5, 6, 7);


            decimal sum = new decimal(0);
            decimal sum1 = new decimal(0);
            decimal sum2 = new decimal(0);
            // Data starts at row 2, below the title and header. index - 1 is the 1-based running
            // number shown in column 0, for example 1 for the first party.
            int index = 2;
            //ExtenMaster循环
            foreach (ExtenMaster emst in masterlist)
            {
                // A null result means the subcontractor has nothing to report, and it gets no row
                // and no table entry.
                decimal[] moneyarr = itv.getMasterMoney(emst);//[0]：总计，[1]：已付款（合同付款＊已计量），[2]：未付款
                if (moneyarr != null)
                {
                    // Grows the grid by one row, so the row at index exists before its cells are
                    // set.
                    grid1.RowsCount++;
                    base.SetGridCellValue(grid1, index, 0, index - 1);
                    base.SetGridCellValue(grid1, index, 1, emst.etmst_id);
                    // Keyed by etmst_id so InitGrid2 can fetch the object from the id in column 1.
                    // A repeated id makes Add throw.
                    hashmaster.Add(emst.etmst_id,emst);
                    //类别
                    base.SetGridCellValue(grid1, index, 2, "分包商");
                    //编号
                    base.SetGridCellValue(grid1, index, 3, emst.etmst_num);
                    //名称
                    base.SetGridCellValue(grid1, index, 4, emst.etmst_name);
                    //金额
                    base.SetGridCellValue(grid1, index, 5, itv.GetMoneyFormat(moneyarr[0]));
                    // The raw decimal is added to the total, not the formatted text shown in the
                    // cell, so rounding in the display does not affect the sums.
                    sum += moneyarr[0];
                    //已付金额
                    base.SetGridCellValue(grid1, index, 6, itv.GetMoneyFormat(moneyarr[1]));
                    sum1 += moneyarr[1];
                    //未付金额
                    base.SetGridCellValue(grid1, index, 7, itv.GetMoneyFormat(moneyarr[2]));
                    sum2 += moneyarr[2];
                    index++;
                }

            }
            
            //suppilerCost循环
            foreach (Supplier spl in suplist)
            {
                // Same layout as the subcontractor rows. Suppliers follow them, so index continues
                // from where the first loop stopped.
                decimal[] suplierarr = itv.getSupMoney(spl);//[0]：总计，[1]：已付款（合同付款＊已计量），[2]：未付款
                if (suplierarr!=null)
                {
                    grid1.RowsCount++;
                    base.SetGridCellValue(grid1, index, 0, index - 1);
                    base.SetGridCellValue(grid1, index, 1, spl.splr_id);
                    // Suppliers have their own table, so a supplier and a subcontractor with the
                    // same id value do not clash.
                    hashsup.Add(spl.splr_id,spl);
                    //类别
                    base.SetGridCellValue(grid1, index, 2, "供应商");
                    //编号
                    base.SetGridCellValue(grid1, index, 3, spl.splr_num);
                    //名称
                    base.SetGridCellValue(grid1, index, 4, spl.splr_name);
                    //金额
                    base.SetGridCellValue(grid1, index, 5, itv.GetMoneyFormat(suplierarr[0]));
                    sum += suplierarr[0];
                    //已付金额
                    base.SetGridCellValue(grid1, index, 6, itv.GetMoneyFormat(suplierarr[1]));
                    sum1 += suplierarr[1];
                    //未付金额
                    base.SetGridCellValue(grid1, index, 7, itv.GetMoneyFormat(suplierarr[2]));
                    sum2 += suplierarr[2];
                    index++;
                }
            }
            
            //底部的一行
            {
                // The totals row goes after the last party row. Its label spans columns 0 to 4, so
                // the three sums line up under amount, paid and unpaid.
                int addrow = grid1.RowsCount;
                grid1.Rows.Insert(addrow);
                grid1[addrow, 0] = new SourceGrid.Cells.Cell("合计");
                grid1[addrow, 0].ColumnSpan = 5;
                grid1[addrow, 5] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(sum));
                grid1[addrow, 6] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(sum1));
                grid1[addrow, 7] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(sum2));
                grid1.AutoSizeCells();

                // Title, header and totals rows make three, so more than three means at least one
                // party row exists. Row 2 is then the first party, and its details fill grid2.
                // With no parties, InitGrid2 is not called and grid2 is not built.
                if (grid1.RowsCount>3)
                {
                    InitGrid2(grid1[2, 1].Value,grid1[2, 2].Value.ToString());
                }
            }

        }
        /// <summary>
        /// Rebuilds grid2 with the documents of the party chosen by idobj and objtype. Suppliers
        /// show initial payables, fixed-asset purchases, machinery rentals, material returns,
        /// material receipts, payments and other expenses. Subcontractors show initial payables,
        /// subcontract documents with their deductions, and payments. Each row is registered in
        /// typehash under its id through itv.AddTypeHash, and the object's ToString() text goes in
        /// hidden column 8.
        /// </summary>
        private void InitGrid2(object idobj,string objtype)
        {
            // typehash is emptied first, so afterwards it holds only the rows of the party now
            // shown.
            typehash.Clear();
            object dtls;
            string title;
            if (objtype=="供应商")
            {
                // The id must be in the matching table. as gives null for a missing key, and
                // reading splr_name from that null would throw.
                Supplier spl = hashsup[idobj] as Supplier;
                title = "供应商" + spl.splr_name + "明细";
                dtls = spl;
            }
            else
            {
                ExtenMaster etmst = hashmaster[idobj] as ExtenMaster;
                title = "分包商" + etmst.etmst_name + "明细";
                dtls = etmst;
            }
            base.SetGridXStyle(grid2);

            // Nine columns: row number, hidden id, date, document type, document number, amount,
            // paid, unpaid, and hidden object text.
            grid2.ColumnsCount = 9;

            SourceGrid.Cells.Views.Cell blv = new SourceGrid.Cells.Views.Cell();
            blv.TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter;
            grid2.Rows.Insert(0);
            grid2[0, 0] = new SourceGrid.Cells.Cell(title);
            grid2[0, 0].ColumnSpan = grid2.ColumnsCount;
            grid2[0, 0].View = blv;
            grid2.Columns[0].AutoSizeMode = SourceGrid.AutoSizeMode.EnableAutoSize;
            grid2.Columns[0].Width = 35;
            grid2[1, 0] = base.CreateHeader(null);

            grid2[1, 1] = base.CreateHeader("主键");
            grid2[1, 2] = base.CreateHeader("日期");
            grid2[1, 3] = base.CreateHeader("单据类型");
            grid2[1, 4] = base.CreateHeader("单据编号");
            grid2[1, 5] = base.CreateHeader("金额");
            grid2[1, 6] = base.CreateHeader("已付金额");
            grid2[1, 7] = base.CreateHeader("未付金额");
            grid2[1, 8] = base.CreateHeader("type");

            grid2[1, 1].Column.Visible = false;
            grid2[1, 8].Column.Visible = false;

            // sum, sum1 and sum2 total the amount, paid and unpaid columns. Rows that only reduce
            // the debt (returns, payments, deductions) add to sum1 and subtract from sum2 without
            // touching sum.
            decimal sum = new decimal(0);
            decimal sum1 = new decimal(0);
            decimal sum2 = new decimal(0);
            int index = 2;
            if (objtype=="供应商")
            {
                Supplier spl =dtls as Supplier;
                #region SPLR
                //期初成本
                IList iciss = itv.InitializePaySingleList;
                // Initial payables are matched by category text and party id. They show a fixed
                // label instead of a date, no number and nothing paid, and their whole amount
                // counts as unpaid.
                foreach (InitializePaySingle ics in iciss)
                {
                    if (ics.inslzps_fktype!="供应商")
                    {
                        continue;
                    }
                    if (ics.inslzps_fkid==spl.splr_id)
                    {
                        itv.AddTypeHash(ics.inslzps_id, ics, typehash);
                        grid2.RowsCount++;
                        base.SetGridCellValue(grid2, index, 0, index - 1);
                        base.SetGridCellValue(grid2, index, 1, ics.inslzps_id);
                        base.SetGridCellValue(grid2, index, 2, "初始");
                        base.SetGridCellValue(grid2, index, 3, "初始应付");
                        base.SetGridCellValue(grid2, index, 4, null);
                        base.SetGridCellValue(grid2, index, 5, itv.GetMoneyFormat(ics.inslzps_money));
                        sum += ics.inslzps_money;
                        base.SetGridCellValue(grid2, index, 6, null);
                        base.SetGridCellValue(grid2, index, 7, itv.GetMoneyFormat(ics.inslzps_money));
                        sum2 += ics.inslzps_money;
                        base.SetGridCellValue(grid2, index, 8, ics.ToString());
                        index++;
                    }
                }

                //固定资产
                iciss = spl.PurchaseFixedAssetss;
                foreach (PurchaseFixedAssets pfa in iciss)
                {
                    // Only documents with a nonzero unpaid amount are listed, so settled ones drop
                    // out, while a negative unpaid amount still shows. getSupMoney applies the
                    // same test to this kind of document.
                    if (Math.Abs(pfa.pcsfa_willpay)>new decimal(0))
                    {
                        itv.AddTypeHash(pfa.pcsfa_id, pfa, typehash);
                        grid2.RowsCount++;
                        base.SetGridCellValue(grid2, index, 0, index - 1);
                        base.SetGridCellValue(grid2, index, 1, pfa.pcsfa_id);
                        base.SetGridCellValue(grid2, index, 2, pfa.pcsfa_date);
                        base.SetGridCellValue(grid2, index, 3, "固定资产购置");
                        base.SetGridCellValue(grid2, index, 4, pfa.pcsfa_num);
                        base.SetGridCellValue(grid2, index, 5, itv.GetMoneyFormat(pfa.pcsfa_money));
                        sum += pfa.pcsfa_money;
                        base.SetGridCellValue(grid2, index, 6, itv.GetMoneyFormat(pfa.pcsfa_paied));
                        sum1 += pfa.pcsfa_paied;
                        base.SetGridCellValue(grid2, index, 7, itv.GetMoneyFormat(pfa.pcsfa_willpay));
                        
                        base.SetGridCellValue(grid2, index,8,pfa.ToString());
                        sum2 +=pfa.pcsfa_willpay;
                        index++;
                    }
                }
                //设备租赁父
                iciss = spl.BrowMachineFathers;
                foreach (BrowMachineFather bwmf in iciss)
                {
                    if (Math.Abs(bwmf.bwmcnf_willpay) > new decimal(0))
                    {
                        itv.AddTypeHash(bwmf.bwmcnf_id, bwmf, typehash);
                        grid2.RowsCount++;
                        base.SetGridCellValue(grid2, index, 0, index - 1);
                        base.SetGridCellValue(grid2, index, 1, bwmf.bwmcnf_id);
                        base.SetGridCellValue(grid2, index, 2, bwmf.bwmcnf_date);
                        base.SetGridCellValue(grid2, index, 3, "机械设备租赁");
                        base.SetGridCellValue(grid2, index, 4, bwmf.bwmcnf_num);
                        base.SetGridCellValue(grid2, index, 5, itv.GetMoneyFormat(bwmf.bwmcnf_money));
                        sum += bwmf.bwmcnf_money;
                        base.SetGridCellValue(grid2, index, 6, itv.GetMoneyFormat(bwmf.bwmcnf_paied));
                        sum1 += bwmf.bwmcnf_paied;
                        base.SetGridCellValue(grid2, index, 7, itv.GetMoneyFormat(bwmf.bwmcnf_willpay));
                        base.SetGridCellValue(grid2, index, 8, bwmf.ToString());
                        sum2 += bwmf.bwmcnf_willpay;
                        index++;
                    }
                }
                //材料退货
                iciss = spl.MaterialReturnFathers;
                // A return lowers the debt. Its unpaid figure is shown as paid, its negation is
                // shown as unpaid, and the amount column stays empty. Example: willpay 200 adds
                // 200 to sum1 and takes 200 from sum2, leaving sum unchanged.
                foreach (MaterialReturnFather mrf in iciss)
                {
                    if (Math.Abs(mrf.mtrrtf_willpay) > new decimal(0))
                    {
                        itv.AddTypeHash(mrf.mtrrtf_id, mrf, typehash);
                        grid2.RowsCount++;
                        base.SetGridCellValue(grid2, index, 0, index - 1);
                        base.SetGridCellValue(grid2, index, 1, mrf.mtrrtf_id);
                        base.SetGridCellValue(grid2, index, 2, mrf.mtrrtf_date);
                        base.SetGridCellValue(grid2, index, 3, "材料退货");
                        base.SetGridCellValue(grid2, index, 4, mrf.mtrrtf_num);
                        base.SetGridCellValue(grid2, index, 5, null);
                        base.SetGridCellValue(grid2, index, 6, itv.GetMoneyFormat(mrf.mtrrtf_willpay));
                        sum1 += mrf.mtrrtf_willpay;
                        base.SetGridCellValue(grid2, index, 7, itv.GetMoneyFormat(mrf.mtrrtf_willpay * new decimal(-1)));
                        base.SetGridCellValue(grid2, index, 8, mrf.ToString());
                        sum2 -= mrf.mtrrtf_willpay;
                        index++;
                    }
                }
                //材料入库
                iciss = spl.MaterialStorageFathers;
                foreach (MaterialStorageFather msf in iciss)
                {
                    if (Math.Abs(msf.mtrsgf_willpay) > new decimal(0))
                    {
                        itv.AddTypeHash(msf.mtrsgf_id, msf, typehash);
                        grid2.RowsCount++;
                        base.SetGridCellValue(grid2, index, 0, index - 1);
                        base.SetGridCellValue(grid2, index, 1, msf.mtrsgf_id);
                        base.SetGridCellValue(grid2, index, 2, msf.mtrsgf_date);
                        base.SetGridCellValue(grid2, index, 3, "材料入库");
                        base.SetGridCellValue(grid2, index, 4, msf.mtrsgf_num);
                        base.SetGridCellValue(grid2, index, 5, itv.GetMoneyFormat(msf.mtrsgf_money));
                        sum += msf.mtrsgf_money;
                        base.SetGridCellValue(grid2, index, 6, itv.GetMoneyFormat(msf.mtrsgf_paied));
                        sum1 += msf.mtrsgf_paied;
                        base.SetGridCellValue(grid2, index, 7, itv.GetMoneyFormat(msf.mtrsgf_willpay));
                        base.SetGridCellValue(grid2, index, 8, msf.ToString());
                        sum2 += msf.mtrsgf_willpay;
                        index++;
                    }
                }
                //单次付款
                iciss = itv.Singlepaymentlist;
                // Payments are matched by category 供应商 and supplier id, with no nonzero filter.
                // Each one adds its money to paid and subtracts it from unpaid. Example: a
                // purchase of 1000 with 400 paid and 600 unpaid, plus a payment of 300, gives
                // totals of 1000, 700 and 300.
                foreach (Singlepayment spy in iciss)
                {
                    if (spy.spy_fktype != "供应商")
                    {
                        continue;
                    }
                    if (spl.splr_id==spy.spy_fkid)
                    {
                        itv.AddTypeHash(spy.spy_id, spy, typehash);
                        grid2.RowsCount++;
                        base.SetGridCellValue(grid2, index, 0, index - 1);
                        base.SetGridCellValue(grid2, index, 1, spy.spy_id);
                        base.SetGridCellValue(grid2, index, 2, spy.spy_date);
                        base.SetGridCellValue(grid2, index, 3, "付款单");
                        base.SetGridCellValue(grid2, index, 4, spy.spy_num);
                        base.SetGridCellValue(grid2, index, 5, null);
                        base.SetGridCellValue(grid2, index, 6, itv.GetMoneyFormat(spy.spy_money));
                        sum1 += spy.spy_money;
                        base.SetGridCellValue(grid2, index, 7, itv.GetMoneyFormat(spy.spy_money * new decimal(-1)));
                        base.SetGridCellValue(grid2, index, 8, spy.ToString());
                        sum2 -= spy.spy_money;
                        index++;
                    }
                }
                //其他支出
                iciss = spl.Otherexpensess;
                // Other expenses follow the same pattern as purchases and receipts: listed only
                // when the unpaid amount is nonzero, with all three figures added to the sums.
                foreach (Otherexpenses oe in iciss)
                {
                    if (Math.Abs(oe.otexps_willpay) > new decimal(0))
                    {
                        itv.AddTypeHash(oe.otexps_id, oe, typehash);
                        grid2.RowsCount++;
                        base.SetGridCellValue(grid2, index, 0, index - 1);
                        base.SetGridCellValue(grid2, index, 1, oe.otexps_id);
                        base.SetGridCellValue(grid2, index, 2, oe.otexps_date);
                        base.SetGridCellValue(grid2, index, 3, "其他支出");
                        base.SetGridCellValue(grid2, index, 4, oe.otexps_num);
                        base.SetGridCellValue(grid2, index, 5, itv.GetMoneyFormat(oe.otexps_money));
                        sum += oe.otexps_money;
                        base.SetGridCellValue(grid2, index, 6, itv.GetMoneyFormat(oe.otexps_paied));
                        sum1 += oe.otexps_paied;
                        base.SetGridCellValue(grid2, index, 7, itv.GetMoneyFormat(oe.otexps_willpay));
                        base.SetGridCellValue(grid2, index, 8, oe.ToString());
                        sum2 += oe.otexps_willpay;
                        index++;
                    }
                }
                #endregion
            }
            else
            {
                // Subcontractor branch. It uses the same category-and-id matching, with 分包商 as the
                // category.
                ExtenMaster emst = dtls as ExtenMaster;
                #region ETDOC
                //期初成本
                IList iciss = itv.InitializePaySingleList;
                foreach (InitializePaySingle ics in iciss)
                {
                    if (ics.inslzps_fktype != "分包商")
                    {
                        continue;
                    }
                    if (ics.inslzps_fkid == emst.etmst_id)
                    {
                        itv.AddTypeHash(ics.inslzps_id, ics, typehash);
                        grid2.RowsCount++;
                        base.SetGridCellValue(grid2, index, 0, index - 1);
                        base.SetGridCellValue(grid2, index, 1, ics.inslzps_id);
                        base.SetGridCellValue(grid2, index, 2, "初始");
                        base.SetGridCellValue(grid2, index, 3, "初始应付");
                        base.SetGridCellValue(grid2, index, 4, null);
                        base.SetGridCellValue(grid2, index, 5, itv.GetMoneyFormat(ics.inslzps_money));
                        sum += ics.inslzps_money;
                        base.SetGridCellValue(grid2, index, 6, null);
                        base.SetGridCellValue(grid2, index, 7, itv.GetMoneyFormat(ics.inslzps_money));
                        base.SetGridCellValue(grid2, index, 8, ics.ToString());
                        sum2 += ics.inslzps_money;
                        index++;
                    }
                }
                // Each subcontract document is shown only when its remaining amount is nonzero,
                // but the inner loop lists its deductions either way.
                IList etdocs = emst.ExtenDocuments;
                foreach (ExtenDocument etdc in etdocs)
                {
                    if (Math.Abs(etdc.etdoc_levpay)>new decimal(0))
                    {
                        itv.AddTypeHash(etdc.etdoc_id, etdc, typehash);
                        grid2.RowsCount++;
                        base.SetGridCellValue(grid2, index, 0, index - 1);
                        base.SetGridCellValue(grid2, index, 1, etdc.etdoc_id);
                        base.SetGridCellValue(grid2, index, 2, etdc.etdoc_date);
                        base.SetGridCellValue(grid2, index, 3, "分包单");
                        base.SetGridCellValue(grid2, index, 4, etdc.etdoc_num);
                        base.SetGridCellValue(grid2, index, 5, itv.GetMoneyFormat(etdc.etdoc_money));
                        sum += etdc.etdoc_money;
                        base.SetGridCellValue(grid2, index, 6, itv.GetMoneyFormat(etdc.etdoc_alreadypay));
                        sum1 += etdc.etdoc_alreadypay;
                        base.SetGridCellValue(grid2, index, 7, itv.GetMoneyFormat(etdc.etdoc_levpay));
                        base.SetGridCellValue(grid2, index, 8, etdc.ToString());
                        sum2 += etdc.etdoc_levpay;
                        index++;
                    }
                    // Each deduction counts as paid and lowers unpaid by the same money, with the
                    // amount column left empty. For the documents getMasterMoney counts, it folds
                    // these charges into paid and unpaid in the same way.
                    IList etcs = etdc.ExtenCharges;
                    foreach (ExtenCharge etcg in etcs)
                    {
                        itv.AddTypeHash(etcg.etcng_id, etcg, typehash);
                        grid2.RowsCount++;
                        base.SetGridCellValue(grid2, index, 0, index - 1);
                        base.SetGridCellValue(grid2, index, 1, etcg.etcng_id);
                        base.SetGridCellValue(grid2, index, 2, etcg.etcng_date);
                        base.SetGridCellValue(grid2, index, 3, "分包单扣款");
                        base.SetGridCellValue(grid2, index, 4, etcg.etcng_num);
                        base.SetGridCellValue(grid2, index, 5, null);
                        base.SetGridCellValue(grid2, index, 6, itv.GetMoneyFormat(etcg.etcng_money));
                        sum1 += etcg.etcng_money;
                        base.SetGridCellValue(grid2, index, 7, itv.GetMoneyFormat(etcg.etcng_money*new decimal(-1)));
                        base.SetGridCellValue(grid2, index, 8, etcg.ToString());
                        sum2 -= etcg.etcng_money;
                        index++;
                    }
                }
                // Payments to this subcontractor, matched by category and id. Like supplier
                // payments, they add to paid and subtract from unpaid.
                IList spys = itv.Singlepaymentlist;
                foreach (Singlepayment spy in spys)
                {
                    if (spy.spy_fktype != "分包商")
                    {
                        continue;
                    }
                    if (spy.spy_fkid==emst.etmst_id)
                    {
                        itv.AddTypeHash(spy.spy_id, spy, typehash);
                        grid2.RowsCount++;
                        base.SetGridCellValue(grid2, index, 0, index - 1);
                        base.SetGridCellValue(grid2, index, 1, spy.spy_id);
                        base.SetGridCellValue(grid2, index, 2, spy.spy_date);
                        base.SetGridCellValue(grid2, index, 3, "付款单");
                        base.SetGridCellValue(grid2, index, 4, spy.spy_num);
                        base.SetGridCellValue(grid2, index, 5, null);
                        base.SetGridCellValue(grid2, index, 6, itv.GetMoneyFormat(spy.spy_money));
                        sum1 += spy.spy_money;
                        base.SetGridCellValue(grid2, index, 7, itv.GetMoneyFormat(spy.spy_money * new decimal(-1)));
                        base.SetGridCellValue(grid2, index, 8, spy.ToString());
                        sum2 -= spy.spy_money;
                        index++;
                    }
                }
                #endregion
            }
            //底部的一行
            {
                // Totals row after the last document. Column 7 spans into hidden column 8, so the
                // unpaid total covers the last visible cell.
                int addrow = grid2.RowsCount;
                grid2.Rows.Insert(addrow);
                grid2[addrow, 0] = new SourceGrid.Cells.Cell("合计");
                grid2[addrow, 0].ColumnSpan = 5;
                grid2[addrow, 5] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(sum));
                grid2[addrow, 6] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(sum1));
                grid2[addrow, 7] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(sum2));
                grid2[addrow, 7].ColumnSpan = 2;
                grid2.AutoSizeCells();
            }


        }
    }
}
