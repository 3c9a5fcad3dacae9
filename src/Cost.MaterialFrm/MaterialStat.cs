/*
 * Shows stock on hand for each material and storage pair in the upper grid, and the document lines
 * behind one selected pair in the lower grid. Frm_Load clears three hashtables and hands them to
 * itv.getlist together with the Storage list, and InitGrid1 then reads them back to build grid1.
 * Each data row of grid1 keeps the material key in hidden column 1 and the storage key in hidden
 * column 9. The double-click handler and InitGrid1 use those two keys to look up the pair and pass
 * it to InitGrid2, which rebuilds grid2 from that material's son collections. The hashtables are
 * form state, so they are only meaningful after Frm_Load has run.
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
using System.Reflection;
using System.Collections;
using SourceGrid.Cells;
using SourceGrid.Cells.Controllers;
using devComponents = DevComponents.DotNetBar;
using devform = DevComponents;
using SourceGrid;
using DevAge.Drawing;



namespace Cost.MaterialFrm
{
    public class MaterialStat : FrmGridTwo
    {
        /// <summary>
        /// Column indexes taken from itv.GetColumnList(8) in InitGrid1; addTotleRowEvent passes
        /// them to itv.TotelColumn, so this stays null until InitGrid1 has run.
        /// </summary>
        private int[] totlcolumn;
        private System.ComponentModel.IContainer components;
        ItemView itv = new ItemView();

        /// <summary>
        /// Read with the keys of each inner mixturehash table and with the value of grid1 column 1,
        /// which holds material_id; lookups only find a material when these keys agree.
        /// </summary>
        Hashtable mtrhash = new Hashtable();
        /// <summary>
        /// Keyed like storaghash; each value is an inner Hashtable from material key to a decimal
        /// array whose element 0 is shown as the stock quantity.
        /// </summary>
        Hashtable mixturehash = new Hashtable();
        /// <summary>
        /// Keys are cast to int in InitGrid1 and map to Storage; each key is written into hidden
        /// column 9 and read back to find the storage of a clicked row.
        /// </summary>
        Hashtable storaghash = new Hashtable();

        public MaterialStat()
        {
        }

        /// <summary>
        /// Handed to FrmSingleSearchView in getFssV so the search view can call back into
        /// itv.TotelColumn with the columns in totlcolumn.
        /// </summary>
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
        /// Works only for data rows, because only those carry the material key in column 1 and the
        /// storage key in column 9, as written by InitGrid1.
        /// </summary>
        protected override void gd1celldbclick_grid1clck(object sender, EventArgs e)
        {
            int row = ((SourceGrid.CellContext)sender).CellRange.Start.Row;
            Material mtr = (Material)mtrhash[grid1[row, 1].Value];
            Storage stg = (Storage)storaghash[grid1[row, 9].Value];
            InitGrid2(mtr,stg);
                
        }

        protected override void Frm_Load(object sender, EventArgs e)
        {

            // getlist receives these same tables, so clearing them first keeps entries from an
            // earlier load out of the new grid.
            mixturehash.Clear();
            mtrhash.Clear();
            storaghash.Clear();

            // The Storage type is resolved by name from the Cost.Model.MaterialFctn assembly and
            // all its records are listed through _iact.
            IList ilist = this._iact.List (Assembly.Load ("Cost.Model.MaterialFctn").GetType ("Cost.Model.MaterialFctn.Storage"));
            itv.getlist(ilist, mixturehash, mtrhash, storaghash);
            InitGrid1();
            checkstretch.Checked=true;

        }

        private void InitGrid1( )
        {
            base.SetGridXStyle(grid1);
            // Ten columns: row number, hidden material key, six visible fields, stock quantity in
            // column 8 and the hidden storage key in column 9.
            grid1.ColumnsCount = 10;

            SourceGrid.Cells.Views.Cell titlecell = new SourceGrid.Cells.Views.Cell();
            titlecell.TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter;

            //添加title行
            grid1.Rows.Insert(0);
            grid1[0, 0] = new Cell("库存材料统计");
            // The title cell spans every column, so ColumnsCount has to be set before this line.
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
            grid1[1, 5] = base.CreateHeader("仓库名称");
            grid1[1, 6] = base.CreateHeader("规格型号");
            grid1[1, 7] = base.CreateHeader("单位");
            grid1[1, 8] = base.CreateHeader("库存数量");

            grid1[1, 9] = base.CreateHeader("仓库主键");
            grid1[1, 1].Column.Visible = false;
            grid1[1, 9].Column.Visible = false;

            itv.CreateViewCol(grid1, 1, 1);
            totlcolumn = itv.GetColumnList(8);


            //添加数据行

            int row = 2;
            decimal indextotle = 0;
            // The outer loop walks storages and the inner loop walks the materials held in each
            // one, so the grid gets one row per material and storage pair. A material kept in two
            // storages therefore appears on two rows. Row numbers in column 0 start at 1 because
            // data starts at grid row 2.
            foreach (int key1 in storaghash.Keys)
            {
                Storage stg = (Storage)storaghash[key1];
                Hashtable hs = mixturehash[key1] as Hashtable;

                foreach (int key in hs.Keys)
                {
                    Material mtr = mtrhash[key] as Material;
                    decimal[] d = hs[key] as decimal[];
                    grid1.RowsCount++;
                    base.SetGridCellValue(grid1, row, 0, row - 1);
                    base.SetGridCellValue(grid1, row, 1, mtr.material_id);
                    base.SetGridCellValue(grid1, row, 2, mtr.material_num);
                    base.SetGridCellValue(grid1, row, 3, mtr.material_name);
                    base.SetGridCellValue(grid1, row, 4, mtr.MaterialType.materialtype_name);
                    base.SetGridCellValue(grid1, row, 5, stg.storage_name);
                    base.SetGridCellValue(grid1, row, 6, mtr.material_scfctn);
                    base.SetGridCellValue(grid1, row, 7, mtr.Unit.unit_name);
                    base.SetGridCellValue(grid1, row, 8, d[0]);
                    base.SetGridCellValue(grid1, row, 9, key1);
                    // The total is read back from the cell just written, so it sums the quantities
                    // exactly as shown in column 8.
                    indextotle += decimal.Parse(grid1[row, 8].Value.ToString());

                    row++;
                }
            }
 
            //添加合计行
            int i = grid1.RowsCount;
            // The total row goes after the last data row. Its label merges columns 0 to 7, and the
            // sum spans columns 8 and 9 so it also covers the hidden storage column.
            grid1.Rows.Insert(i);
            grid1[i, 0] = new Cell("合计");
            grid1[i, 0].ColumnSpan = 8;
            grid1[i, 8] = new Cell(indextotle);
            grid1[i, 8].ColumnSpan = 2;
            grid1.AutoSizeCells();
            // When no data rows were added, row 2 is the total row itself, so its label is checked
            // before anything is selected. For example, with empty tables the rows are title 0,
            // header 1 and total 2, and the label "合计" makes the method return. Otherwise the
            // first data row is shown in grid2 so the lower grid is filled on load.
            if (grid1.RowsCount > 2)
            {
                string firstcell = grid1[2, 0].Value.ToString();
                if (firstcell == "合计")
                {
                    return;
                }
                Material mtr = (Material)mtrhash[grid1[2, 1].Value];
                Storage stg = (Storage)storaghash[grid1[2,9].Value];
                InitGrid2(mtr, stg);
            }
        }

        /// <summary>
        /// Fills grid2 with each line of mtr whose Storage has the same storage_id as stg, drawn
        /// from four son collections. Storage-in lines add to the in column (5); return, library
        /// and broken lines add to the out column (6). Lines with no Storage are skipped. typehash
        /// is cleared, then each line's father is registered by its id through AddTypeHash, and the
        /// father's ToString goes into hidden column 7. Example: in-lines of 10 and 5, a return of
        /// 2 and a library line of 3 give totals of 15 in and 5 out.
        /// </summary>
        private void InitGrid2(Material mtr, Storage stg)
        {
            typehash.Clear();

            base.SetGridXStyle(grid2);
            grid2.ColumnsCount = 8;

            SourceGrid.Cells.Views.Cell titlecell = new SourceGrid.Cells.Views.Cell();
            titlecell.TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter;

            //添加title行
            grid2.Rows.Insert(0);
            grid2[0, 0] = new Cell(stg.storage_name+"仓库"+mtr.material_name + "材料明细");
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
            grid2[1, 5] = base.CreateHeader("入库数量");
            grid2[1, 6] = base.CreateHeader("出库数量");
            grid2[1, 7] = base.CreateHeader("type");
            grid2[1, 1].Column.Visible = false;
            grid2[1, 7].Column.Visible = false;

            decimal indextotle = 0;
            decimal indextotle2 = 0;

            //添加数据行
            IList ilist = mtr.MaterialStorageSons;
            int storageid = stg.storage_id;
            int row = 2;

            // Storage-in lines fill only column 5 and leave column 6 empty.
            foreach (MaterialStorageSon mtrsgs in ilist)
            {
                if (mtrsgs.Storage != null)
                {
                    if (mtrsgs.Storage.storage_id == storageid)
                    {
                        MaterialStorageFather mtrsgf = mtrsgs.MaterialStorageFather;
                        this.itv.AddTypeHash(mtrsgf.mtrsgf_id, mtrsgf, typehash);
                        grid2.RowsCount++;
                        base.SetGridCellValue(grid2, row, 0, row - 1);
                        SetGridCellValue(grid2, row, 1, mtrsgf.mtrsgf_id);
                        SetGridCellValue(grid2, row, 2, mtrsgf.mtrsgf_date);
                        SetGridCellValue(grid2, row, 3, "材料入库单");
                        SetGridCellValue(grid2, row, 4, mtrsgf.mtrsgf_num);
                        SetGridCellValue(grid2, row, 5, mtrsgs.mtrsgson_count);
                        indextotle += mtrsgs.mtrsgson_count;
                        SetGridCellValue(grid2, row, 6, null);
                        SetGridCellValue(grid2, row, 7, mtrsgf.ToString());
                        row++;
                    }

                }
            }


            ilist = mtr.MaterialReturnSons;
            // Return lines, like the library and broken lines below, fill only the out column and
            // leave the in column null.
            foreach (MaterialReturnSon mtrrts in ilist)
            {
                if (mtrrts.Storage != null)
                {
                    if (mtrrts.Storage.storage_id == storageid)
                    {
                        MaterialReturnFather mtrrtf = mtrrts.MaterialReturnFather;
                        this.itv.AddTypeHash(mtrrtf.mtrrtf_id, mtrrtf, typehash);
                        grid2.RowsCount++;
                        base.SetGridCellValue(grid2, row, 0, row - 1);
                        SetGridCellValue(grid2, row, 1, mtrrtf.mtrrtf_id);
                        SetGridCellValue(grid2, row, 2, mtrrtf.mtrrtf_date);
                        SetGridCellValue(grid2, row, 3, "材料退货单");
                        SetGridCellValue(grid2, row, 4, mtrrtf.mtrrtf_num);
                        SetGridCellValue(grid2, row, 5, null);
                        SetGridCellValue(grid2, row, 6, mtrrts.mtrrtson_count);
                        indextotle2 += mtrrts.mtrrtson_count;
                        SetGridCellValue(grid2, row, 7, mtrrtf.ToString());
                        row++;
                    }

                }
            }

            ilist = mtr.MaterialLibrarySons;
            foreach (MaterialLibrarySon mtrlbs in ilist)
            {
                if (mtrlbs.Storage != null)
                {
                    if (mtrlbs.Storage.storage_id == storageid)
                    {
                        MaterialLibraryFather mtrlbf = mtrlbs.MaterialLibraryFather;
                        this.itv.AddTypeHash(mtrlbf.mtrlbrf_id, mtrlbf, typehash);
                        grid2.RowsCount++;
                        base.SetGridCellValue(grid2, row, 0, row - 1);
                        SetGridCellValue(grid2, row, 1, mtrlbf.mtrlbrf_id);
                        SetGridCellValue(grid2, row, 2, mtrlbf.mtrlbrf_date);
                        SetGridCellValue(grid2, row, 3, "材料出库单");
                        SetGridCellValue(grid2, row, 4, mtrlbf.mtrlbrf_num);
                        SetGridCellValue(grid2, row, 5, null);
                        SetGridCellValue(grid2, row, 6, mtrlbs.mtrlbrson_count);
                        indextotle2 += mtrlbs.mtrlbrson_count;
                        SetGridCellValue(grid2, row, 7, mtrlbf.ToString());
                        row++;
                    }
                }
            }
            ilist = mtr.MaterialBrokenSons;
            foreach (MaterialBrokenSon mtrbks in ilist)
            {
                if (mtrbks.Storage != null)
                {
                    if (mtrbks.Storage.storage_id == storageid)
                    {
                        MaterialBrokenFather mtrbkf = mtrbks.MaterialBrokenFather;
                        this.itv.AddTypeHash(mtrbkf.mtrbrkf_id, mtrbkf, typehash);
                        grid2.RowsCount++;
                        base.SetGridCellValue(grid2, row, 0, row - 1);
                        SetGridCellValue(grid2, row, 1, mtrbkf.mtrbrkf_id);
                        SetGridCellValue(grid2, row, 2, mtrbkf.mtrbrkf_date);
                        SetGridCellValue(grid2, row, 3, "材料报损单");
                        SetGridCellValue(grid2, row, 4, mtrbkf.mtrbrkf_num);
                        SetGridCellValue(grid2, row, 5, null);
                        SetGridCellValue(grid2, row, 6, mtrbks.mtrbrkson_count);
                        indextotle2 += mtrbks.mtrbrkson_count;
                        SetGridCellValue(grid2, row, 7, mtrbkf.ToString());
                        row++;
                    }
                }
            }

            //添加合计行
            int i = grid2.RowsCount;
            // The label spans columns 0 to 4, so the in total sits under column 5. The out total
            // sits under column 6 and is merged over hidden column 7.
            grid2.Rows.Insert(i);
            grid2[i, 0] = new Cell("合计");
            grid2[i, 0].ColumnSpan = 5;
            grid2[i, 5] = new Cell(indextotle);
            grid2[i, 6] = new Cell(indextotle2);
            grid2[i, 6].ColumnSpan = 2;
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
            this.Text = "MaterialStat";
        }
    }
}
