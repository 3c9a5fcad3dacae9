/*
 * Shows the project use of each material in grid1 as a quantity and a money amount, and shows the
 * storage-in and return lines of a selected material in grid2. Frm_Load lists all
 * MaterialStorageSon and MaterialReturnSon records and hands them, with mtrhash and wkhash, to
 * itv.pjmaterialstat; InitGrid1 then reads those two tables. Here wkhash maps a key to its
 * Material and mtrhash maps the same key to a decimal array of quantity and money, which is the
 * reverse of how the names are used in MaterialStat. The material key in hidden column 1 lets the
 * double-click handler and InitGrid1 choose the material passed to InitGrid2.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cost.Model;
using Cost.Model.MaterialFctn;
using Cost.Model.Fctn;
using Cost.BLL;
using Cost.BLL.frm;
using System.Collections;
using SourceGrid.Cells;
using SourceGrid.Cells.Controllers;
using devComponents = DevComponents.DotNetBar;
using devform = DevComponents;
using SourceGrid;
using DevAge.Drawing;



namespace Cost.MaterialFrm
{
    public class ProjectMaterialStat : FrmGridTwo
    {
        /// <summary>
        /// Filled from itv.GetColumnList(8) in InitGrid1 and passed to itv.TotelColumn by
        /// addTotleRowEvent; it stays null before InitGrid1.
        /// </summary>
        private int[] totlcolumn;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Looked up with the value of grid1 column 1, which holds material_id, so its keys have to
        /// match material ids.
        /// </summary>
        Hashtable wkhash = new Hashtable();
        /// <summary>
        /// Its key set drives the rows of grid1; element 0 of each array is shown as quantity and
        /// element 1 as money.
        /// </summary>
        Hashtable mtrhash = new Hashtable();
        ItemView itv = new ItemView();

        public ProjectMaterialStat()
        {
            // Set in the constructor so it is already in place when Frm_Load makes its List calls
            // through _iact.
            this._iact.UserOldSession=true;
        }

        protected override void addTotleRowEvent(object sender, EventArgs e)
        {
            itv.TotelColumn(grid1, totlcolumn);
        }

        protected override FrmSingleSearchView getFssV()
        {
            FrmSingleSearchView fssv = new FrmSingleSearchView(itv.ViewHash, grid1,
                                                new EventHandler(addTotleRowEvent),
                                                cdslist, searchtextlab, orginlab);

            return fssv;
        }

        /// <summary>
        /// Column 1 of the clicked row holds the material key that is looked up in wkhash.
        /// </summary>
        protected override void gd1celldbclick_grid1clck(object sender, EventArgs e)
        {
            int row = ((SourceGrid.CellContext)sender).CellRange.Start.Row;
            Material mtr = (Material)wkhash[grid1[row, 1].Value];
            InitGrid2(mtr);
        }

        protected override void Frm_Load(object sender, EventArgs e)
        {

            mtrhash.Clear();
            wkhash.Clear();

            // Every storage-in and return line is loaded, whatever its storage.
            IList ilist1 = this._iact.List((new MaterialStorageSon()).GetType());
            IList ilist2 = this._iact.List((new MaterialReturnSon()).GetType());
            itv.pjmaterialstat(ilist1,ilist2, mtrhash, wkhash);
            InitGrid1();
            checkstretch.Checked = true;
          }

        private void InitGrid1()
        {
            base.SetGridXStyle(grid1);
            grid1.ColumnsCount = 9;
            // Rows are sized before the title row is inserted. For example, 3 materials give 4
            // rows; the title insert makes 5, so row 0 is the title, row 1 the header, rows 2 to 4
            // hold data, and the total row later goes in at index 5.
            grid1.RowsCount = mtrhash.Count + 1;

            SourceGrid.Cells.Views.Cell titlecell = new SourceGrid.Cells.Views.Cell();
            titlecell.TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter;

            //添加title行
            grid1.Rows.Insert(0);
            grid1[0, 0] = new Cell("工程材料使用统计");
            grid1[0, 0].ColumnSpan = grid1.ColumnsCount;
            grid1[0, 0].View = titlecell;
            grid1.Columns[0].AutoSizeMode = SourceGrid.AutoSizeMode.EnableStretch;
            grid1.Columns[0].Width = 35;
            //添加header行
            grid1[1, 0] = base.CreateHeader(null);
            grid1[1, 1] = base.CreateHeader("主键");
            grid1[1, 2] = base.CreateHeader("材料编号");
            grid1[1, 3] = base.CreateHeader("材料名称");
            grid1[1, 4] = base.CreateHeader("材料类别");
            grid1[1, 5] = base.CreateHeader("规格型号");
            grid1[1, 6] = base.CreateHeader("单位");
            grid1[1, 7] = base.CreateHeader("数量");
            grid1[1, 8] = base.CreateHeader("费用");
            grid1[1, 1].Column.Visible = false;

            itv.CreateViewCol(grid1, 1, 1);
            totlcolumn = itv.GetColumnList(8);

            //添加数据行

            int row = 2;
            decimal indextotle = 0;
            // Each key of mtrhash must also be present in wkhash, because the Material is read
            // from wkhash with the same key.
            foreach (int key in mtrhash.Keys)
            {
                Material mtr = (Material)wkhash[key];
                decimal[] d = mtrhash[key] as decimal[];
                base.SetGridCellValue(grid1, row, 0, row - 1);
                base.SetGridCellValue(grid1, row, 1, mtr.material_id);
                base.SetGridCellValue(grid1, row, 2, mtr.material_num);
                base.SetGridCellValue(grid1, row, 3, mtr.material_name);
                base.SetGridCellValue(grid1, row, 4, mtr.MaterialType.materialtype_name);
                base.SetGridCellValue(grid1, row, 5, mtr.material_scfctn);
                base.SetGridCellValue(grid1, row, 6, mtr.Unit.unit_name);
                // Quantity d[0] is shown as it is; only money d[1] is formatted and added to the
                // total.
                base.SetGridCellValue(grid1, row, 7, d[0]);
                base.SetGridCellValue(grid1, row, 8, this.itv.GetMoneyFormat(d[1]));
                indextotle += d[1];

                row++;
            }


            //添加合计行
            int i = grid1.RowsCount;
            // The label merges columns 0 to 7, so only the money total is shown, under column 8.
            grid1.Rows.Insert(i);
            grid1[i, 0] = new Cell("合计");
            grid1[i, 0].ColumnSpan = 8;
            grid1[i, 8] = new Cell(this.itv.GetMoneyFormat (indextotle));
            grid1.AutoSizeCells();
            // With no materials the grid holds only title, header and total, which is 3 rows, so
            // more than 3 means row 2 is a data row; that row is then preselected in grid2.
            if (grid1.RowsCount > 3)
            {
                Material mtr = (Material)wkhash[grid1[2, 1].Value];
                InitGrid2(mtr);
            }
        }

        /// <summary>
        /// Lists every storage-in and return line of the material, with no storage filter. Return
        /// lines are shown with their quantity and amount negated and are subtracted from both
        /// totals, so the totals give net use. Example: storing 10 for 100 and returning 2 for 20
        /// gives totals of 8 and 80. typehash is cleared, and each father is registered by id for
        /// the hidden type column 8.
        /// </summary>
        private void InitGrid2(Material mtrl)
        {
            typehash.Clear();

            base.SetGridXStyle(grid2);
            grid2.ColumnsCount = 9;

            SourceGrid.Cells.Views.Cell titlecell = new SourceGrid.Cells.Views.Cell();
            titlecell.TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter;

            //添加title行
            grid2.Rows.Insert(0);
            grid2[0, 0] = new Cell("编号为" + mtrl.material_num + "的" + mtrl.material_name + "材料使用明细");
            grid2[0, 0].ColumnSpan = grid2.ColumnsCount;
            grid2[0, 0].View = titlecell;
            grid2.Columns[0].AutoSizeMode = SourceGrid.AutoSizeMode.EnableStretch;
            grid2.Columns[0].Width = 35;
            //添加header行
            grid2[1, 0] = base.CreateHeader(null);
            grid2[1, 1] = base.CreateHeader("主键");
            grid2[1, 2] = base.CreateHeader("日期");
            grid2[1, 3] = base.CreateHeader("单据类型");
            grid2[1, 4] = base.CreateHeader("单据编号");
            grid2[1, 5] = base.CreateHeader("单价");
            grid2[1, 6] = base.CreateHeader("数量");
            grid2[1, 7] = base.CreateHeader("金额");
            grid2[1, 8] = base.CreateHeader("type");
            grid2[1, 1].Column.Visible = false;
            grid2[1, 8].Column.Visible = false;

            decimal indextotle = 0;
            decimal indextotle2 = 0;

            //添加数据行
            IList ilist = mtrl.MaterialStorageSons;
            int row = 2;

            foreach (MaterialStorageSon mtrsgs in ilist)
            {
                MaterialStorageFather mtrsgf = mtrsgs.MaterialStorageFather;
                this.itv.AddTypeHash(mtrsgf.mtrsgf_id, mtrsgf, typehash);
                grid2.RowsCount++;
                base.SetGridCellValue(grid2, row, 0, row - 1);
                SetGridCellValue(grid2, row, 1, mtrsgf.mtrsgf_id);
                SetGridCellValue(grid2, row, 2, mtrsgf.mtrsgf_date);
                SetGridCellValue(grid2, row, 3, "材料入库");
                SetGridCellValue(grid2, row, 4, mtrsgf.mtrsgf_num);
                SetGridCellValue(grid2, row, 5, this.itv.GetMoneyFormat(mtrsgs.mtrsgson_price));
                SetGridCellValue(grid2, row, 6, mtrsgs.mtrsgson_count);
                indextotle += mtrsgs.mtrsgson_count;
                SetGridCellValue(grid2, row, 7, this.itv.GetMoneyFormat(mtrsgs.mtrsgson_money));
                SetGridCellValue(grid2, row, 8, mtrsgf.ToString());
                indextotle2 += mtrsgs.mtrsgson_money;
                row++;
            }
            ilist = mtrl.MaterialReturnSons;
            foreach (MaterialReturnSon mtrrts in ilist)
            {

                MaterialReturnFather mtrrtf = mtrrts.MaterialReturnFather;
                this.itv.AddTypeHash(mtrrtf.mtrrtf_id, mtrrtf, typehash);
                grid2.RowsCount++;
                base.SetGridCellValue(grid2, row, 0, row - 1);
                SetGridCellValue(grid2, row, 1, mtrrtf.mtrrtf_id);
                SetGridCellValue(grid2, row, 2, mtrrtf.mtrrtf_date);
                SetGridCellValue(grid2, row, 3, "材料退货");
                SetGridCellValue(grid2, row, 4, mtrrtf.mtrrtf_num);
                SetGridCellValue(grid2, row, 5, this.itv.GetMoneyFormat(mtrrts.mtrrtson_price));
                // The negation here is for display only; the total is reduced by the positive
                // count on the next line.
                SetGridCellValue(grid2, row, 6, mtrrts.mtrrtson_count * -1);
                indextotle -= mtrrts.mtrrtson_count;
                SetGridCellValue(grid2, row, 7, this.itv.GetMoneyFormat(mtrrts.mtrrtson_money * -1));
                SetGridCellValue(grid2, row, 8, mtrrtf.ToString());
                indextotle2 -= mtrrts.mtrrtson_money;
                row++;

            }

            //添加合计行
            int i = grid2.RowsCount;
            // The label spans columns 0 to 5. The quantity total sits under column 6, and the
            // money total under column 7, merged with hidden column 8.
            grid2.Rows.Insert(i);
            grid2[i, 0] = new Cell("合计");
            grid2[i, 0].ColumnSpan = 6;
            grid2[i, 6] = new Cell(indextotle);
            grid2[i, 7] = new Cell(this.itv.GetMoneyFormat(indextotle2));
            grid2[i, 7].ColumnSpan = 2;
            grid2.AutoSizeCells();

        }

        /// <summary>
        /// components is disposed only on an explicit dispose and only when it was created; base
        /// disposal runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "ProjectMaterialStat";
        }

    }
}
