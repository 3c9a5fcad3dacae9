/*
 * Windows Forms screen that lists subcontractors with payable, paid and unpaid sums in grid1. For
 * the selected subcontractor, grid2 shows its documents, deductions and payments. Frm_Load first
 * loads payments whose spy_fktype is 分包商 into the ItemView helper, then loads every ExtenMaster
 * and builds grid1, which also fills grid2 for the first record. Double-clicking a grid1 row finds
 * that record in wkhash by the id in hidden column 1 and rebuilds grid2. Both totals rows carry 合计
 * in column 0, the marker ItemViewStat.TotelColumn looks for when grid1's totals are recomputed
 * through the search view's callback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevAge.Drawing;
using SourceGrid;
using SourceGrid.Cells;
using Cost.IDAL;
using Cost.Model;
using Cost.Model.ExtenFctn;
using Cost.BLL.frm;
using Cost.Enum;
using System.Collections;
using Cost.Model.FinanceFctn;
using System.Reflection;

namespace Cost.ExtenFrm
{
    public class ExtenStat : FrmGridTwo
    {
        #region 变量

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Criteria for the payment query, created anew on each Frm_Load.
        /// </summary>
        private ICriteriaTemplate _ict;
        /// <summary>
        /// Columns of grid1 summed by TotelColumn: 4, 5 and 6 (payable, paid, unpaid), set in
        /// InitGrid1.
        /// </summary>
        private int[] totlcolumn;
        /// <summary>
        /// Helper holding the column view map and the payment list; shared by the totals callback,
        /// the search view and both grid builders.
        /// </summary>
        ItemView itv = new ItemView();
        /// <summary>
        /// ExtenMaster records keyed by etmst_id, filled in InitGrid1 and read on double-click.
        /// </summary>
        Hashtable wkhash = new Hashtable();
        #endregion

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
            this.Text = "ExtenStat";
        }

        public ExtenStat()
        {
            _iact.UserOldSession = true;
        }

        /// <summary>
        /// Recomputes grid1's 合计 row over its visible rows for the amount columns; this handler is
        /// handed to the search view built in getFssV.
        /// </summary>
        protected override void addTotleRowEvent(object sender, System.EventArgs e)
        {
            itv.TotelColumn(grid1, totlcolumn);
        }
        protected override FrmSingleSearchView getFssV()
        {
            // The search view receives the column map built from grid1's header row together with
            // the totals callback.
            FrmSingleSearchView fssv = new FrmSingleSearchView(itv.ViewHash, grid1, new EventHandler(addTotleRowEvent), cdslist, searchtextlab, orginlab);
            return fssv;
        }
        protected override void gd1celldbclick_grid1clck(object sender, EventArgs e)
        {
            // The sender is a CellContext, and its range start gives the clicked row. Column 1 of
            // that row holds the hidden etmst_id used as the wkhash key.
            SourceGrid.CellContext scc = (SourceGrid.CellContext)sender;
            int row = scc.CellRange.Start.Row;
            // The lookup depends on the cell value being equal to the key InitGrid1 stored in
            // wkhash.
            InitGrid2((Cost.Model.ExtenFctn.ExtenMaster)wkhash[grid1[row, 1].Value]);
        }

        protected override void Frm_Load(object sender, EventArgs e)
        {
            // Cleared first because InitGrid1 uses Hashtable.Add, which throws on a key already
            // present if the form is loaded again.
            wkhash.Clear();
            // The model types are resolved by name from their assemblies at run time.
            Type st = Assembly.Load("Cost.Model.FinanceFctn").GetType("Cost.Model.FinanceFctn.Singlepayment");
            _ict = _iact.CreateCriteria(st);
            _ict.AddExpression("spy_fktype", "分包商", EnurmSymble.Equal);
            // Payments must be in itv.Singlepaymentlist before InitGrid1 runs, since getMoney and
            // InitGrid2 both read that list.
            System.Collections.IList slylist = _ict.List();
            itv.Singlepaymentlist = slylist;
            System.Collections.IList sourceList = _iact.List(Assembly.Load("Cost.Model.ExtenFctn").GetType("Cost.Model.ExtenFctn.ExtenMaster"));
            InitGrid1(sourceList);
            this.checkstretch.Checked = true;
        }

        private void InitGrid1(System.Collections.IList objlist)
        {
            SetGridXStyle(grid1);
            grid1.ColumnsCount = 7;
            // Count + 1 rows, then a row inserted at 0, gives a title at row 0, headers at row 1
            // and records at rows 2 through Count + 1. With 3 records there are 5 rows, and the
            // totals row is then inserted at index 5.
            grid1.RowsCount = objlist.Count + 1;
            SourceGrid.Cells.Views.Cell c1 = new SourceGrid.Cells.Views.Cell();
            c1.TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter;
            this.grid1.Rows.Insert(0);
            this.grid1[0, 0] = new Cell("分包统计");
            // The title cell spans all seven columns.
            this.grid1[0, 0].ColumnSpan = this.grid1.ColumnsCount;
            this.grid1[0, 0].View = c1;
            this.grid1.Columns[0].AutoSizeMode = SourceGrid.AutoSizeMode.EnableAutoSize;
            this.grid1.Columns[0].Width = 35;
            this.grid1[1, 0] = CreateHeader(null);
            this.grid1[1, 1] = CreateHeader("主键");
            this.grid1[1, 2] = CreateHeader("分包商编号");
            this.grid1[1, 3] = CreateHeader("分包商");
            this.grid1[1, 4] = CreateHeader("应付金额");
            this.grid1[1, 5] = CreateHeader("已付金额");
            this.grid1[1, 6] = CreateHeader("未付金额");
            // Column 1 holds the id for the double-click lookup and stays hidden.
            this.grid1.Columns[1].Visible = false;

            // The view map starts at column 1, leaving out the row-number column 0.
            itv.CreateViewCol(this.grid1, 1, 1);
            totlcolumn = itv.GetColumnList(4, 5, 6);
            decimal sbndpy = new decimal(0), etmst_payed = new decimal(0), etmst_notpy = new decimal(0);
            for (int i = 2; i < this.grid1.RowsCount; i++)
            {
                Cost.Model.ExtenFctn.ExtenMaster emst = objlist[i - 2] as Cost.Model.ExtenFctn.ExtenMaster;
                // Column 0 shows a 1-based sequence, so grid row 2 shows 1.
                SetGridCellValue(this.grid1, i, 0, (i - 1));
                SetGridCellValue(this.grid1, i, 1, emst.etmst_id);
                // Hashtable.Add throws if two records share an etmst_id.
                wkhash.Add(emst.etmst_id, emst);
                SetGridCellValue(this.grid1, i, 2, emst.etmst_num);
                SetGridCellValue(this.grid1, i, 3, emst.etmst_name);
                // getMoney returns payable, paid and unpaid for this subcontractor; the running
                // sums feed the totals row below.
                decimal[] sc = itv.getMoney(emst);
                sbndpy += sc[0];
                etmst_payed += sc[1];
                etmst_notpy += sc[2];
                // Amounts are stored as formatted strings, which makes TotelColumn write its
                // recomputed totals as formatted strings too.
                SetGridCellValue(this.grid1, i, 4, itv.GetMoneyFormat(sc[0]));
                SetGridCellValue(this.grid1, i, 5, itv.GetMoneyFormat(sc[1]));
                SetGridCellValue(this.grid1, i, 6, itv.GetMoneyFormat(sc[2]));
            }
            int gridrow = grid1.RowsCount;
            this.grid1.Rows.Insert(gridrow);
            // The 合计 text in column 0 is what TotelColumn searches for. Spanning 4 columns covers
            // the number, id, code and name columns.
            this.grid1[gridrow, 0] = new Cell("合计");
            this.grid1[gridrow, 0].ColumnSpan = 4;
            this.grid1[gridrow, 4] = new Cell(itv.GetMoneyFormat(sbndpy));
            this.grid1[gridrow, 5] = new Cell(itv.GetMoneyFormat(etmst_payed));
            this.grid1[gridrow, 6] = new Cell(itv.GetMoneyFormat(etmst_notpy));
            this.grid1.AutoSizeCells();
            // grid2 starts out showing the first subcontractor; with no records, InitGrid2 is not
            // called.
            if (objlist.Count > 0)
            {
                InitGrid2((Cost.Model.ExtenFctn.ExtenMaster)objlist[0]);
            }
        }
        private void InitGrid2(Cost.Model.ExtenFctn.ExtenMaster emster)
        {
            // The inherited typehash is cleared, then refilled with every document, charge and
            // payment registered in this pass.
            typehash.Clear();
            grid2.Rows.Clear();
            SetGridXStyle(grid2);
            grid2.ColumnsCount = 16;

            SourceGrid.Cells.Views.Cell c1 = new SourceGrid.Cells.Views.Cell();
            c1.TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter;
            this.grid2.Rows.Insert(0);
            // The title joins the subcontractor name with 明细.
            this.grid2[0, 0] = new Cell(emster.etmst_name + "明细");
            this.grid2[0, 0].ColumnSpan = this.grid2.ColumnsCount;
            this.grid2[0, 0].View = c1;
            this.grid2.Columns[0].AutoSizeMode = SourceGrid.AutoSizeMode.EnableAutoSize;
            this.grid2.Columns[0].Width = 35;
            this.grid2[1, 0] = CreateHeader(null);
            this.grid2[1, 1] = CreateHeader("主键");
            this.grid2[1, 2] = CreateHeader("日期");
            this.grid2[1, 3] = CreateHeader("单据类型");
            this.grid2[1, 4] = CreateHeader("单据编号");
            this.grid2[1, 5] = CreateHeader("分包类型");
            this.grid2[1, 6] = CreateHeader("分包项目");
            this.grid2[1, 7] = CreateHeader("单位");
            this.grid2[1, 8] = CreateHeader("单价");
            this.grid2[1, 9] = CreateHeader("数量");
            this.grid2[1, 10] = CreateHeader("应付金额");
            this.grid2[1, 11] = CreateHeader("已付金额");
            this.grid2[1, 12] = CreateHeader("未付金额");
            this.grid2[1, 13] = CreateHeader("付款方式");
            this.grid2[1, 14] = CreateHeader("账户简称");
            this.grid2[1, 15] = CreateHeader("type");
            this.grid2.Columns[1].Visible = false;
            // Column 15 holds each row's object type full name and stays hidden like the id
            // column.
            this.grid2.Columns[15].Visible = false;



            // Running totals for payable, paid and unpaid, written to the totals row after all
            // rows are added.
            decimal sbndpy = new decimal(0), etmst_alreadypay = new decimal(0), etdoc_notpy = new decimal(0);
            // Data starts at row 2, below the title and header rows; column 0 numbering is row -
            // 1.
            int row = 2;
            System.Collections.IList etdcs = emster.ExtenDocuments;
            foreach (Cost.Model.ExtenFctn.ExtenDocument etdc in etdcs)
            {
                // Each document row is followed at once by its own charge rows, so charges appear
                // under their document.
                itv.AddTypeHash(etdc.etdoc_id, etdc, typehash);
                grid2.RowsCount += 1;
                SetGridCellValue(this.grid2, row, 0, row - 1);
                SetGridCellValue(this.grid2, row, 1, etdc.etdoc_id);
                SetGridCellValue(this.grid2, row, 2, etdc.etdoc_date);
                SetGridCellValue(this.grid2, row, 3, "分包单");
                SetGridCellValue(this.grid2, row, 4, etdc.etdoc_num);
                SetGridCellValue(this.grid2, row, 5, etdc.ExtenType.ettype_name);
                SetGridCellValue(this.grid2, row, 6, etdc.etdoc_name);
                // Unit, PayMethod and Account may be null; the matching cell is then set to null.
                if (etdc.Unit != null)
                {
                    SetGridCellValue(this.grid2, row, 7, etdc.Unit.unit_name);
                }
                else
                {
                    SetGridCellValue(this.grid2, row, 7, null);
                }
                SetGridCellValue(this.grid2, row, 8, itv.GetMoneyFormat(etdc.etdoc_price));
                SetGridCellValue(this.grid2, row, 9, etdc.etdoc_count);
                SetGridCellValue(this.grid2, row, 10, itv.GetMoneyFormat(etdc.etdoc_money));
                sbndpy += etdc.etdoc_money;
                SetGridCellValue(this.grid2, row, 11, itv.GetMoneyFormat(etdc.etdoc_alreadypay));
                etmst_alreadypay += etdc.etdoc_alreadypay;
                SetGridCellValue(this.grid2, row, 12, itv.GetMoneyFormat(etdc.etdoc_levpay));
                etdoc_notpy += etdc.etdoc_levpay;
                if (etdc.PayMethod != null)
                {
                    SetGridCellValue(this.grid2, row, 13, etdc.PayMethod.pmthd_name);
                }
                else
                {
                    SetGridCellValue(this.grid2, row, 13, null);
                }
                if (etdc.Account != null)
                {
                    SetGridCellValue(this.grid2, row, 14, etdc.Account.acnt_num);
                }
                else
                {
                    SetGridCellValue(this.grid2, row, 14, null);
                }
                SetGridCellValue(this.grid2, row, 15, etdc.GetType().FullName);
                row++;

                // Charges are deductions. Columns 10 and 12 show the negated amount, both the
                // payable and unpaid totals drop by it, and paid is untouched.
                System.Collections.IList etcgs = etdc.ExtenCharges;
                foreach (Cost.Model.ExtenFctn.ExtenCharge etcg in etcgs)
                {
                    itv.AddTypeHash(etcg.etcng_id, etcg, typehash);
                    grid2.RowsCount += 1;
                    SetGridCellValue(this.grid2, row, 0, row - 1);
                    SetGridCellValue(this.grid2, row, 1, etcg.etcng_id);
                    SetGridCellValue(this.grid2, row, 2, etcg.etcng_date);
                    SetGridCellValue(this.grid2, row, 3, "分包单扣款");
                    SetGridCellValue(this.grid2, row, 4, etcg.etcng_num);
                    SetGridCellValue(this.grid2, row, 5, null);
                    // A charge row repeats its document's item name in column 6.
                    SetGridCellValue(this.grid2, row, 6, etdc.etdoc_name);
                    SetGridCellValue(this.grid2, row, 7, null);
                    SetGridCellValue(this.grid2, row, 8, null);
                    SetGridCellValue(this.grid2, row, 9, null);
                    SetGridCellValue(this.grid2, row, 10, itv.GetMoneyFormat(etcg.etcng_money * -1));
                    SetGridCellValue(this.grid2, row, 11, null);
                    sbndpy -= etcg.etcng_money;
                    SetGridCellValue(this.grid2, row, 12, itv.GetMoneyFormat(etcg.etcng_money * -1));
                    etdoc_notpy -= etcg.etcng_money;
                    SetGridCellValue(this.grid2, row, 13, null);
                    SetGridCellValue(this.grid2, row, 14, null);
                    SetGridCellValue(this.grid2, row, 15, etcg.GetType().FullName);
                    row++;
                }
            }
            // Every payment in the list is registered in typehash, but only those whose spy_fkid
            // matches this subcontractor get a row.
            foreach (Cost.Model.FinanceFctn.Singlepayment spy in itv.Singlepaymentlist)
            {
                itv.AddTypeHash(spy.spy_id, spy, typehash);
                if (spy.spy_fkid == emster.etmst_id)
                {
                    grid2.RowsCount += 1;
                    SetGridCellValue(this.grid2, row, 0, row - 1);
                    SetGridCellValue(this.grid2, row, 1, spy.spy_id);
                    SetGridCellValue(this.grid2, row, 2, spy.spy_date);
                    SetGridCellValue(this.grid2, row, 3, "付款单");
                    SetGridCellValue(this.grid2, row, 4, spy.spy_num);
                    SetGridCellValue(this.grid2, row, 5, null);
                    SetGridCellValue(this.grid2, row, 6, null);
                    SetGridCellValue(this.grid2, row, 7, null);
                    SetGridCellValue(this.grid2, row, 8, null);
                    SetGridCellValue(this.grid2, row, 9, null);
                    SetGridCellValue(this.grid2, row, 10, null);
                    // A payment adds to paid and lowers unpaid, and is shown negated in column 12.
                    // Example: a document with 1000 payable, 200 paid and 800 unpaid, plus one
                    // charge of 50 and one payment of 300, gives totals of 950, 500 and 450. These
                    // are the same three values getMoney gives for grid1.
                    SetGridCellValue(this.grid2, row, 11, itv.GetMoneyFormat(spy.spy_money));
                    etmst_alreadypay += spy.spy_money;
                    SetGridCellValue(this.grid2, row, 12, itv.GetMoneyFormat(spy.spy_money * -1));
                    etdoc_notpy -= spy.spy_money;
                    SetGridCellValue(this.grid2, row, 13, spy.PayMethod.pmthd_name);
                    SetGridCellValue(this.grid2, row, 14, null);
                    SetGridCellValue(this.grid2, row, 15, spy.GetType().FullName);
                    row++;
                }
            }

            // The totals row is appended after the last data row. Column 0 spans the ten columns
            // before the amounts, and column 12 spans through column 15.
            int gridrow = grid2.RowsCount;
            this.grid2.Rows.Insert(gridrow);
            this.grid2[gridrow, 0] = new Cell("合计");
            this.grid2[gridrow, 0].ColumnSpan = 10;
            this.grid2[gridrow, 10] = new Cell(itv.GetMoneyFormat(sbndpy));
            this.grid2[gridrow, 11] = new Cell(itv.GetMoneyFormat(etmst_alreadypay));
            this.grid2[gridrow, 12] = new Cell(itv.GetMoneyFormat(etdoc_notpy));
            this.grid2[gridrow, 12].ColumnSpan = 4;

            this.grid2.AutoSizeCells();
        }
    }
}
