/*
 * A base statistics form with a summary grid and a detail grid, whose data subclasses load by
 * overriding Frm_Load. Frm_Load is wired to the Load event, and the hidden menu's Alt+U and Alt+P
 * shortcuts route to update and print. A click on a grid1 row raises gd1celldbclick_grid1clck, and
 * a double-click on grid2 passes the row and typehash to FrmGridCommon.OpenDocument. Cells must be
 * created through SetGridCellValue to receive the shared view and the right controller.
 */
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
        /// Created in the constructor with UserOldSession set to true, for subclasses to use.
        /// </summary>
        protected IActionTemplate _iact;
        //查询条件
        protected IList cdslist = new ArrayList();
        //单据类型-(主键-单据)
        protected Hashtable typehash = new Hashtable();
        private CellBackColorAlternate viewNormal = new CellBackColorAlternate(Color.White, Color.WhiteSmoke);
        private Grid1CellClickEvent gd1celldbclick = new Grid1CellClickEvent();
        /// <summary>
        /// grid2 uses the double-click controller type, while grid1 uses the click controller.
        /// </summary>
        private GridxDbClickEvent gd2celldbclick = new GridxDbClickEvent();

        public FrmGridTwo()
        {
            InitializeComponent();

            FrmGridCommon.SortKeepRow(grid1, grid2);
            // A static setting, so it applies to every SourceGrid.Grid in the process.
            SourceGrid.Grid.MaxSpan = 40;

            gd1celldbclick.grid1clck += new EventHandler(this.gd1celldbclick_grid1clck);
            gd2celldbclick.gridxdbclick += new EventHandler(this.gd2celldbclick_gridxdbclick);

            _iact = DBFactory.CreateAction();
            _iact.UserOldSession = true;
        }

        #region 子类重写
        /// <summary>
        /// Runs on Load and again from btnupdate_Click with null arguments.
        /// </summary>
        protected virtual void Frm_Load(object sender, EventArgs e)
        {
        }

        protected virtual void addTotleRowEvent(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Base returns null; subclasses return the search view passed to FrmGridCommon.Search.
        /// </summary>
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
            FrmGridCommon.OpenDocument(grid2, sender, typehash);
        }
        #endregion

        #region 公共：创建表头、设置单元格、GRID设置
        /// <summary>
        /// 创建可排序的表头
        /// </summary>
        protected SourceGrid.Cells.ColumnHeader CreateHeader(string headname)
        {
            return FrmGridCommon.CreateHeader(headname);
        }

        /// <summary>
        /// 设置Grid单元格的值、背景颜色和点击事件
        /// </summary>
        protected void SetGridCellValue(SourceGrid.Grid gridx, int row, int col, object value)
        {
            // Replaces any existing cell at row, col; only grid1 and grid2 get a controller.
            gridx[row, col] = new SourceGrid.Cells.Cell(value);
            gridx[row, col].View = viewNormal;
            if (gridx == grid1)
                gridx[row, col].AddController(gd1celldbclick);
            else if (gridx == grid2)
                gridx[row, col].AddController(gd2celldbclick);
        }

        protected void SetGridXStyle(SourceGrid.Grid gridx)
        {
            FrmGridCommon.SetGridXStyle(gridx);
        }
        #endregion

        #region 查询统计
        private void linklabsearch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FrmGridCommon.Search(getFssV(), cdslist, searchtextlab);
        }
        #endregion

        private void btnupdate_Click(object sender, EventArgs e)
        {
            // Clear first so that Frm_Load reloads without any conditions.
            cdslist.Clear();
            this.searchtextlab.Text = "全部";
            this.orginlab.Text = "";
            this.Frm_Load(null, null);
        }

        #region 打印Grid表
        private void btnprint_Click(object sender, EventArgs e)
        {
            Queue grids = new Queue();
            // Printing uses whatever StatPrintSetting leaves in the queue, and only when it
            // returns OK.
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
            // Both grids follow the current checkbox state.
            FrmGridCommon.Stretch(checkstretch.Checked, grid1, grid2);
        }
    }
}
