/*
 * Builds a month-by-month project cost table. On load it runs twelve queries into an ItemView,
 * which folds them into a Hashtable keyed by month with decimal arrays as values. Those arrays are
 * then laid out in grid1 as a title row, a header row, one row per month in date order, and a
 * final total row. The sort handlers keep the chosen row selected after a column sort. Search,
 * update, print and stretch all act on the same grid1 and ItemView, and update simply reruns the
 * whole load.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Cost.IDAL;
using Cost.Factory;
using Cost.Model;
using Cost.BLL;
using Cost.BLL.frm;
using SourceGrid;
using SourceGrid.Cells.Controllers;
using SourceGrid.Cells;
using Cost.Model.FixAssetsFctn;

namespace Cost.ModelFrm
{
    /// <summary>
    /// 项目成本综合统计。
    /// </summary>
    public partial class ProjectStat : Form
    {
        /// <summary>
        /// Receives the queried lists, fills grid1hash, formats money values, supplies the search
        /// view table and computes totals for the search callback.
        /// </summary>
        ItemView itv = new ItemView();

        /// <summary>
        /// 点数据列排序后滚动到的行
        /// </summary>
        private SourceGrid.Grid.GridRow _sortbeforerow;
        /// <summary>
        /// Created once in the constructor and reused for every query on each load and reload.
        /// </summary>
        private IActionTemplate _iact;

        //数据全集
        System.Collections.Hashtable grid1hash = new Hashtable();//月-数值
        //被选中的数据
        IList cdslist;
        
        /// <summary>
        /// 求和列
        /// </summary>
        int[] totlcolumn;
        /// <summary>
        /// One view instance is shared by every data cell set through SetGridCellValue; the title,
        /// header and total cells do not use it.
        /// </summary>
        private CellBackColorAlternate viewNormal = new CellBackColorAlternate(Color.White, Color.WhiteSmoke);

        public ProjectStat()
        {
            InitializeComponent();

            // Use it for datasource change and sorting grid columns.
            // 用于数据源更改和对网格列排序。
            grid1.SortingRangeRows += new SourceGrid.SortRangeRowsEventHandler(this.grid1_SortingRangeRows);
            // SortingRangeRows fires before the rows move and SortedRangeRows after, so the row
            // captured in the first handler can be found again in the second.
            grid1.SortedRangeRows += new SourceGrid.SortRangeRowsEventHandler(this.grid1_SortedRangeRows);

            // Set on the Grid type itself, so it applies to every SourceGrid grid in the process;
            // the title row built in InitGrid1 spans 20 columns.
            SourceGrid.Grid.MaxSpan = 40;

            _iact = Cost.Factory.DBFactory.CreateAction();
            _iact.UserOldSession = true;

        }

        #region 网格自动向下滚动

        /// <summary>
        /// After sorting, the selection still holds the old index, which now points to a different
        /// row. That index is deselected and the remembered row's new index is selected instead.
        /// </summary>
        private void grid1_SortedRangeRows(object sender, SourceGrid.SortRangeRowsEventArgs e)
        {
            SourceGrid.Grid grid = (SourceGrid.Grid)sender;

            int[] rowsSelected = grid.Selection.GetSelectionRegion().GetRowsIndex();
            // Does nothing until a sort has captured a row, or when nothing is selected now.
            if (_sortbeforerow != null && rowsSelected.Length > 0)
            {

                int lastsortedrow = grid.Rows.IndexOf(_sortbeforerow);
                grid.Selection.SelectRow(rowsSelected[0], false);
                grid.Selection.SelectRow(lastsortedrow, true);
            }
        }

        /// <summary>
        /// Stores the row object rather than its index, because the index changes once the rows are
        /// reordered.
        /// </summary>
        private void grid1_SortingRangeRows(object sender, SourceGrid.SortRangeRowsEventArgs e)
        {
            // The header's comparer must implement IGridCompare, which is why headers are built by
            // CreateHeader; any other comparer would make this cast throw InvalidCastException.
            IGridCompare icom = (IGridCompare)e.CellComparer;
            icom.Asc = e.Ascending;

            SourceGrid.Grid grid = (SourceGrid.Grid)sender;
            int[] rowsSelected = grid.Selection.GetSelectionRegion().GetRowsIndex();
            if (rowsSelected.Length > 0)
            {
                _sortbeforerow = grid.Rows[rowsSelected[0]];
            }
        }
        #endregion

        #region 公共：创建新表头
        /// <summary>
        /// 创建可排序的表头
        /// </summary>
        /// <param name="headname">表头文字</param>
        private SourceGrid.Cells.ColumnHeader CreateHeader(string headname)
        {
            SourceGrid.Cells.ColumnHeader chead = new SourceGrid.Cells.ColumnHeader(headname);
            //它准备网格排序。
            chead.SortComparer = CompareFactory.GridxCompare();
            return chead;
        }
        #endregion

        #region 公共; 设置Grid单元格的值和背景颜色
        /// <summary>
        /// Replaces the cell at that position with a new one, so the view must be assigned again
        /// each time; a null value gives an empty cell.
        /// </summary>
        private void SetGridCellValue(SourceGrid.Grid gridx, int row, int col, object value)
        {
            gridx[row, col] = new SourceGrid.Cells.Cell(value);
            gridx[row, col].View = viewNormal;
        }
        #endregion

        #region 公共:GRID设置

        /// <summary>
        /// The first two rows (title and headers) and the first two columns (row number and hidden
        /// key) stay fixed while scrolling. A click selects a single whole row.
        /// </summary>
        void SetGridXStyle(SourceGrid.Grid gridx)
        {
            //设置表格的排列方式
            gridx.RowsCount = 1;
            gridx.FixedRows = 2;
            gridx.FixedColumns = 2;
            gridx.SelectionMode = SourceGrid.GridSelectionMode.Row;
            //设置表格的边框
            DevAge.Drawing.RectangleBorder border = gridx.Selection.Border;
            border.SetWidth(0);
            gridx.Selection.Border = border;
            //关闭shift和ctrl多选
            gridx.Selection.EnableMultiSelection = false;

        }
        #endregion

        /// <summary>
        /// Also serves as the reload path: the update button, its side button and its menu item
        /// call it with null arguments. The hash is cleared first so months from a previous load do
        /// not remain.
        /// </summary>
        private void ProjectStat_Load(object sender, EventArgs e)
        {
            #region 获得初始数据，并显示GRID

            grid1hash.Clear();

            //统计内容
            itv.WorkerLoadList = _iact.ListQuery(@" from WorkerLoad");//劳务分包
            itv.WorkerMounthSalaryList = _iact.ListQuery("from WorkerMounthSalary");//月生产工资表
            itv.WorkerPayList = _iact.ListQuery("from WorkerPay");//农民工支出表
            itv.WorkerChargeList = _iact.ListQuery("from WorkerCharge");//农民工借款表
            itv.ExtenDocumentList = _iact.ListQuery("from ExtenDocument");//报销管理
            itv.MaterialStorageFatherList = _iact.ListQuery("from MaterialStorageFather");//材料入库表
            itv.MaterialReturnFatherList = _iact.ListQuery("from MaterialReturnFather");//材料退货表
            itv.DepreciationFixAstList = _iact.ListQuery("from DepreciationFixAst");//固定资产折旧表
            itv.BrowMachineFatherList = _iact.ListQuery("from BrowMachineFather");//设备租赁表
            itv.OtherexpensesList = _iact.ListQuery("from Otherexpenses");//其他支出表
            itv.SingletaxesfeesList = _iact.ListQuery("from Singletaxesfees");//税费表
            itv.SinglecollectionList = _iact.ListQuery("from Singlecollection");//收入表

            #region 添加总计

            // InitGrid1 expects every key to be a month string and every value a decimal array of
            // at least 17 entries.
            itv.TotalProject(grid1hash);
            #endregion

            #region grid1

            this.InitGrid1();
            #endregion

            // The designer leaves the box unchecked, so the first load raises CheckStateChanged
            // and stretches the columns. On a reload the box is already checked, so no event
            // fires.
            this.checkstretch.Checked = true;
            #endregion
        }

        /// <summary>
        /// Example with 3 months: RowsCount becomes 4, and inserting the title row makes 5 (row 0
        /// title, row 1 headers, rows 2 to 4 months). The total row is then appended as row 5.
        /// </summary>
        private void InitGrid1()
        {
            SetGridXStyle(grid1);

            grid1.ColumnsCount = 20;

            grid1.RowsCount = grid1hash.Count + 1;

            //表头文字居中
            SourceGrid.Cells.Views.Cell titleview = new SourceGrid.Cells.Views.Cell();
            titleview.TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter;

            grid1.Rows.Insert(0);
            grid1[0, 0] = new Cell("工程核算");
            grid1[0, 0].ColumnSpan = grid1.ColumnsCount;
            grid1[0, 0].View = titleview;

            grid1.Columns[0].AutoSizeMode = SourceGrid.AutoSizeMode.EnableAutoSize;
            grid1.Columns[0].Width = 35;//0名称-宽35
            //固定0和1

            grid1[1, 0] = CreateHeader(null);
            grid1[1, 1] = CreateHeader("主键");
            grid1[1, 2] = CreateHeader("月份");
            grid1[1, 3] = CreateHeader("日工工数");
            grid1[1, 4] = CreateHeader("日工折款");
            grid1[1, 5] = CreateHeader("包工金额");
            grid1[1, 6] = CreateHeader("人工支出");
            grid1[1, 7] = CreateHeader("工人支款");
            grid1[1, 8] = CreateHeader("工人扣款");
            grid1[1, 9] = CreateHeader("应付工资");
            grid1[1, 10] = CreateHeader("分包");
            grid1[1, 11] = CreateHeader("材料入库");
            grid1[1, 12] = CreateHeader("材料退货");
            grid1[1, 13] = CreateHeader("固定资产折旧");
            grid1[1, 14] = CreateHeader("设备租赁");
            grid1[1, 15] = CreateHeader("其他支出");
            grid1[1, 16] = CreateHeader("税费");
            grid1[1, 17] = CreateHeader("费用合计");
            grid1[1, 18] = CreateHeader("收入总和");
            grid1[1, 19] = CreateHeader("利润");


            grid1.Columns[1].Visible = false;
            itv.CreateViewCol(grid1, 1, 1);

            {
                // Kept in totlcolumn so that addTotleRowEvent can recompute totals after a search.
                this.totlcolumn = itv.GetColumnList(new int[] { 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19 });

                #region 加合计
                int row_i;
                decimal values_sum_1 = 0;
                decimal values_sum_2 = 0;
                decimal values_sum_3 = 0;
                decimal values_sum_4 = 0;
                decimal values_sum_5 = 0;
                decimal values_sum_6 = 0;
                decimal values_sum_7 = 0;
                decimal values_sum_8 = 0;
                decimal values_sum_9 = 0;
                decimal values_sum_10 = 0;

                decimal values_sum_11 = 0;
                decimal values_sum_12 = 0;
                decimal values_sum_13 = 0;
                decimal values_sum_14 = 0;
                decimal values_sum_15 = 0;
                decimal values_sum_16 = 0;
                decimal values_sum_17 = 0;
                row_i = 2;
                // SortedList copies the hash entries in date-comparer order, so rows do not follow
                // Hashtable order. If the comparer ranks two distinct keys as equal, the
                // SortedList constructor throws ArgumentException.
                foreach (string monthkey in new SortedList(grid1hash, CompareFactory.SortDateCompare()).Keys)
                {
                    // Entry k goes to column k + 3 and to values_sum_{k+1}; for example, dvals[0]
                    // fills column 3 and dvals[16] fills column 19.
                    decimal[] dvals = grid1hash[monthkey] as decimal[];

                    values_sum_1 += dvals[0];
                    values_sum_2 += dvals[1];
                    values_sum_3 += dvals[2];
                    values_sum_4 += dvals[3];
                    values_sum_5 += dvals[4];
                    values_sum_6 += dvals[5];
                    values_sum_7 += dvals[6];
                    values_sum_8 += dvals[7];
                    values_sum_9 += dvals[8];
                    values_sum_10 += dvals[9];

                    values_sum_11 += dvals[10];
                    values_sum_12 += dvals[11];
                    values_sum_13 += dvals[12];
                    values_sum_14 += dvals[13];
                    values_sum_15 += dvals[14];
                    values_sum_16 += dvals[15];
                    values_sum_17 += dvals[16];

                    // A running number: row 2 shows 1, row 3 shows 2.
                    SetGridCellValue(grid1, row_i, 0, row_i - 1);
                    SetGridCellValue(grid1, row_i, 1, null);
                    SetGridCellValue(grid1, row_i, 2, monthkey);
                    // getval and getvalFmt leave zero cells blank. Columns passed through
                    // getvalFmt are shown in money format, the rest as plain decimals.
                    SetGridCellValue(grid1, row_i, 3, getval(dvals[0]));
                    SetGridCellValue(grid1, row_i, 4, getvalFmt(dvals[1]));
                    SetGridCellValue(grid1, row_i, 5, getvalFmt(dvals[2]));
                    SetGridCellValue(grid1, row_i, 6, getval(dvals[3]));
                    SetGridCellValue(grid1, row_i, 7, getvalFmt(dvals[4]));
                    SetGridCellValue(grid1, row_i, 8, getvalFmt(dvals[5]));
                    SetGridCellValue(grid1, row_i, 9, getvalFmt(dvals[6]));
                    SetGridCellValue(grid1, row_i, 10, getval(dvals[7]));
                    SetGridCellValue(grid1, row_i, 11, getval(dvals[8]));
                    SetGridCellValue(grid1, row_i, 12, getval(dvals[9]));
                    SetGridCellValue(grid1, row_i, 13, getvalFmt(dvals[10]));
                    SetGridCellValue(grid1, row_i, 14, getval(dvals[11]));
                    SetGridCellValue(grid1, row_i, 15, getvalFmt(dvals[12]));
                    SetGridCellValue(grid1, row_i, 16, getvalFmt(dvals[13]));
                    SetGridCellValue(grid1, row_i, 17, getvalFmt(dvals[14]));
                    SetGridCellValue(grid1, row_i, 18, getvalFmt(dvals[15]));
                    SetGridCellValue(grid1, row_i, 19, getvalFmt(dvals[16]));

                    row_i++;
                }

                int count_i;

                {
                    count_i = grid1.RowsCount;
                    // Appended after the last month row. Unlike month cells, these sums are
                    // written even when they are zero and do not get the alternating view.
                    grid1.Rows.Insert(count_i);
                    grid1[count_i, 0] = new Cell("合计");
                    // The label covers the row number, hidden key and month columns.
                    grid1[count_i, 0].ColumnSpan = 3;


                    grid1[count_i, 3] = new Cell(values_sum_1);
                    grid1[count_i, 4] = new Cell(itv.GetMoneyFormat(values_sum_2));
                    grid1[count_i, 5] = new Cell(itv.GetMoneyFormat(values_sum_3));
                    grid1[count_i, 6] = new Cell(values_sum_4);
                    grid1[count_i, 7] = new Cell(itv.GetMoneyFormat(values_sum_5));
                    grid1[count_i, 8] = new Cell(itv.GetMoneyFormat(values_sum_6));
                    grid1[count_i, 9] = new Cell(itv.GetMoneyFormat(values_sum_7));
                    grid1[count_i, 10] = new Cell(values_sum_8);
                    grid1[count_i, 11] = new Cell(values_sum_9);
                    grid1[count_i, 12] = new Cell(values_sum_10);
                    grid1[count_i, 13] = new Cell(itv.GetMoneyFormat(values_sum_11));
                    grid1[count_i, 14] = new Cell(values_sum_12);
                    grid1[count_i, 15] = new Cell(itv.GetMoneyFormat(values_sum_13));
                    grid1[count_i, 16] = new Cell(itv.GetMoneyFormat(values_sum_14));
                    grid1[count_i, 17] = new Cell(itv.GetMoneyFormat(values_sum_15));
                    grid1[count_i, 18] = new Cell(itv.GetMoneyFormat(values_sum_16));
                    grid1[count_i, 19] = new Cell(itv.GetMoneyFormat(values_sum_17));

                    // Runs after every row exists, so the widths also fit the totals.
                    grid1.AutoSizeCells();
                }
            }
            #endregion
        }

        private object getval(decimal val)
        {
            if (val == 0)
                return null;

            return val;
        }

        #region 格式化格式显示

        /// <summary>
        /// Follows the same zero rule as getval, but non-zero amounts go through GetMoneyFormat.
        /// </summary>
        private object getvalFmt(decimal val)
        {
            if (val == 0)
                return null;

            return itv.GetMoneyFormat(val);
        }
        #endregion

        #region 查询统计

        private void linklabsearch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Created on first use and kept in the field, so conditions chosen earlier return in
            // the next dialog; a reload does not clear them.
            if (cdslist == null)
                cdslist = new System.Collections.ArrayList();

            FrmSingleSearchView frm = new FrmSingleSearchView(itv.ViewHash, grid1, new EventHandler(addTotleRowEvent), cdslist, this.searchtextlab, this.orginlab);
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // An empty condition list after OK means no filter, so the label reverts to 全部.
                if (cdslist.Count <= 0)
                {
                    this.searchtextlab.Text = "全部";
                }
            }
        }

        /// <summary>
        /// Called back by the search dialog; recomputes the totals over the columns saved in
        /// totlcolumn.
        /// </summary>
        private void addTotleRowEvent(object sender, EventArgs e)
        {
            itv.TotelColumn(this.grid1, this.totlcolumn);
        }
        #endregion

        /// <summary>
        /// All queries run again and grid1 is rebuilt from scratch.
        /// </summary>
        private void btnupdate_Click(object sender, EventArgs e)
        {
            this.ProjectStat_Load(null, null);
        }
        #region 打印Grid表
        private void btnprint_Click(object sender, EventArgs e)
        {
            // The dialog gets this empty queue and grid1, and the same queue then goes to
            // Print_Grids, so whatever the dialog enqueues is what gets printed.
            Queue grids = new Queue();

            StatPrintSetting frm = new StatPrintSetting(grids, grid1);
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                GridPrint gp = new GridPrint(null, null);
                gp.Print_Grids(grids, itv.findPanel(this.Parent), this);
            }
        }
        #endregion

        /// <summary>
        /// Re-sizes the cells straight after the switch so the new mode shows at once.
        /// </summary>
        private void checkstretch_CheckStateChanged(object sender, EventArgs e)
        {
            this.grid1.AutoStretchColumnsToFitWidth = checkstretch.Checked;
            this.grid1.AutoSizeCells();
        }
    }
}
