/*
 * Shows pay figures per worker in grid1 and, for a selected worker, per month in grid2. Frm_Load
 * lists Worker records through _iact. InitGrid1 then fills one row per worker plus a totals row,
 * records each worker in wkhash by id, and shows the first worker in grid2. Double-clicking a
 * grid1 row looks the worker up in wkhash by the hidden id in column 1, and InitGrid2 rebuilds
 * grid2 with one row per month from getAllDfDate. All amounts come from the ItemView helper itv,
 * which receives the shared _date field as its month argument.
 */
using System;
using System.Collections.Generic;
using Cost.Model;
using Cost.BLL.frm;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using Cost.Model.WorkerFctn;
using System.Reflection;

namespace Cost.WorkerFrm
{
    /// <summary>
    /// grid1, grid2, _iact, SetGridCellValue, CreateHeader and SetGridXStyle are inherited from
    /// FrmGridTwo.
    /// </summary>
    public class WorkerStageStat:FrmGridTwo
    {
        //日期
        private string _date = null;
        //Gridview的 itemview
        private ItemView itv = new ItemView();
        //总计列
        private int[] totlcolumn;
        //工人编号，和工人对象
        Hashtable wkhash=new Hashtable();
        /// <summary>
        /// 工人阶段统计
        /// </summary>
        public WorkerStageStat():base()
        {
        }
        #region 重写添加合计行
        protected override void addTotleRowEvent(object sender, EventArgs e)
        {
            // Recomputes totals over the columns chosen in InitGrid1.
            itv.TotelColumn(grid1, totlcolumn);     
        }
        #endregion
        #region 重写获得自己的FrmSingleSearchView
        protected override FrmSingleSearchView getFssV()
        {
            // Builds the search view from itv's view table and grid1, handing it addTotleRowEvent
            // as an EventHandler along with the base form's search list and labels.
            FrmSingleSearchView fssv = new FrmSingleSearchView(itv.ViewHash, grid1, new System.EventHandler(this.addTotleRowEvent),
                cdslist, searchtextlab, orginlab);
            return fssv;
        }
        #endregion
        #region 重写Grid1 鼠标双击
        /// <summary>
        /// 重写Grid1 鼠标双击
        /// </summary>
        protected override void gd1celldbclick_grid1clck(object sender, EventArgs e)
        {
            // The sender is the double-clicked cell's context; column 1 of that row holds the
            // hidden wk_id used as the wkhash key.
            SourceGrid.CellContext c1 = (SourceGrid.CellContext)sender;
            int row = c1.CellRange.Start.Row;
             InitGrid2((Worker)wkhash[grid1[row, 1].Value]);
                        
        }
        #endregion
        #region 重写Grid1 Grid2重写鼠标双击
        /// <summary>
        /// Empty override, so a double-click in grid2 does nothing.
        /// </summary>
        protected override void gd2celldbclick_gridxdbclick(object sender, EventArgs e)
        {
         
        }
        #endregion
        #region 重写载入事件
        protected override void Frm_Load(object sender, EventArgs e)
        {
            // Cleared first because Hashtable.Add in InitGrid1 throws on a key already present,
            // which a second load would otherwise hit.
            wkhash.Clear();
            // The Worker type is resolved by name from the Cost.Model.WorkerFctn assembly and
            // passed to List.
            System.Collections.IList objlist = _iact.List(Assembly.Load("Cost.Model.WorkerFctn").GetType("Cost.Model.WorkerFctn.Worker"));
            InitGrid1(objlist);
            checkstretch.Checked = true;
        }
        #endregion
        #region 从数据库中显示Grid1 列表:
        /// <summary>
        /// 从数据库中显示Grid1 列表:
        /// </summary>
        /// <param name="objlist"></param>
        private void InitGrid1(System.Collections.IList objlist)
        {
            #region 设置ListView 的风格;
            SetGridXStyle(grid1);
            grid1.ColumnsCount = 12;
            // RowsCount is set to workers+1, and Insert(0) below adds the title row. That gives
            // row 0 for the title, row 1 for headers and rows 2..workers+1 for data; with 3
            // workers, data sits in rows 2, 3 and 4.
            grid1.RowsCount = objlist.Count + 1;
            SourceGrid.Cells.Views.Cell vHeaderView = new SourceGrid.Cells.Views.Cell();
            vHeaderView.TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter;

            grid1.Rows.Insert(0);
            grid1[0, 0] = new SourceGrid.Cells.Cell("工人阶段统计");
            grid1[0, 0].ColumnSpan = grid1.ColumnsCount;
            grid1[0, 0].View = vHeaderView;
            grid1.Columns[0].AutoSizeMode = SourceGrid.AutoSizeMode.EnableAutoSize;
            grid1.Columns[0].Width = 35;
            #endregion
            #region //创建标题列
            grid1[1, 0] = CreateHeader(null);
            grid1[1, 1] = CreateHeader("主键");
            grid1[1, 2] = CreateHeader("工人编号");
            grid1[1, 3] = CreateHeader("工人姓名");
            grid1[1, 4] = CreateHeader("日工工数");
            grid1[1, 5] = CreateHeader("日工折款");
            grid1[1, 6] = CreateHeader("包工金额");
            grid1[1, 7] = CreateHeader("人工支出");
            grid1[1, 8] = CreateHeader("工人支款");
            grid1[1, 9] = CreateHeader("工人扣款");
            grid1[1, 10] = CreateHeader("应付工资");
            grid1[1, 11] = CreateHeader("签字");

            #endregion
            // Column 1 carries wk_id for lookups but is hidden from the user.
            grid1[1, 1].Column.Visible = false;
            //鼠标移动到上面有说明
            itv.CreateViewCol(grid1, 1, 1);
            //定义统计列
            totlcolumn = itv.GetColumnList(4, 5, 6, 7, 8, 9, 10);
            // Reset so that the grid1 itv calls receive a null month, unlike the per-month calls
            // in InitGrid2.
            _date = null;
            decimal mycrkday = 0;//日工工数
            decimal mycrkdaycharge = 0;//日工折款
            decimal mycrkcharge = 0;//包工金额
            decimal manpowercharge = 0;//人工支出
            decimal wkpay = 0; //工人支款
            decimal wkcharge = 0;//工人扣款
            decimal wagescharge = 0;//应付工资
            for (int i = 2; i < grid1.RowsCount; i++)
            {
                // The objlist index is i-2 because data starts at row 2; column 0 shows 1 for the
                // first worker.
                Worker wmodel = objlist[i - 2] as Worker;
                SetGridCellValue(grid1, i, 0, i - 1);
                SetGridCellValue(grid1, i, 1, wmodel.wk_id);
                wkhash.Add(wmodel.wk_id, wmodel);
                SetGridCellValue(grid1, i, 2, wmodel.wk_num);
                SetGridCellValue(grid1, i, 3, wmodel.wk_name);
                // Workload-paid workers get day count, day-work amount and piece amount from all
                // their WorkerLoads, and column 7 is the sum of columns 5 and 6. Other workers get
                // only the month salary, written to both columns 5 and 7, with columns 4 and 6
                // left empty.
                if (wmodel.PayType.paytp_typ == "按工作量")
                {
                    System.Collections.IList workload = wmodel.WorkerLoads;
                    decimal dayall = itv.getWorkDay(workload);
                    mycrkday += dayall;
                    SetGridCellValue(grid1, i, 4, dayall);
                    decimal moneyall = itv.getMenAll(workload);
                    SetGridCellValue(grid1, i, 5, itv.GetMoneyFormat(moneyall));
                    mycrkdaycharge += moneyall;
                    decimal moneypay = itv.getWorkPay(workload);
                    SetGridCellValue(grid1, i, 6, itv.GetMoneyFormat(moneypay));
                    mycrkcharge += moneypay;
                    // Columns 5 and 6 are read back as formatted text and re-parsed, so
                    // GetMoneyFormat output must stay parseable by decimal.Parse; for example,
                    // 300.00 and 150.00 give 450.00.
                    decimal allmnchrg = decimal.Parse(grid1[i, 5].Value.ToString()) + decimal.Parse(grid1[i, 6].Value.ToString());
                    SetGridCellValue(grid1, i, 7, itv.GetMoneyFormat(allmnchrg));
                    manpowercharge += allmnchrg;
                }
                else
                {
                    SetGridCellValue(grid1, i, 4, null);
                    decimal mothsly = itv.getwkmsdsly(wmodel, _date);
                    SetGridCellValue(grid1, i, 5, itv.GetMoneyFormat(mothsly));
                    mycrkdaycharge += mothsly;
                    SetGridCellValue(grid1, i, 6, null);
                    SetGridCellValue(grid1, i, 7, itv.GetMoneyFormat(mothsly));
                    manpowercharge += mothsly;
                }
                decimal pay = itv.getPay(wmodel, _date);
                SetGridCellValue(grid1, i, 8, itv.GetMoneyFormat(pay));
                wkpay += pay;
                decimal crg = itv.getCharege(wmodel, _date);
                SetGridCellValue(grid1, i, 9, itv.GetMoneyFormat(crg));
                wkcharge += crg;
                // Wages payable = labour cost − advances − deductions; for example, 1000 − 200 −
                // 50 = 750. Columns 7, 8 and 9 have all been set as formatted money in this
                // iteration.
                decimal wages = decimal.Parse(grid1[i, 7].Value.ToString())
                    - decimal.Parse(grid1[i, 8].Value.ToString()) - decimal.Parse(grid1[i, 9].Value.ToString());
                SetGridCellValue(grid1, i, 10, itv.GetMoneyFormat(wages));
                wagescharge += wages;
                SetGridCellValue(grid1, i, 11, null);
            }
            #region   合计部分
            //合计部分：
            int totlrow2 = grid1.RowsCount;
            // The totals row is appended after the last data row. Its label spans columns 0–3, and
            // the wages total spans the wages and signature columns.
            grid1.Rows.Insert(totlrow2);
            grid1[totlrow2, 0] = new SourceGrid.Cells.Cell("合计");
            grid1[totlrow2, 0].ColumnSpan = 4;
            grid1[totlrow2, 4] = new SourceGrid.Cells.Cell(mycrkday);
            grid1[totlrow2, 5] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(mycrkdaycharge));
            grid1[totlrow2, 6] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(mycrkcharge));
            grid1[totlrow2, 7] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(manpowercharge));
            grid1[totlrow2, 8] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(wkpay));
            grid1[totlrow2, 9] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(wkcharge));
            grid1[totlrow2, 10] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(wagescharge));
            grid1[totlrow2, 10].ColumnSpan = 2;
            grid1.AutoSizeCells();
            #endregion
            //载入第一个Grid2
            if (objlist.Count > 0)
                InitGrid2((Worker)objlist[0]);
        }
        #endregion
        #region  根据工人id，记录选择表格
        private void InitGrid2(Worker wk )
        {
            // Cleared and rebuilt on every call, so grid2 shows one worker at a time.
            grid2.Rows.Clear();
            SetGridXStyle(grid2);
            grid2.ColumnsCount = 10;
            SourceGrid.Cells.Views.Cell vHeaderView = new SourceGrid.Cells.Views.Cell();
            vHeaderView.TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter;
            grid2.Rows.Insert(0);
            grid2[0, 0] = new SourceGrid.Cells.Cell(wk.wk_name+" 阶段统计明细");
            grid2[0, 0].ColumnSpan = grid2.ColumnsCount;
            grid2[0, 0].View = vHeaderView;
            grid2.Columns[0].AutoSizeMode = SourceGrid.AutoSizeMode.EnableAutoSize;
            grid2.Columns[0].Width = 35;
            //设置Grid2 的列表
            //创建标题列
            grid2[1, 0] = CreateHeader(null);
            grid2[1, 1] = CreateHeader("主键");
            grid2[1, 2] = CreateHeader("月份");
            grid2[1, 3] = CreateHeader("日工工数");
            grid2[1, 4] = CreateHeader("日工折款");
            grid2[1, 5] = CreateHeader("包工金额");
            grid2[1, 6] = CreateHeader("人工支出");
            grid2[1, 7] = CreateHeader("工人支款");
            grid2[1, 8] = CreateHeader("工人扣款");
            grid2[1, 9] = CreateHeader("应付工资");
            grid2[1, 1].Column.Visible = false;
            //显示数据
            int irow = 2;
            decimal mycrkday = 0;//日工工数
            decimal mycrkdaycharge = 0;//日工折款
            decimal mycrkcharge = 0;//包工金额
            decimal manpowercharge = 0;//人工支出
            decimal wkpay = 0; //工人支款
            decimal wkcharge = 0;//工人扣款
            decimal wagescharge = 0;//应付工资
            System.Collections.IList datelist = getAllDfDate(wk);
            // Together with the title row inserted above, this gives months+2 rows, with data from
            // row 2 as in grid1. Months appear in getAllDfDate's order, not sorted.
            grid2.RowsCount = datelist.Count + 2;
            foreach(string date in datelist)
            {
                // Overwrites the shared _date for getWorkLoad and the itv calls in this iteration.
                _date = date;
                SetGridCellValue(grid2, irow, 0, irow - 1);
                SetGridCellValue(grid2, irow, 1, wk.wk_id);
                SetGridCellValue(grid2, irow, 2, _date);
                if (wk.PayType.paytp_typ == "按工作量")
                {

                    // Only this month's WorkerLoads are passed, whereas grid1 passes all of them.
                    System.Collections.IList workload = getWorkLoad(wk.WorkerLoads, _date);

                    decimal dayall = itv.getWorkDay(workload);
                    mycrkday += dayall;
                    SetGridCellValue(grid2, irow, 3, dayall);
                    decimal moneyall = itv.getMenAll(workload);
                    SetGridCellValue(grid2, irow, 4, itv.GetMoneyFormat(moneyall));
                    mycrkdaycharge += moneyall;
                    decimal moneypay = itv.getWorkPay(workload);
                    SetGridCellValue(grid2, irow, 5,itv.GetMoneyFormat( moneypay));
                    mycrkcharge += moneypay;
                    decimal allmnchrg = decimal.Parse(grid2[irow, 4].Value.ToString()) + decimal.Parse(grid2[irow, 5].Value.ToString());
                    SetGridCellValue(grid2, irow, 6, itv.GetMoneyFormat(allmnchrg));
                    manpowercharge += allmnchrg;

                }
                else
                {
                    

                    // Non-workload workers get this month's salary from itv in columns 4 and 6;
                    // columns 3 and 5 stay empty.
                    SetGridCellValue(grid2, irow, 3, null);

                    decimal mothsly = itv.getwkmsdsly(wk, _date);
                    SetGridCellValue(grid2, irow, 4, itv.GetMoneyFormat(mothsly));
                    mycrkdaycharge += mothsly;
                    SetGridCellValue(grid2, irow, 5, null);
                    SetGridCellValue(grid2, irow, 6,itv.GetMoneyFormat(mothsly));
                    manpowercharge += mothsly;

                }
                decimal pay = itv.getPay(wk, _date);//工人支款
                SetGridCellValue(grid2, irow, 7, itv.GetMoneyFormat(pay));
                wkpay += pay;
                decimal crg = itv.getCharege(wk, _date);//工人扣款
                SetGridCellValue(grid2, irow, 8, itv.GetMoneyFormat(crg));
                wkcharge += crg;
                // Same wages formula as grid1, applied to columns 6, 7 and 8.
                decimal wages = decimal.Parse(grid2[irow, 6].Value.ToString())
                    - decimal.Parse(grid2[irow, 7].Value.ToString()) - decimal.Parse(grid2[irow, 8].Value.ToString());
                SetGridCellValue(grid2, irow, 9, itv.GetMoneyFormat(wages));
                wagescharge += wages;
                irow++;

            }
            int totlrow = grid2.RowsCount;
            // Totals row after the last month; its label spans the number, hidden id and month
            // columns.
            grid2.Rows.Insert(totlrow);
            grid2[totlrow, 0] = new SourceGrid.Cells.Cell("合计");
            grid2[totlrow, 0].ColumnSpan = 3;
            grid2[totlrow, 3] = new SourceGrid.Cells.Cell(mycrkday);
            grid2[totlrow, 4] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(mycrkdaycharge));
            grid2[totlrow, 5] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(mycrkcharge));
            grid2[totlrow, 6] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(manpowercharge));
            grid2[totlrow, 7] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(wkpay));
            grid2[totlrow, 8] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(wkcharge));
            grid2[totlrow, 9] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(wagescharge));
            grid2.AutoSizeCells();
        }
        #endregion
        #region  取出工人每次领款的日期，和工资的日期，合并为不包含重复记录的list集合
        /// <summary>
        /// 取出工人每次领款的日期，和工资的日期，合并为不包含重复记录的list集合
        /// 返回各月份
        /// </summary>
        private System.Collections.IList getAllDfDate(Worker wk)
        {
            // Months come from workload dates for workload-paid workers, or from month-salary end
            // dates otherwise, and then from pays and charges. Contains keeps each "yyyy-MM" once,
            // in order of first appearance. For example, two loads in month 3 and a pay in month 4
            // give two entries: month 3, then month 4.
            System.Collections.IList datelist = new System.Collections.ArrayList();
            if (wk.PayType.paytp_typ == "按工作量")
            {
                System.Collections.IList workload = wk.WorkerLoads;
                foreach (WorkerLoad wkl in workload)
                {
                    string temp = getMdate(wkl.wlod_date);
                    if (!datelist.Contains(temp))
                        datelist.Add(temp);
                }
            }
            else
            {
                System.Collections.IList wkms = wk.WorkerMounthSalarys;
                foreach (WorkerMounthSalary wkd in wkms)
                {
                    string temp = getMdate(wkd.wkMsly_enddate);
                    if (!datelist.Contains(temp))
                        datelist.Add(temp);
                }
            }
              System.Collections.IList wkpays = wk.WorkerPays;
             foreach (WorkerPay wkpay in wkpays)
              {
                  string temp = getMdate(wkpay.wkpay_date);
                  if (!datelist.Contains(temp))
                      datelist.Add(temp);
              }
             System.Collections.IList wkcrgs = wk.WorkerCharges;
             foreach (WorkerCharge wkcg in wkcrgs)
             {
                 string temp = getMdate(wkcg.wkcng_date);
                 if (!datelist.Contains(temp))
                     datelist.Add(temp);
             }
            return datelist;
        }
        #endregion
        #region  从DateTime类型的记录中取到"yyyy-MM"格式的记录
        /// <summary>
        /// 从DateTime类型的记录中取到"yyyy-MM"格式的记录
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        private string getMdate(string date)
        {
            // DateTime.Parse throws on text it cannot read, so every date field used here must be
            // parseable; any day in month 3 yields text ending in "-03".
            return DateTime.Parse(date).ToString("yyyy-MM");
        }
        #endregion
        #region  取到工人的工作量
        /// <summary>
        /// 取到工人的工作量
        /// </summary>
        /// <param name="wkloadlist"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        private System.Collections.IList getWorkLoad(System.Collections.IList wkloadlist,string date)
        {
            // Keeps the loads whose date, reduced to "yyyy-MM", equals the month key produced by
            // getMdate.
            System.Collections.IList wklist = new System.Collections.ArrayList();
            foreach (WorkerLoad workload in wkloadlist)
            {
                string wdate =DateTime.Parse(workload.wlod_date).ToString("yyyy-MM");
                if (wdate == date)
                    wklist.Add(workload);
            }
            return wklist;

        }
        #endregion
        #region workermonthsagy 中取到指定月份的记录
        /// <summary>
        /// workermonthsagy 中取到指定月份的记录
        /// </summary>
        /// <param name="wms"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        private System.Collections.IList getWorkMonthSalary(System.Collections.IList wms,string date)
        {
            // Same month filter, applied to month-salary records by their end date.
            System.Collections.IList monthstagy=new System.Collections.ArrayList();
            foreach(WorkerMounthSalary wkms in wms)
            {
                string wdate = DateTime.Parse(wkms.wkMsly_enddate).ToString("yyyy-MM");
                if(wdate==date)
                    monthstagy.Add(wkms);
            }
            return monthstagy;
        }
        #endregion
        #region  取到workpay中的指定月份的记录:
        /// <summary>
        /// 取到workpay中的指定月份的记录:
        /// </summary>
        /// <param name="wpy"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        private System.Collections.IList getWkPay(System.Collections.IList wpy, string date)
        {
            // Same month filter, applied to pay records by wkpay_date.
            System.Collections.IList workpay = new System.Collections.ArrayList();
            foreach (WorkerPay wkms in wpy)
            {
                string wdate = DateTime.Parse(wkms.wkpay_date).ToString("yyyy-MM");
                if (wdate == date)
                    workpay.Add(wkms);
            }
            return workpay;
        }
        #endregion
        #region  取到workercharge 中的指定月份的记录
        /// <summary>
        /// 取到workercharge 中的指定月份的记录
        /// </summary>
        /// <param name="wcrg"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        private System.Collections.IList getWkCrg(System.Collections.IList wcrg, string date)
        {
            // Same month filter, applied to charge records by wkcng_date.
            System.Collections.IList monthsgChrg = new System.Collections.ArrayList();
            foreach (WorkerCharge wkms in wcrg)
            {
                string wdate = DateTime.Parse(wkms.wkcng_date).ToString("yyyy-MM");
                if (wdate == date)
                    monthsgChrg.Add(wkms);
            }
            return monthsgChrg;
        }
        #endregion
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only when disposing managed resources, then lets the
            // base form dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region WorkerStageStat
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "WorkerStageStat";
        }
        #endregion

    }
}
