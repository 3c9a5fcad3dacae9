/*
 * Shows each other-expense type with its summed amount in the upper grid and, for a chosen type,
 * its individual expense records in the lower grid. Loading fetches every type through the base
 * class's _iact, fills grid1 and caches each type in wkhash under its id, then opens the first
 * type in grid2. Double-clicking a grid1 row reads the hidden id in column 1, looks the type up in
 * wkhash and rebuilds grid2 from it, so wkhash must be filled before any click. Both grids end
 * with a 合计 row holding the sum of their money column.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SourceGrid;
using System.Collections;
using DevComponents.DotNetBar;
using Cost.IDAL;
using Cost.BLL;
using Cost.BLL.frm;
using Cost.Factory;
using Cost.Model.FinanceFctn;
using Cost.Model;
using SourceGrid.Cells;

namespace Cost.ModelFrm
{
    public partial class OtherExpensesStat : FrmGridTwo
    {
        /// <summary>
        /// Maps a type id to its Otexpstype; filled by InitGrid1 and read by the grid1 double-click
        /// handler.
        /// </summary>
        Hashtable wkhash=new Hashtable();
        ItemView itv = new ItemView();

        public OtherExpensesStat()
        {
        }
        /// <summary>
        /// Set in InitGrid1 from itv.GetColumnList for the money column 3, so it stays null until
        /// grid1 has been built.
        /// </summary>
        int[] totlcolumn;//小计列集
        protected override void addTotleRowEvent(object sender, EventArgs e)
        { 
            itv.TotelColumn(this.grid1, totlcolumn);
        }
        protected override Model.FrmSingleSearchView getFssV()
        { 
            // Hands grid1, itv's ViewHash and the addTotleRowEvent callback to the search view.
            FrmSingleSearchView fs = new FrmSingleSearchView(itv.ViewHash, this.grid1,addTotleRowEvent, cdslist, searchtextlab, orginlab);
            return fs;
        }
        protected override void gd1celldbclick_grid1clck(object sender, EventArgs e)
        {
            CellContext cc = (CellContext)sender;
            // Column 1 is hidden but holds the type id used as the wkhash key; a row whose value
            // is not a key yields a null info.
            int currow = cc.CellRange.Start.Row;
            Otexpstype info = (Otexpstype)wkhash[grid1[currow, 1].Value];
            InitGrid2(info);
        }
        protected override void Frm_Load(object sender, EventArgs e)
        {
            // Cleared first because Hashtable.Add throws on an existing key, so loading again
            // would otherwise fail on the first id.
            wkhash.Clear();
            Type tp = new Otexpstype().GetType();
            IList olist = _iact.List(tp);
            InitGrid1(olist);
            checkstretch.Checked = true;           
        }
        //grid1初始化方法
        private void InitGrid1(IList otptlist)
        {
            base.SetGridXStyle(this.grid1);
            this.grid1.ColumnsCount = 4;
            // Count+1 rows plus the Insert(0) below give Count+2: row 0 is the title, row 1 the
            // headers, data starts at row 2; with 3 types that is 5 rows, data at rows 2 to 4.
            this.grid1.RowsCount = otptlist.Count + 1;
            SourceGrid.Cells.Views.Cell backcolor = new SourceGrid.Cells.Views.Cell();
            backcolor.TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter;
            //-------表头1
            this.grid1.Rows.Insert(0);
            this.grid1[0, 0] = new SourceGrid.Cells.Cell("工程其他支出汇总");
            this.grid1[0, 0].ColumnSpan = this.grid1.ColumnsCount;
            this.grid1[0, 0].View =backcolor;
            this.grid1.Columns[0].AutoSizeMode = SourceGrid.AutoSizeMode.EnableAutoSize;
            this.grid1.Columns[0].Width = 35;

            this.grid1[1, 0] = base.CreateHeader(null);
            this.grid1[1, 1] = base.CreateHeader("主键");
            this.grid1[1, 2] = this.CreateHeader("支出类别");
            this.grid1[1, 3] = this.CreateHeader("支出金额");
            // Hides the id column; its values are still read by the double-click handler.
            this.grid1[1, 1].Column.Visible = false;
            

            this.itv.CreateViewCol(this.grid1, 1,1);
            totlcolumn = itv.GetColumnList(new int[] { 3 });
            int row = 2;
            decimal tmony,money;
            tmony=money = 0;
            // Column 0 shows row-1, so numbering starts at 1; tmony sums the unformatted amounts,
            // e.g. 100 and 250.5 give 350.5 in the total row.
            foreach (Otexpstype op in otptlist)
            {
                this.SetGridCellValue(this.grid1, row, 0, row-1);
                this.SetGridCellValue(this.grid1, row, 1, op.otexpstp_id);
                // Type ids must be unique, or Add throws here.
                this.wkhash.Add(op.otexpstp_id, op);
                this.SetGridCellValue(this.grid1, row, 2, op.otexpstp_name);
                money = itv.getOtherTypeMoney(op.Otherexpensess);
                this.SetGridCellValue(this.grid1, row, 3, itv.GetMoneyFormat( money));
                tmony += money;
                row++;
            }

            {//小计框
                // The total row is appended after the last data row, e.g. row 5 with 3 types; its
                // label spans columns 0 to 2 and the sum sits in column 3.
                int addnewRows = this.grid1.RowsCount;
                this.grid1.Rows.Insert(addnewRows);

                this.grid1[addnewRows, 0] = new SourceGrid.Cells.Cell("合计");
                this.grid1[addnewRows, 0].ColumnSpan = 3;
                this.grid1[addnewRows, 3] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(tmony));
                grid1.AutoSizeCells();
                // With no types the grid holds only title, header and total, 3 rows, so grid2 is
                // filled only when at least one type exists.
                if (this.grid1.RowsCount > 3)
                {
                    InitGrid2(otptlist[0] as Otexpstype);
                }
            }
        }
        //grid2初始化方法
        private void InitGrid2(Otexpstype optp)
        {
            // typehash is cleared so it holds only the records of the type now shown.
            typehash.Clear();
            base.SetGridXStyle(this.grid2);
            this.grid2.ColumnsCount = 10;
            // Same layout as grid1: title at row 0, headers at row 1, one data row per expense
            // from row 2.
            this.grid2.RowsCount = optp.Otherexpensess.Count + 1;
            SourceGrid.Cells.Views.Cell backcolor = new SourceGrid.Cells.Views.Cell();
            backcolor.TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter;

            //-------表头1
            this.grid2.Rows.Insert(0);
            this.grid2[0, 0] = new SourceGrid.Cells.Cell(optp.otexpstp_name+"类别明细");
            this.grid2[0, 0].ColumnSpan = this.grid2.ColumnsCount;
            this.grid2[0, 0].View = backcolor;
            this.grid2.Columns[0].AutoSizeMode = SourceGrid.AutoSizeMode.EnableAutoSize;
            this.grid2.Columns[0].Width = 35;

            this.grid2[1, 0] = base.CreateHeader(null);
            this.grid2[1, 1] = base.CreateHeader("主键");
            this.grid2[1, 2] = this.CreateHeader("支出单号");
            this.grid2[1, 3] = this.CreateHeader("支出日期");
            this.grid2[1, 4] = this.CreateHeader("支付方式");
            this.grid2[1, 5] = this.CreateHeader("账户简称");
            this.grid2[1, 6] = this.CreateHeader("支出金额");
            this.grid2[1, 7] = this.CreateHeader("经办人");
            this.grid2[1, 8] = this.CreateHeader("备注");
            this.grid2[1, 9] = this.CreateHeader("type");
            this.grid2[1, 1].Column.Visible = false;
            // Column 9 is hidden and holds each record's ToString() text, alongside the hidden id
            // in column 1.
            this.grid2[1, 9].Column.Visible = false;

            decimal sumnum = 0;
            int row = 2;
            IList otypelist = optp.Otherexpensess;
            foreach (Otherexpenses ote in otypelist)
            {
                this.itv.AddTypeHash(ote.otexps_id, ote,this.typehash);
                this.SetGridCellValue(this.grid2, row, 0, row - 1);
                this.SetGridCellValue(this.grid2, row, 1, ote.otexps_id);
                this.SetGridCellValue(this.grid2, row, 2, ote.otexps_num);
                this.SetGridCellValue(this.grid2, row, 3, ote.otexps_date);
                this.SetGridCellValue(this.grid2, row, 4, ote.PayMethod.pmthd_name);
                // A record without an Account leaves the account cell empty.
                this.SetGridCellValue(this.grid2, row, 5, ote.Account==null?null: ote.Account.acnt_num);
                this.SetGridCellValue(this.grid2, row, 6, itv.GetMoneyFormat(ote.otexps_money));
                sumnum += ote.otexps_money;
                this.SetGridCellValue(this.grid2, row, 7, ote.otexps_men);
                this.SetGridCellValue(this.grid2, row, 8, ote.otexps_remark);
                this.SetGridCellValue(this.grid2, row, 9, ote.ToString());
                row++;
            }

            {//小计框
                int addnewRows = this.grid2.RowsCount;
                this.grid2.Rows.Insert(addnewRows);
                this.grid2[addnewRows, 0] = new SourceGrid.Cells.Cell("合计");
                // The label spans columns 0 to 5 and the sum spans columns 6 to 9, covering all
                // ten columns.
                this.grid2[addnewRows, 0].ColumnSpan = 6;
                this.grid2[addnewRows, 6] = new SourceGrid.Cells.Cell(itv.GetMoneyFormat(sumnum));
                this.grid2[addnewRows, 6].ColumnSpan = 4;
                this.grid2.AutoSizeCells();
            }
        }
    }
}
