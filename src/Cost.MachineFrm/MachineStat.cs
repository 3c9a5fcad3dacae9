/*
 * Shows a two-grid machine rental statistics form. On load it lists the Machine type through
 * _iact, keeps only machines with rental detail rows, and shows them in grid1 with per-machine
 * quantity and money from ItemView.getAll plus a money total row. Each listed machine is stored in
 * wkhash under its id, which also sits in hidden column 1, so double-clicking a grid1 row finds
 * the machine and rebuilds grid2 with its rental details and totals. grid2 is first filled with
 * the first listed machine. The summed columns chosen in InitGrid1 are reused by the total-row
 * event handed to the search view.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Cost.BLL;
using Cost.BLL.frm;
using System.Reflection;
using SourceGrid;
using SourceGrid.Cells.Views;
using SourceGrid.Cells;
using Cost.Model;
using Cost.Model.MachineFctn;
using System.Collections.Generic;

namespace Cost.MachineFrm
{
    public class MachineStat : FrmGridTwo
    {
        
        public MachineStat()
        {
        }

        /// <summary>
        /// 身体部分
        /// </summary>
        ItemView itv = new ItemView();
        /// <summary>
        /// Maps machine_id to the Machine shown in grid1, so a row double-click can recover the
        /// full object from the hidden id cell.
        /// </summary>
        Hashtable wkhash = new Hashtable();
        /// <summary>
        /// Set in InitGrid1 from GetColumnList(8), so InitGrid1 has to run before addTotleRowEvent
        /// uses it.
        /// </summary>
        int[] totlcolumn;


        /// <summary>
        /// Recomputes totals over the columns chosen in InitGrid1; the search view built in getFssV
        /// calls this as its callback.
        /// </summary>
        protected override void addTotleRowEvent(object sender, EventArgs e)
        {
            itv.TotelColumn(grid1, totlcolumn);
        }

        protected override FrmSingleSearchView getFssV()
        {
            // Passes ItemView's ViewHash, grid1 and the form's search controls, with
            // addTotleRowEvent as the handler for re-totalling.
            FrmSingleSearchView fs = new FrmSingleSearchView(itv.ViewHash, grid1, new EventHandler(addTotleRowEvent), cdslist, searchtextlab, orginlab);
            return fs;
        }

        /// <summary>
        /// Grid1每行双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void gd1celldbclick_grid1clck(object sender, EventArgs e)
        {
            // The sender is the clicked cell's context; its start row selects the grid1 row, and
            // column 1 of that row holds the machine_id used as the wkhash key.
            CellContext context = (CellContext)sender;
            int currowindex = context.CellRange.Start.Row;
            this.InitGrid2((Machine)wkhash[grid1[currowindex,1].Value]);
        }

        protected override void Frm_Load(object sender, EventArgs e)
        {
            // Cleared so a reload doesn't add the same ids again, which Hashtable.Add rejects.
            wkhash.Clear();
            // Resolves the Machine type by name through reflection on the Cost.Model.MachineFctn
            // assembly and passes it to _iact.List.
            IList objlist = _iact.List(Assembly.Load("Cost.Model.MachineFctn").GetType("Cost.Model.MachineFctn.Machine"));
            this.InitGrid1(objlist);
            checkstretch.Checked = true;
        }

        /// <summary>
        /// 初始化第一个表格
        /// </summary>
        private void InitGrid1(IList objlist)
        {
            // Only machines with at least one rental detail row are listed.
            IList mhlist = getMachine(objlist);
            this.SetGridXStyle(grid1);
            this.grid1.ColumnsCount = 9;
            // One row per machine plus a header row; inserting the title row at 0 below brings it
            // to count+2, so data rows run from 2 to count+1.
            this.grid1.RowsCount = mhlist.Count + 1;
            SourceGrid.Cells.Views.Cell ctxtalign = new SourceGrid.Cells.Views.Cell();
            ctxtalign.TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter;

            //表头行
            grid1.Rows.Insert(0);
            grid1[0, 0] = new SourceGrid.Cells.Cell("机械设备租赁统计");
            this.grid1[0, 0].ColumnSpan = grid1.ColumnsCount;
            this.grid1[0, 0].View = ctxtalign;
            this.grid1.Columns[0].AutoSizeMode = SourceGrid.AutoSizeMode.EnableAutoSize;
            this.grid1.Columns[0].Width = 35;
            //列头
            grid1[1, 0] = CreateHeader(null);
            grid1[1, 1] = CreateHeader("主键");
            grid1[1, 2] = CreateHeader("设备编号");
            grid1[1, 3] = CreateHeader("设备名称");
            grid1[1, 4] = CreateHeader("规格型号");
            grid1[1, 5] = CreateHeader("生产厂家");
            grid1[1, 6] = CreateHeader("单位");
            grid1[1, 7] = CreateHeader("租赁数量");
            grid1[1, 8] = CreateHeader("租赁金额");
            // Column 1 keeps the id for lookups but is hidden from the user.
            this.grid1[1, 1].Column.Visible = false;

            //列视图
            itv.CreateViewCol(grid1, 1, 1);
            //求和列，列数（索引）
            totlcolumn = itv.GetColumnList(8);

            //数据行
            decimal Alltotle = 0;
            // Row i shows mhlist[i-2] and is numbered i-1 in column 0; e.g. row 2 holds the first
            // machine, numbered 1.
            for (int i = 2; i < this.grid1.RowsCount; i++)
            {
                Machine item = mhlist[i - 2] as Machine;
                this.SetGridCellValue(grid1, i, 0, i - 1);
                this.SetGridCellValue(grid1, i, 1,item.machine_id);
                wkhash.Add(item.machine_id, item);//接收信息查看单据
                this.SetGridCellValue(grid1, i, 2,item.machine_num);
                this.SetGridCellValue(grid1, i, 3,item.machine_name);
                this.SetGridCellValue(grid1, i, 4,item.machine_scfctn);
                this.SetGridCellValue(grid1, i, 5,item.machine_prducer);
                if (item.Unit != null)
                {
                    this.SetGridCellValue(grid1, i, 6, item.Unit.unit_name);
                }
                else
                {
                    this.SetGridCellValue(grid1, i, 6, null);
                }
                // itemstat[0] is quantity and itemstat[1] is money; only money goes into the grand
                // total.
                decimal[] itemstat = itv.getAll(item);
                this.SetGridCellValue(grid1, i, 7, itemstat[0]);
                this.SetGridCellValue(grid1, i, 8, itv.GetMoneyFormat(itemstat[1]));
                Alltotle+= itemstat[1];//总金额
            }

            // The total row is appended after the last data row, with its label spanning columns 0
            // to 7 and the money total in column 8.
            int addrowindex = this.grid1.RowsCount;
            grid1.Rows.Insert(addrowindex);//增加一个空行
            this.grid1[addrowindex, 0] = new SourceGrid.Cells.Cell("合计");
            this.grid1[addrowindex, 0].ColumnSpan = 8;
            this.grid1[addrowindex, 8] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(Alltotle));

            //调整列宽
            this.grid1.AutoSizeCells();

            // With no rented machines grid2 is not filled here.
            if (mhlist.Count > 0)//如果存在设备
            {
                InitGrid2((Machine)mhlist[0]);
            }
        }

        /// <summary>
        /// 初始化第2个表格
        /// </summary>
        private void InitGrid2(Machine machine)
        {
            // typehash is rebuilt for each machine shown, so entries for the machine shown before
            // it are dropped.
            typehash.Clear();
            IList blist = machine.BrowMachineSons;
            this.SetGridXStyle(grid2);
            this.grid2.ColumnsCount = 10;
            // count+2 plus the title row inserted below gives count+3 rows; the loop stops at
            // RowsCount-1, so data fills rows 2 to count+1 and row count+2 stays without data
            // before the appended total row.
            this.grid2.RowsCount = blist.Count + 2;
            SourceGrid.Cells.Views.Cell ctxtalign = new SourceGrid.Cells.Views.Cell();
            ctxtalign.TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter;

            //表头行
            grid2.Rows.Insert(0);
            grid2[0, 0] = new SourceGrid.Cells.Cell(machine.machine_num + "明细");
            this.grid2[0, 0].ColumnSpan = grid2.ColumnsCount;
            this.grid2[0, 0].View = ctxtalign;
            this.grid2.Columns[0].AutoSizeMode = SourceGrid.AutoSizeMode.EnableAutoSize;
            this.grid2.Columns[0].Width = 35;
            //列头
            grid2[1, 0] = CreateHeader(null);
            grid2[1, 1] = CreateHeader("主键");//1
            grid2[1, 2] = CreateHeader("租赁日期");
            grid2[1, 3] = CreateHeader("单据类型");
            grid2[1, 4] = CreateHeader("单据编号");
            grid2[1, 5] = CreateHeader("供应商名称");
            grid2[1, 6] = CreateHeader("单价");
            grid2[1, 7] = CreateHeader("数量");
            grid2[1, 8] = CreateHeader("金额");
            grid2[1, 9] = CreateHeader("type");//9
            this.grid2[1, 1].Column.Visible = false;
            // Columns 1 and 9 carry the parent id and its ToString text for lookups and stay
            // hidden.
            this.grid2[1, 9].Column.Visible = false;

            decimal aggx = 0;
            decimal aggj = 0;
            for (int i = 2; i < grid2.RowsCount - 1; i++)
            {
                BrowMachineSon son = blist[i - 2] as BrowMachineSon;
                BrowMachineFather father = son.BrowMachineFather;
                // Each detail's parent rental record goes into typehash; details that share a
                // parent add it only once.
                itv.AddTypeHash(father.bwmcnf_id, father, typehash);//录入类型（父表）

                this.SetGridCellValue(grid2, i, 0, i - 1);
                this.SetGridCellValue(grid2, i, 1,father.bwmcnf_id);//主键
                this.SetGridCellValue(grid2, i, 2,father.bwmcnf_date);
                // Every row gets the batch-rental label, while hidden column 9 holds the parent's
                // ToString text, the same key used in typehash.
                this.SetGridCellValue(grid2, i, 3,"批量租赁");
                this.SetGridCellValue(grid2, i, 4,father.bwmcnf_num);
                this.SetGridCellValue(grid2, i, 5,father.Supplier.splr_name);
                this.SetGridCellValue(grid2, i, 6,itv.GetMoneyFormat(son.bwmcns_price));
                this.SetGridCellValue(grid2, i, 7,son.bwmcns_count);
                // Quantity and money totals are summed from the detail rows shown, not taken from
                // ItemView.getAll.
                aggx += son.bwmcns_count;//总数量
                this.SetGridCellValue(grid2, i, 8,itv.GetMoneyFormat(son.bwmcns_money));
                this.SetGridCellValue(grid2, i, 9, father.ToString());//单据类型
                aggj += son.bwmcns_money;//总金额
            }

            int addrowindex = this.grid2.RowsCount;
            grid2.Rows.Insert(addrowindex);//增加一个空行
            this.grid2[addrowindex, 0] = new SourceGrid.Cells.Cell("合计");
            // The label spans columns 0 to 6, the quantity total sits in 7, and the money total in
            // 8 spans into the hidden column 9.
            this.grid2[addrowindex, 0].ColumnSpan =7;
            this.grid2[addrowindex, 7] = new SourceGrid.Cells.Cell(aggx);
            this.grid2[addrowindex, 8] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(aggj));
            this.grid2[addrowindex, 8].ColumnSpan = 2;

            //调整列宽
            this.grid2.AutoSizeCells();
        }

        /// <summary>
        /// 获取租赁过的设备列表
        /// </summary>
        /// <param name="mhlist"></param>
        /// <returns></returns>
        private IList getMachine(IList mhlist)
        {
            // Builds a new list, leaving the input list unchanged; machines with no rental details
            // are dropped.
            IList returnlist = new ArrayList();
            foreach (Machine item in mhlist)
            {
                if (item.BrowMachineSons.Count > 0)
                {
                    returnlist.Add(item);
                }
            }
            return returnlist;
        }
    }
}
