using System;
using System.Collections;
using System.Windows.Forms;
using Cost.Factory;
using Cost.IDAL;
using Cost.Model;
using Cost.Utility;

namespace Cost.BLL.frm
{
    /// <summary>
    /// FrmGridTwo 与 FrmGridThree 共用的表格操作
    /// </summary>
    internal static class FrmGridCommon
    {
        /// <summary>
        /// 创建可排序的表头
        /// </summary>
        internal static SourceGrid.Cells.ColumnHeader CreateHeader(string headname)
        {
            SourceGrid.Cells.ColumnHeader chead = new SourceGrid.Cells.ColumnHeader(headname);
            chead.SortComparer = CompareFactory.GridxCompare();
            return chead;
        }

        internal static void SetGridXStyle(SourceGrid.Grid gridx)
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

        /// <summary>
        /// 点数据列排序：比较器按排序方向，排序后仍选中原来的行
        /// </summary>
        internal static void SortKeepRow(params SourceGrid.Grid[] grids)
        {
            SourceGrid.Grid.GridRow sortbeforerow = null;
            foreach (SourceGrid.Grid grid in grids)
            {
                grid.SortingRangeRows += delegate(object sender, SourceGrid.SortRangeRowsEventArgs e)
                {
                    ((IGridCompare)e.CellComparer).Asc = e.Ascending;
                    int[] rowsSelected = ((SourceGrid.Grid)sender).Selection.GetSelectionRegion().GetRowsIndex();
                    sortbeforerow = rowsSelected.Length > 0 ? ((SourceGrid.Grid)sender).Rows[rowsSelected[0]] : null;
                };
                grid.SortedRangeRows += delegate(object sender, SourceGrid.SortRangeRowsEventArgs e)
                {
                    SourceGrid.Grid gridx = (SourceGrid.Grid)sender;
                    int[] rowsSelected = gridx.Selection.GetSelectionRegion().GetRowsIndex();
                    if (sortbeforerow != null && rowsSelected.Length > 0)
                    {
                        gridx.Selection.SelectRow(rowsSelected[0], false);
                        gridx.Selection.SelectRow(gridx.Rows.IndexOf(sortbeforerow), true);
                    }
                };
            }
        }

        /// <summary>
        /// 单据表格双击行：按主键(第1列)和类型(最后一列)找到单据，在它的菜单项录入界面中打开
        /// </summary>
        internal static void OpenDocument(SourceGrid.Grid gridx, object sender, Hashtable typehash)
        {
            int row = ((SourceGrid.CellContext)sender).CellRange.Start.Row;
            object id = gridx[row, 1] == null ? null : gridx[row, 1].Value;
            SourceGrid.Cells.ICell tpcell = gridx[row, gridx.ColumnsCount - 1];
            if (id == null || tpcell == null || tpcell.Value == null)
                return;
            Hashtable idhash = typehash[tpcell.Value.ToString()] as Hashtable;
            object obj = idhash == null ? null : idhash[id.ToString()];
            if (obj == null)
                return;
            MenuItemcfg cfg = new MenuItemcfg();
            cfg.assembly = obj.GetType().FullName;
            cfg.modelassembly = obj.GetType().Assembly.GetName().Name;
            UtilityMenuCfg.getItemText(cfg);
            if (cfg.itemname == null)
                return;
            IActionTemplate iact = DBFactory.CreateAction();
            FrmItemFace.SelectDocument = iact.Get(obj.GetType(), int.Parse(id.ToString()));
            iact.closeSession();
            UtilityFaceForm.IsSelectNew = true;
            UtilityFaceForm.btnRaise(cfg.itemname);
            FrmItemFace.SelectDocument = null;
        }

        /// <summary>
        /// 查询统计
        /// </summary>
        internal static void Search(FrmSingleSearchView frm, IList cdslist, Control searchtextlab)
        {
            if (frm != null && frm.ShowDialog() == DialogResult.OK && cdslist.Count <= 0)
                searchtextlab.Text = "全部";
        }

        /// <summary>
        /// 拉伸表格
        /// </summary>
        internal static void Stretch(bool stretch, params SourceGrid.Grid[] grids)
        {
            foreach (SourceGrid.Grid grid in grids)
            {
                grid.AutoStretchColumnsToFitWidth = stretch;
                grid.AutoSizeCells();
            }
        }
    }
}
