using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Cost.IDAL;
using Cost.Factory;
using Cost.Model;
using Cost.Utility;

namespace Cost.BLL.frm
{
    /// <summary>
    /// 两个表格的统计窗体：grid1 汇总，grid2 明细（双击打开单据）
    /// </summary>
    public partial class FrmGridTwo : Form
    {
        /// <summary>
        /// 点数据列排序后滚动到的行
        /// </summary>
        private SourceGrid.Grid.GridRow _sortbeforerow;
        protected IActionTemplate _iact;
        //查询条件
        protected IList cdslist = new ArrayList();
        //单据类型-(主键-单据)
        protected Hashtable typehash = new Hashtable();
        private CellBackColorAlternate viewNormal = new CellBackColorAlternate(Color.White, Color.WhiteSmoke);
        private Grid1CellClickEvent gd1celldbclick = new Grid1CellClickEvent();
        private GridxDbClickEvent gd2celldbclick = new GridxDbClickEvent();

        public FrmGridTwo()
        {
            InitializeComponent();

            grid1.SortingRangeRows += new SourceGrid.SortRangeRowsEventHandler(this.grid_SortingRangeRows);
            grid1.SortedRangeRows += new SourceGrid.SortRangeRowsEventHandler(this.grid_SortedRangeRows);
            grid2.SortingRangeRows += new SourceGrid.SortRangeRowsEventHandler(this.grid_SortingRangeRows);
            grid2.SortedRangeRows += new SourceGrid.SortRangeRowsEventHandler(this.grid_SortedRangeRows);
            SourceGrid.Grid.MaxSpan = 40;

            gd1celldbclick.grid1clck += new EventHandler(this.gd1celldbclick_grid1clck);
            gd2celldbclick.gridxdbclick += new EventHandler(this.gd2celldbclick_gridxdbclick);

            _iact = DBFactory.CreateAction();
            _iact.UserOldSession = true;
        }

        #region 子类重写
        protected virtual void Frm_Load(object sender, EventArgs e)
        {
        }

        protected virtual void addTotleRowEvent(object sender, EventArgs e)
        {
        }

        protected virtual FrmSingleSearchView getFssV()
        {
            return null;
        }

        /// <summary>
        /// Grid1单击行：显示Grid2
        /// </summary>
        protected virtual void gd1celldbclick_grid1clck(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Grid2双击行：打开单据
        /// </summary>
        protected virtual void gd2celldbclick_gridxdbclick(object sender, EventArgs e)
        {
            int row = ((SourceGrid.CellContext)sender).CellRange.Start.Row;
            object id = grid2[row, 1] == null ? null : grid2[row, 1].Value;
            SourceGrid.Cells.ICell tpcell = grid2[row, grid2.ColumnsCount - 1];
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
            if (cfg.itemname != null)
                UtilityFaceForm.btnRaise(cfg.itemname);
        }
        #endregion

        #region 网格自动向下滚动
        private void grid_SortedRangeRows(object sender, SourceGrid.SortRangeRowsEventArgs e)
        {
            SourceGrid.Grid grid = (SourceGrid.Grid)sender;
            int[] rowsSelected = grid.Selection.GetSelectionRegion().GetRowsIndex();
            if (_sortbeforerow != null && rowsSelected.Length > 0)
            {
                int lastsortedrow = grid.Rows.IndexOf(_sortbeforerow);
                grid.Selection.SelectRow(rowsSelected[0], false);
                grid.Selection.SelectRow(lastsortedrow, true);
            }
        }

        private void grid_SortingRangeRows(object sender, SourceGrid.SortRangeRowsEventArgs e)
        {
            IGridCompare icom = (IGridCompare)e.CellComparer;
            icom.Asc = e.Ascending;

            SourceGrid.Grid grid = (SourceGrid.Grid)sender;
            int[] rowsSelected = grid.Selection.GetSelectionRegion().GetRowsIndex();
            _sortbeforerow = rowsSelected.Length > 0 ? grid.Rows[rowsSelected[0]] : null;
        }
        #endregion

        #region 公共：创建表头、设置单元格、GRID设置
        /// <summary>
        /// 创建可排序的表头
        /// </summary>
        protected SourceGrid.Cells.ColumnHeader CreateHeader(string headname)
        {
            SourceGrid.Cells.ColumnHeader chead = new SourceGrid.Cells.ColumnHeader(headname);
            chead.SortComparer = CompareFactory.GridxCompare();
            return chead;
        }

        /// <summary>
        /// 设置Grid单元格的值、背景颜色和点击事件
        /// </summary>
        protected void SetGridCellValue(SourceGrid.Grid gridx, int row, int col, object value)
        {
            gridx[row, col] = new SourceGrid.Cells.Cell(value);
            gridx[row, col].View = viewNormal;
            if (gridx == grid1)
                gridx[row, col].AddController(gd1celldbclick);
            else if (gridx == grid2)
                gridx[row, col].AddController(gd2celldbclick);
        }

        protected void SetGridXStyle(SourceGrid.Grid gridx)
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

        #region 查询统计
        private void linklabsearch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FrmSingleSearchView frm = getFssV();
            if (frm != null && frm.ShowDialog() == DialogResult.OK)
            {
                if (cdslist.Count <= 0)
                {
                    this.searchtextlab.Text = "全部";
                }
            }
        }
        #endregion

        private void btnupdate_Click(object sender, EventArgs e)
        {
            cdslist.Clear();
            this.searchtextlab.Text = "全部";
            this.orginlab.Text = "";
            this.Frm_Load(null, null);
        }

        #region 打印Grid表
        private void btnprint_Click(object sender, EventArgs e)
        {
            Queue grids = new Queue();
            StatPrintSetting frm = new StatPrintSetting(grids, grid1, grid2);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                GridPrint gp = new GridPrint(null, null);
                gp.Print_Grids(grids, new ItemViewStat().findPanel(this.Parent), this);
            }
        }
        #endregion

        private void checkstretch_CheckedChanged(object sender, EventArgs e)
        {
            this.grid1.AutoStretchColumnsToFitWidth = checkstretch.Checked;
            this.grid1.AutoSizeCells();
            this.grid2.AutoStretchColumnsToFitWidth = checkstretch.Checked;
            this.grid2.AutoSizeCells();
        }
    }
}
