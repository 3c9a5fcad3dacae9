/*
 * A base statistics form with three SourceGrid grids whose contents subclasses fill in. The
 * constructor links each grid's click controller to a virtual handler. A click on a grid1 row
 * triggers gd1celldbclick_grid1clck, a grid2 row triggers gd2celldbclick_grid1clck, and a grid3
 * double-click is passed to FrmGridCommon.OpenDocument together with typehash. Subclasses build
 * cells through SetGridCellValue, because that is where each cell gets the shared view and the
 * controller that belongs to its grid. The update button clears cdslist and reruns the Frm_Load
 * hook, while print and stretch hand all three grids to shared helpers.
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
    /// 三个表格的统计窗体：grid1 汇总，grid2 分项，grid3 明细（双击打开单据）
    /// </summary>
    public partial class FrmGridThree : Form
    {
        /// <summary>
        /// Created in the constructor from DBFactory with UserOldSession set to true; the base
        /// class never uses it, so it is there for subclasses.
        /// </summary>
        protected IActionTemplate _iact;
        //查询条件
        protected IList cdslist = new ArrayList();
        //单据类型-(主键-单据)
        protected Hashtable typehash = new Hashtable();
        /// <summary>
        /// 求和列
        /// </summary>
        protected int[] totlcolumn;
        /// <summary>
        /// A single view instance is assigned to every cell that SetGridCellValue creates, giving
        /// the White / WhiteSmoke alternating background.
        /// </summary>
        private CellBackColorAlternate viewNormal = new CellBackColorAlternate(Color.White, Color.WhiteSmoke);
        /// <summary>
        /// grid1 and grid2 use the same controller type but need separate instances, so that each
        /// grid raises its own handler.
        /// </summary>
        private Grid1CellClickEvent gd1celldbclick = new Grid1CellClickEvent();
        private Grid1CellClickEvent gd2celldbclick = new Grid1CellClickEvent();
        private GridxDbClickEvent gd3celldbclick = new GridxDbClickEvent();

        public FrmGridThree()
        {
            InitializeComponent();

            FrmGridCommon.SortKeepRow(grid1, grid2, grid3);
            // MaxSpan is static on SourceGrid.Grid, so this setting applies to every grid, not
            // just the three on this form.
            SourceGrid.Grid.MaxSpan = 40;

            // Each subscription is made once here, and every cell later gets the same controller
            // instance, so all cells of a grid share one handler.
            gd1celldbclick.grid1clck += new EventHandler(this.gd1celldbclick_grid1clck);
            gd2celldbclick.grid1clck += new EventHandler(this.gd2celldbclick_grid1clck);
            gd3celldbclick.gridxdbclick += new EventHandler(this.gd3celldbclick_gridxdbclick);

            _iact = DBFactory.CreateAction();
            _iact.UserOldSession = true;
        }

        #region 子类重写
        /// <summary>
        /// Empty hook. btnupdate_Click calls it with null sender and args, so an override must not
        /// read either of them.
        /// </summary>
        protected virtual void Frm_Load(object sender, EventArgs e)
        {
        }

        protected virtual void addTotleRowEvent(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The base returns null, and the value goes straight into FrmGridCommon.Search, so
        /// subclasses supply their search view here.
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
        /// Grid2单击行：显示Grid3
        /// </summary>
        protected virtual void gd2celldbclick_grid1clck(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Grid3双击行：打开单据
        /// </summary>
        protected virtual void gd3celldbclick_gridxdbclick(object sender, EventArgs e)
        {
            // Passes the controller's sender and the typehash map of document type to
            // key-and-document, so the helper can resolve the clicked row.
            FrmGridCommon.OpenDocument(grid3, sender, typehash);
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
            // Overwrites any cell already at row, col. The controller is picked by comparing
            // references, so a grid other than grid1–3 gets only the view.
            gridx[row, col] = new SourceGrid.Cells.Cell(value);
            gridx[row, col].View = viewNormal;
            if (gridx == grid1)
                gridx[row, col].AddController(gd1celldbclick);
            else if (gridx == grid2)
                gridx[row, col].AddController(gd2celldbclick);
            else if (gridx == grid3)
                gridx[row, col].AddController(gd3celldbclick);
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
            // Conditions and labels are reset before Frm_Load runs, so the reload runs unfiltered
            // and the label shows "全部".
            cdslist.Clear();
            this.searchtextlab.Text = "全部";
            this.orginlab.Text = "";
            this.Frm_Load(null, null);
        }

        #region 打印Grid表
        private void btnprint_Click(object sender, EventArgs e)
        {
            // The queue starts empty and StatPrintSetting receives it along with the grids;
            // printing happens only on OK, using whatever the queue holds at that point.
            Queue grids = new Queue();
            StatPrintSetting frm = new StatPrintSetting(grids, grid1, grid2, grid3);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                GridPrint gp = new GridPrint(null, null);
                gp.Print_Grids(grids, new ItemViewStat().findPanel(this.Parent), this);
            }
        }
        #endregion

        private void checkstretch_CheckedChanged(object sender, EventArgs e)
        {
            FrmGridCommon.Stretch(checkstretch.Checked, grid1, grid2, grid3);
        }
    }
}
