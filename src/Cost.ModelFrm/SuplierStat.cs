/*
 * Shows a supplier payables summary in grid1 and, for the selected supplier, a detail list of
 * documents in grid2. Frm_Load first caches every payment whose payer type is supplier in
 * itv.Singlepaymentlist, then loads all suppliers and passes them to InitGrid1. InitGrid1 calls
 * SetValue, which fills wkhash (supplier id to Supplier) and splhash (per-supplier amounts from
 * itv.SetSupMoney), then writes one row per supplier plus a total row. It finishes by showing the
 * first supplier in grid2. Clicking a grid1 row reads the hidden id in column 1 and rebuilds grid2
 * through InitGrid2, which needs the payment list set by Frm_Load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cost.Model;
using Cost.Model.Fctn;
using Cost.IDAL;
using Cost.Enum;
using Cost.Model.FinanceFctn;
using System.Reflection;
using SourceGrid.Cells.Views;
using Cost.Model.FixAssetsFctn;
using Cost.Model.MachineFctn;
using Cost.Model.MaterialFctn;

namespace Cost.ModelFrm
{
    public class SuplierStat : Cost.BLL.frm.FrmGridTwo
    {
        private IContainer components;

        /// <summary>
        /// Criteria object built in Frm_Load to query supplier payments; kept as a field but only
        /// used during loading.
        /// </summary>
        private ICriteriaTemplate _ict;

        //总和列
        int[] totlcolumn;

        /// <summary>
        /// Maps splr_id to its Supplier; InitGrid1 and the click handler look suppliers up here by
        /// the id stored in hidden column 1.
        /// </summary>
        private Hashtable wkhash = new Hashtable();

        /// <summary>
        /// Maps each supplier key to a decimal[3] of business, paid and unpaid amounts; InitGrid1
        /// reads the keys as int and looks the same key up in wkhash.
        /// </summary>
        private Hashtable splhash = new Hashtable();

        /// <summary>
        /// Shared helper holding the cached payment list, money formatting and total-row support;
        /// the same instance serves both grids and the search view.
        /// </summary>
        private ItemView itv = new ItemView();

        public SuplierStat()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 增加右键事件
        /// <summary>
        /// 增加总和列事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void addTotleRowEvent(object sender, EventArgs e)
        {
            // Reuses the column indexes computed in InitGrid1, so this only has meaning after the
            // grid has been built.
            itv.TotelColumn(grid1, totlcolumn);
        }

        /// <summary>
        /// 覆盖基类
        /// </summary>
        /// <returns></returns>
        protected override FrmSingleSearchView getFssV()
        {
            // Passes addTotleRowEvent as a handler so the search view can call back into this form
            // to add the total row on grid1.
            FrmSingleSearchView tmpFssV = new FrmSingleSearchView(itv.ViewHash, grid1, new EventHandler(this.addTotleRowEvent), this.cdslist, this.searchtextlab, this.orginlab);
            return tmpFssV;
        }

        #endregion 增加右键事件

        /// <summary>
        /// 行改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void gd1celldbclick_grid1clck(object sender, EventArgs e)
        {
            // The sender is expected to be the SourceGrid cell context of the clicked cell; only
            // its starting row is used.
            SourceGrid.CellContext cc = (SourceGrid.CellContext)sender;
            int row = cc.CellRange.Start.Row;
            //供应商
            Supplier spl = wkhash[grid1[row, 1].Value] as Supplier;
            InitGrid2(spl);
        }

        protected override void Frm_Load(object sender, EventArgs e)
        {
            // Cleared before SetValue because SetValue uses Hashtable.Add, which throws on a key
            // that is already present.
            wkhash.Clear();
            Type sptype = Assembly.Load("Cost.Model.FinanceFctn").GetType("Cost.Model.FinanceFctn.Singlepayment");
            _ict = _iact.CreateCriteria(sptype);
            // Keeps only payments whose payer type equals the supplier label; InitGrid2 later
            // filters this list again by supplier id.
            _ict.AddExpression("spy_fktype", "供应商", EnurmSymble.Equal);
            IList splist=_ict.List();
            // Must be stored before InitGrid1 runs, because InitGrid1 ends by calling InitGrid2,
            // which reads this list.
            itv.Singlepaymentlist = splist;

            Type splrtype = Assembly.Load("Cost.Model.Fctn").GetType("Cost.Model.Fctn.Supplier");
            IList splrlist = _iact.List(splrtype);
            InitGrid1(splrlist);
            this.checkstretch.Checked = true;
        }

        private void InitGrid1(IList objlist)
        {
            // Fills splhash and wkhash first; the row count and every data row below depend on
            // them.
            SetValue(objlist);
            SetGridXStyle(grid1);
            grid1.ColumnsCount = 7;
            // With n suppliers this sets n + 1 rows, and the insert at row 0 adds one more: rows 0
            // and 1 are title and header, rows 2 to n + 1 hold data. For 3 suppliers the grid has
            // 5 rows before the total row is added.
            grid1.RowsCount = splhash.Count + 1;
            SourceGrid.Cells.Views.Cell view = new SourceGrid.Cells.Views.Cell();
            view.TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter;
            this.grid1.Rows.Insert(0);
            grid1[0, 0] = new SourceGrid.Cells.Cell("供应商汇总");
            grid1[0, 0].ColumnSpan = this.grid1.ColumnsCount;
            grid1[0, 0].View = view;
            grid1.Columns[0].AutoSizeMode = SourceGrid.AutoSizeMode.MinimumSize;
            grid1.Columns[0].Width = 35;
            grid1[1, 0] = base.CreateHeader(null);
            grid1[1, 1] = base.CreateHeader("主键");
            grid1[1, 2] = base.CreateHeader("供应商编号");
            grid1[1, 3] = base.CreateHeader("供应商名称");
            grid1[1, 4] = base.CreateHeader("业务金额");
            grid1[1, 5] = base.CreateHeader("已付金额");
            grid1[1, 6] = base.CreateHeader("未付金额");
            // Hides the id column; it still holds splr_id for the click handler and the first-row
            // lookup.
            grid1[1, 1].Column.Visible = false;
            //生成视图
            itv.CreateViewCol(grid1, 1, 1);
            totlcolumn = itv.GetColumnList(4, 5, 6);
            //合计
            decimal orgmoney = 0;
            decimal paidmoney = 0;
            decimal willmoney = 0;
            // Data starts at row 2, below the title and header; column 0 shows i - 1 as a 1-based
            // row number.
            int i = 2;
            // Rows follow Hashtable enumeration order, not the order of the supplier list.
            foreach (int k in splhash.Keys)
            {
                Supplier spl = wkhash[k] as Supplier;
                decimal[] tmpdecarr = splhash[k] as decimal[];
                orgmoney += tmpdecarr[0];//业务
                paidmoney += tmpdecarr[1];//已付
                willmoney += tmpdecarr[2];//未付
                base.SetGridCellValue(grid1, i, 0, i - 1);
                base.SetGridCellValue(grid1, i, 1, spl.splr_id);
                base.SetGridCellValue(grid1, i, 2, spl.splr_num);
                base.SetGridCellValue(grid1, i, 3, spl.splr_name);
                base.SetGridCellValue(grid1, i, 4, itv.GetMoneyFormat(tmpdecarr[0]));
                base.SetGridCellValue(grid1, i, 5, itv.GetMoneyFormat(tmpdecarr[1]));
                base.SetGridCellValue(grid1, i, 6, itv.GetMoneyFormat(tmpdecarr[2]));
                i++;
            }

            //合计
            int row = this.grid1.RowsCount;
            grid1.Rows.Insert(row);
            grid1[row, 0] = new SourceGrid.Cells.Cell("合计");//总金额
            // The label spans columns 0 to 3 so the three totals line up under the money columns 4
            // to 6.
            grid1[row, 0].ColumnSpan = 4;
            grid1[row, 4] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(orgmoney));//总金额
            grid1[row, 5] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(paidmoney));//已付
            grid1[row, 6] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(willmoney));//未付
            this.grid1.AutoSizeCells();
            // After the total row the grid has n + 3 rows, so more than 3 means at least one
            // supplier row exists at row 2.
            if (grid1.RowsCount > 3)
            {
                Supplier spl = wkhash[grid1[2, 1].Value] as Supplier;
                InitGrid2(spl);
            }
        }



        private void InitGrid2(Supplier spl)
        {
            // typehash is filled again below with every document listed for this supplier, so
            // earlier entries are removed first.
            this.typehash.Clear();
            SetGridXStyle(grid2);
            grid2.ColumnsCount = 9;
            SourceGrid.Cells.Views.Cell view = new SourceGrid.Cells.Views.Cell();
            view.TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter;
            this.grid2.Rows.Insert(0);
            grid2[0, 0] = new SourceGrid.Cells.Cell("供应商" + spl.splr_name + "明细");
            grid2[0, 0].ColumnSpan = this.grid2.ColumnsCount;
            grid2[0, 0].View = view;
            grid2.Columns[0].AutoSizeMode = SourceGrid.AutoSizeMode.MinimumSize;
            grid2.Columns[0].Width = 35;
            grid2[1, 0] = base.CreateHeader(null);
            grid2[1, 1] = base.CreateHeader("主键");
            grid2[1, 2] = base.CreateHeader("业务日期");
            grid2[1, 3] = base.CreateHeader("单据类型");
            grid2[1, 4] = base.CreateHeader("单据编号");
            grid2[1, 5] = base.CreateHeader("业务金额");
            grid2[1, 6] = base.CreateHeader("已付金额");
            grid2[1, 7] = base.CreateHeader("未付金额");
            grid2[1, 8] = base.CreateHeader("type");
            // Columns 1 and 8 are hidden; column 1 holds the document id and column 8 its ToString
            // text.
            grid2[1, 1].Column.Visible = false;
            grid2[1, 8].Column.Visible = false;
            // As in grid1, rows 0 and 1 are title and header, and each document adds one row
            // before its cells are written at index i.
            int i = 2;
            decimal orgmoney = 0;
            decimal paidmoney = 0;
            decimal willmoney = 0;
            //固定资产购置
            IList tmpilist = spl.PurchaseFixedAssetss;
            foreach (PurchaseFixedAssets pfa in tmpilist)
            {
                itv.AddTypeHash(pfa.pcsfa_id, pfa, this.typehash);
                grid2.RowsCount += 1;
                base.SetGridCellValue(grid2, i, 0, i - 1);
                base.SetGridCellValue(grid2, i, 1, pfa.pcsfa_id);
                base.SetGridCellValue(grid2, i, 2, pfa.pcsfa_date);
                base.SetGridCellValue(grid2, i, 3, "固定资产购置");
                base.SetGridCellValue(grid2, i, 4, pfa.pcsfa_num);
                base.SetGridCellValue(grid2, i, 5, itv.GetMoneyFormat(pfa.pcsfa_money));
                orgmoney += pfa.pcsfa_money;
                base.SetGridCellValue(grid2, i, 6, itv.GetMoneyFormat(pfa.pcsfa_paied));
                paidmoney += pfa.pcsfa_paied;
                base.SetGridCellValue(grid2, i, 7, itv.GetMoneyFormat(pfa.pcsfa_willpay));
                willmoney += pfa.pcsfa_willpay;
                base.SetGridCellValue(grid2, i, 8, pfa.ToString());
                i++;
            }
            //机械租赁
            tmpilist = spl.BrowMachineFathers;
            foreach (BrowMachineFather bmf in tmpilist)
            {
                itv.AddTypeHash(bmf.bwmcnf_id, bmf, this.typehash);
                grid2.RowsCount += 1;
                base.SetGridCellValue(grid2, i, 0, i - 1);
                base.SetGridCellValue(grid2, i, 1, bmf.bwmcnf_id);
                base.SetGridCellValue(grid2, i, 2, bmf.bwmcnf_date);
                base.SetGridCellValue(grid2, i, 3, "机械设备租赁");
                base.SetGridCellValue(grid2, i, 4, bmf.bwmcnf_num);
                base.SetGridCellValue(grid2, i, 5, itv.GetMoneyFormat(bmf.bwmcnf_money));
                orgmoney += bmf.bwmcnf_money;
                base.SetGridCellValue(grid2, i, 6, itv.GetMoneyFormat(bmf.bwmcnf_paied));
                paidmoney += bmf.bwmcnf_paied;
                base.SetGridCellValue(grid2, i, 7, itv.GetMoneyFormat(bmf.bwmcnf_willpay));
                willmoney += bmf.bwmcnf_willpay;
                base.SetGridCellValue(grid2, i, 8, bmf.ToString());
                i++;
            }
            //材料退货
            tmpilist = spl.MaterialReturnFathers;
            foreach (MaterialReturnFather mrf in tmpilist)
            {
                itv.AddTypeHash(mrf.mtrrtf_id, mrf, this.typehash);
                grid2.RowsCount += 1;
                base.SetGridCellValue(grid2, i, 0, i - 1);
                base.SetGridCellValue(grid2, i, 1, mrf.mtrrtf_id);
                base.SetGridCellValue(grid2, i, 2, mrf.mtrrtf_date);
                base.SetGridCellValue(grid2, i, 3, "材料退货");
                base.SetGridCellValue(grid2, i, 4, mrf.mtrrtf_num);
                // Returns count against the supplier: each amount is shown negated and subtracted
                // from the totals. A return of 500 shows -500 and lowers the business total by
                // 500.
                base.SetGridCellValue(grid2, i, 5, itv.GetMoneyFormat(mrf.mtrrtf_money * -1));
                orgmoney -= mrf.mtrrtf_money;
                base.SetGridCellValue(grid2, i, 6, itv.GetMoneyFormat(mrf.mtrrtf_paied * -1));
                paidmoney -= mrf.mtrrtf_paied;
                base.SetGridCellValue(grid2, i, 7, itv.GetMoneyFormat(mrf.mtrrtf_willpay * -1));
                willmoney -= mrf.mtrrtf_willpay;
                base.SetGridCellValue(grid2, i, 8, mrf.ToString());
                i++;
            }
            //材料入库
            tmpilist = spl.MaterialStorageFathers;
            foreach (MaterialStorageFather msf in tmpilist)
            {
                itv.AddTypeHash(msf.mtrsgf_id, msf, this.typehash);
                grid2.RowsCount += 1;
                base.SetGridCellValue(grid2, i, 0, i - 1);
                base.SetGridCellValue(grid2, i, 1, msf.mtrsgf_id);
                base.SetGridCellValue(grid2, i, 2, msf.mtrsgf_date);
                base.SetGridCellValue(grid2, i, 3, "材料入库");
                base.SetGridCellValue(grid2, i, 4, msf.mtrsgf_num);
                base.SetGridCellValue(grid2, i, 5, itv.GetMoneyFormat(msf.mtrsgf_money));
                orgmoney += msf.mtrsgf_money;
                base.SetGridCellValue(grid2, i, 6, itv.GetMoneyFormat(msf.mtrsgf_paied));
                paidmoney += msf.mtrsgf_paied;
                base.SetGridCellValue(grid2, i, 7, itv.GetMoneyFormat(msf.mtrsgf_willpay));
                willmoney += msf.mtrsgf_willpay;
                base.SetGridCellValue(grid2, i, 8, msf.ToString());
                i++;
            }
            //付款单
            tmpilist = itv.Singlepaymentlist;
            foreach (Singlepayment sp in tmpilist)
            {
                if (spl.splr_id == sp.spy_fkid)
                {
                    itv.AddTypeHash(sp.spy_id, sp, this.typehash);
                    grid2.RowsCount += 1;
                    base.SetGridCellValue(grid2, i, 0, i - 1);
                    base.SetGridCellValue(grid2, i, 1, sp.spy_id);
                    base.SetGridCellValue(grid2, i, 2, sp.spy_date);
                    base.SetGridCellValue(grid2, i, 3, "付款单");
                    base.SetGridCellValue(grid2, i, 4, sp.spy_num);
                    // A payment has no business amount; it raises the paid total and lowers the
                    // unpaid total by the same sum. A payment of 300 adds 300 to paid, subtracts
                    // 300 from unpaid, and shows -300 in the unpaid column.
                    base.SetGridCellValue(grid2, i, 5, null);
                    base.SetGridCellValue(grid2, i, 6, itv.GetMoneyFormat(sp.spy_money));
                    paidmoney += sp.spy_money;
                    willmoney -= sp.spy_money;
                    base.SetGridCellValue(grid2, i, 7, itv.GetMoneyFormat(sp.spy_money * -1));
                    base.SetGridCellValue(grid2, i, 8, sp.ToString());
                    i++;
                }
            }
            //其他支出
            tmpilist = spl.Otherexpensess;
            foreach (Otherexpenses oxp in tmpilist)
            {
                itv.AddTypeHash(oxp.otexps_id, oxp, this.typehash);
                grid2.RowsCount += 1;
                base.SetGridCellValue(grid2, i, 0, i - 1);
                base.SetGridCellValue(grid2, i, 1, oxp.otexps_id);
                base.SetGridCellValue(grid2, i, 2, oxp.otexps_date);
                base.SetGridCellValue(grid2, i, 3, "其他支出");
                base.SetGridCellValue(grid2, i, 4, oxp.otexps_num);
                base.SetGridCellValue(grid2, i, 5, itv.GetMoneyFormat(oxp.otexps_money));
                orgmoney += oxp.otexps_money;
                base.SetGridCellValue(grid2, i, 6, itv.GetMoneyFormat(oxp.otexps_paied));
                paidmoney += oxp.otexps_paied;
                base.SetGridCellValue(grid2, i, 7, itv.GetMoneyFormat(oxp.otexps_willpay));
                willmoney += oxp.otexps_willpay;
                base.SetGridCellValue(grid2, i, 8, oxp.ToString());
                i++;
            }
            //合计
            {
                int row = grid2.RowsCount;
                grid2.Rows.Insert(row);
                grid2[row, 0] = new SourceGrid.Cells.Cell("合计");
                // The label covers columns 0 to 4, leaving the totals under the money columns 5 to
                // 7.
                grid2[row, 0].ColumnSpan = 5;
                grid2[row, 5] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(orgmoney));
                grid2[row, 6] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(paidmoney));
                grid2[row, 7] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(willmoney));
                // The unpaid total spans into hidden column 8 so the total row has no separate
                // cell in that column.
                grid2[row, 7].ColumnSpan = 2;
                this.grid2.AutoSizeCells();
            }
        }

        private void SetValue(IList objlist)
        {
            // Only splhash is cleared here; wkhash is cleared by Frm_Load, so a second call
            // without that clear would hit duplicate keys.
            splhash.Clear();
            foreach (Supplier spl in objlist)
            {
                // itv.SetSupMoney computes this supplier's amounts into splhash; InitGrid1 reads
                // them back as a three-element decimal array.
                itv.SetSupMoney(spl, splhash);
                // Hashtable.Add throws if two suppliers share the same splr_id.
                wkhash.Add(spl.splr_id, spl);
            }
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "SuplierStat";
        }
    }
}
