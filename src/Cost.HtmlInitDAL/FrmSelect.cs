/*
 * A selection popup: it builds a SourceGrid from the item-view configuration element named by the
 * menu config's assembly. The user can filter rows by a keyword in one chosen column.
 * Double-clicking a row writes that row's display value and key value into attributes of the HTML
 * element that opened the form, then closes the form. CellDbClickEvent is the grid cell controller
 * that does the write-back, and it learns the key column index only after binding. BurnNumInit and
 * HtmlSelectInit fill an HTML element: the first with a generated number, the second with one
 * option per loaded object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SourceGrid;
using SourceGrid.Cells;
using SourceGrid.Cells.Controllers;
using SourceGrid.Cells.Views;

using DevAge.Drawing;

using Cost.Model;
using System.Data;
using System.Xml.Linq;
using Cost.Factory;
using System.Reflection;
using Cost.Utility;
using Cost.IDAL;

namespace Cost.HtmlInitDAL {
    /// <summary>
    /// 选择grid显示的form 
    /// </summary>
    public partial class FrmSelect : Form {

        /// <summary>
        /// _viewHash is the column map returned by BingSourceGrid and is used to find columns by
        /// name. _colheadcount is the index of the column-header row, and keyword filtering starts
        /// below it.
        /// </summary>
        MenuItemcfg _menucfg;
        int _idposition;
        System.Collections.SortedList _viewHash;
        HtmlElement _hele;
        int _colheadcount;
        public FrmSelect(MenuItemcfg menucfg,HtmlElement hele) {
            InitializeComponent();
            _menucfg = menucfg;
            _hele = hele;
            // Set before Load, where the title cell is spanned across every column.
            SourceGrid.Grid.MaxSpan = 40;

        }

        /// <summary>
        /// Also rerun by btnadd_Click to refresh. Resetting RowsCount to 1 clears the previous rows
        /// before rebinding. FixedRows = 2 covers the inserted title row plus the header row, and
        /// getCellposition relies on this by reading the header at FixedRows-1 = 1.
        /// </summary>
        private void FrmSelect_Load(object sender, EventArgs e) {
            this.gridx.RowsCount = 1;

            this.gridx.FixedRows = 2;
            this.gridx.FixedColumns = 2;

            this.gridx.SelectionMode = GridSelectionMode.Column;
            System.Xml.Linq.XElement item = UtilityItemView.ItemViewCfg.Element(_menucfg.assembly);
            CellDbClickEvent cdbc = new CellDbClickEvent(this._hele,this); //双击单元格关掉窗口的事件
            IItemView ii = BsnsFactory.CreateItemView();
            // An empty "filtrate" attribute is passed as null rather than as an empty filter.
            ii.Filter = (_hele.GetAttribute("filtrate")=="")?null: _hele.GetAttribute("filtrate");
            ii.ViewType = "select";
            this._viewHash = ii.BingSourceGrid(item.Element("coloumcollection"), _menucfg, gridx, cdbc,null);
            // The controller was created before the column layout existed, so the key column index
            // is handed to it here. It reads the index only at double-click.
            _idposition = UtilityItemView.getColPostion("主键",this._viewHash); //根据主键来获取每单位的值
            cdbc.idposition = _idposition;
            // Called before _menucfg.itemtext is read for the title cell and the button text.
            UtilityMenuCfg.getItemText(_menucfg);
            InitGridStyle();

            //header样式
            SourceGrid.Cells.Views.Cell headerctlr = new SourceGrid.Cells.Views.Cell();
            headerctlr.View.TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter;
            //添加grid表头信息信息

            this.gridx.Rows.Insert(0);
            gridx[0, 0] = new SourceGrid.Cells.Cell(_menucfg.itemtext);
            // Must follow binding so that ColumnsCount is final and the title spans the full
            // width.
            gridx[0, 0].ColumnSpan = gridx.ColumnsCount;
            gridx[0, 0].View = headerctlr;
            gridx.AutoSizeCells();
            this.btnadd.Text = "添加新的" + _menucfg.itemtext + "记录";
            // Runs last because it reads the header row and column visibility from the finished
            // grid.
            InitColumnCmbx();
        }
        /// <summary>
        /// 初始化 select button列下拉菜单
        /// </summary>
        private void InitColumnCmbx() {

            System.Collections.ArrayList tmpadd = new ArrayList();

            // Finds the first row whose column-0 cell has a Header view. If none is found,
            // _colheadcount keeps its earlier value (0 on first load).
            foreach (Grid.GridRow grdrow in gridx.Rows) {

                if (gridx[grdrow.Index, 0].View is SourceGrid.Cells.Views.Header) {
                    _colheadcount = grdrow.Index;
                    break;
                }
            }
            foreach (Grid.GridColumn grdcol in gridx.Columns) {
                int colindex = grdcol.Index;
                // Only visible columns with non-null header text become choices. The combo value
                // is the column index; for example, a header at column 3 yields valueint 3, which
                // txtkeyword_TextChanged parses back.
                if (gridx.Columns.IsColumnVisible(colindex) && gridx[_colheadcount,colindex].Value!=null) {
                    string disname = gridx[_colheadcount, colindex].Value.ToString();
                    CmbxBindClass item = new CmbxBindClass() { display = disname, valueint = colindex };
                    tmpadd.Add(item);
                    
                }
            }
            this.cmbxcolumn.DataSource = tmpadd;
            this.cmbxcolumn.DisplayMember = "display";
            this.cmbxcolumn.ValueMember = "valueint";
        }


        /// <summary>
        /// A zero border width hides the selection outline, and turning off multi-selection keeps
        /// one selection at a time.
        /// </summary>
        private void InitGridStyle() {
            RectangleBorder rb = this.gridx.Selection.Border;
            rb.SetWidth(0);
            this.gridx.Selection.Border = rb;
            this.gridx.Selection.EnableMultiSelection = false;
        }



        /// <summary>
        /// IsSelectNew is set before the add button is raised. Reloading afterwards rebuilds the
        /// grid so that a newly added record can appear.
        /// </summary>
        private void btnadd_Click(object sender, EventArgs e) {
            UtilityFaceForm.IsSelectNew = true;
            UtilityFaceForm.btnRaise(_menucfg.itemname);
            FrmSelect_Load(null,null);
            //刷新grid
        }

        /// <summary>
        /// Walks the rows from just below the header row to the end. A blank or whitespace-only
        /// keyword shows every row. Otherwise a row stays visible only if its cell in the chosen
        /// column contains the keyword; for example, "ab" keeps "cabin" visible and hides a null
        /// cell. Rows above the header are never touched.
        /// </summary>
        private void txtkeyword_TextChanged(object sender, EventArgs e) {


            int colpos = int.Parse(cmbxcolumn.SelectedValue.ToString());
            string keyword = this.txtkeyword.Text;
            int alrow = gridx.Rows.Count;
            int beginrow = _colheadcount + 1;
            while (beginrow < alrow) {
                object cellval = gridx[beginrow, colpos].Value;
                // Trim is used only for the emptiness test. The untrimmed keyword is what gets
                // matched, so " ab" needs its leading space.
                if (keyword.Trim().Length > 0) {

                    if (cellval != null && cellval.ToString().IndexOf(keyword) != -1) {
                        gridx.Rows[beginrow].Visible = true;
                    } else {
                        gridx.Rows[beginrow].Visible = false;
                    }
                } else {
                    gridx.Rows[beginrow].Visible = true;
                }
                beginrow++;
            }
        }





    }
    /// <summary>
    /// 单元格双击事件引发结构后续操作；
    /// </summary>
    public class CellDbClickEvent : ControllerBase {

        /// <summary>
        /// _contentfrm is the form this controller closes after a selection.
        /// </summary>
        HtmlElement _hele;
        Form _contentfrm;
        public int idposition { get; set; }

        public CellDbClickEvent(HtmlElement hele,Form contentfrm) {
            _hele = hele;
            _contentfrm = contentfrm;
        }

        /// <summary>
        /// The row comes from the start of the clicked range. The element's onfocus is invoked
        /// before its attributes are rewritten, and the form is closed last.
        /// </summary>
        public override void OnDoubleClick(CellContext sender, System.EventArgs e) {
            base.OnDoubleClick(sender, e);
            int currow = sender.CellRange.Start.Row;
            SourceGrid.Grid grid = (SourceGrid.Grid)sender.Grid;

            _hele.InvokeMember("onfocus");
            SetSingleSelect(grid, currow);
            this._contentfrm.Close();
        }

        /// <summary>
        /// 对应元素的值改变事件
        /// fkDis 需要输出成"厂家,厂家1"的格式
        /// </summary>
        /// <param name="gridx"></param>
        /// <param name="rowposition"></param>
        private void SetSingleSelect(SourceGrid.Grid gridx,int rowposition) {
            // fkDis is read as "attribute,header": the display column is found by the header text,
            // and its cell value is stored in that attribute. For example, "a,b" copies the value
            // under header "b" into attribute "a". Only the first part of fkVal is used, and it
            // names the attribute that receives the key value.
            string fkdis = _hele.GetAttribute("fkDis");
            string[] fkdisarry = fkdis.Split(','); //固定输出格式 
            string fkval = _hele.GetAttribute("fkVal");
            string[] fkvalarry = fkval.Split(',');
            

            string fkdisstr = fkdisarry[1];

            int fkdispos = getCellposition(gridx, fkdisstr);
            // Reads the key column whose index FrmSelect_Load assigned.
            object pkval = gridx[rowposition, idposition].Value;
            object dis = gridx[rowposition, fkdispos].Value;
            _hele.SetAttribute(fkdisarry[0], dis.ToString());
            _hele.SetAttribute(fkvalarry[0], pkval.ToString());

        }

        /// <summary>
        /// 根据grid header来确定容纳pk pvc结果字段的places
        /// </summary>
        /// <returns>-1 没有这个col</returns>
        private int getCellposition(SourceGrid.Grid gridx,string disname) {
            // Scans the header row from column 1, skipping column 0. It needs an exact string
            // match and returns the first match.
            int collen = gridx.ColumnsCount;
            int headrow = gridx.FixedRows-1;//固定行比表头大1.
            for (int i = 1; i < collen; i++) {
                string cellval = Convert.ToString(gridx[headrow, i].Value);
                if (cellval == disname) {
                    return i;
                }
            }
            return -1;
        }

    }
    /// <summary>
    /// 负责灰部元素的初始化
    /// </summary>
    public class BurnNumInit : IHtmlInit {

        /// <summary>
        /// InitModel is an assembly name and InitData a type name inside it. burnid is the id up to
        /// the first '.', so "x.y" gives "x".
        /// </summary>
        public void DataInit(HtmlElement element,HtmlDocument hdoc) {
            string InitModel = element.GetAttribute("InitModel");
            string InitData = element.GetAttribute("InitData");
            string burnid = element.GetAttribute("id").Split('.')[0];
            Type t = Assembly.Load(InitModel).GetType(InitData);
            ICostNumber ic = BsnsFactory.CreateCostNumber();
            string burnInitVal = "";
            // In a clone, meaning not IsFirst and IsMultNum is set, the number grows from the last
            // one kept in MultNum; every other case fetches a fresh number by type and burnid.
            // Each branch stores its result back in MultNum so that a following clone grows from
            // it.
            if (!UtilityMember.IsFirst) { //普通创建新增时候
                if (UtilityMember.IsMultNum) { //克隆时候
                    string multnumbase = UtilityMember.MultNum;
                    burnInitVal = ic.NumberGrow(t, multnumbase);
                    UtilityMember.MultNum = burnInitVal;
                } else {
                    burnInitVal = ic.getNumberVal(t,burnid);
                    UtilityMember.MultNum = burnInitVal;
                }
            } else {//由新建普通方法转换而成
                burnInitVal = ic.getNumberVal(t,burnid);
                UtilityMember.MultNum = burnInitVal;
            }

            element.SetAttribute("value", burnInitVal);

        }

    }
    /// <summary>
    /// 下拉菜单
    /// </summary>
    public class HtmlSelectInit : IHtmlInit {

        #region IHtmlInit 成员

        /// <summary>
        /// Unlike FrmSelect, fkDis here is used whole as the display property name. The second part
        /// of fkVal names the value property, so "a,Id" reads property Id.
        /// </summary>
        public void DataInit(HtmlElement element, HtmlDocument hdoc) {
            string InitData = element.GetAttribute("InitData");
            string InitModel = element.GetAttribute("InitModel");
            string fkdis = element.GetAttribute("fkDis");

            string fkval = element.GetAttribute("fkVal");
            string[] fkvalarry = fkval.Split(',');
            string fkValStr = fkvalarry[1];

            
            Type t = Assembly.Load(InitModel).GetType(InitData);

            IActionTemplate iact = DBFactory.CreateAction();
            try {
            IList list = iact.List(t);
            PropertyInfo pidis = t.GetProperty(fkdis);
            PropertyInfo pivals = t.GetProperty(fkValStr);
            // Each loaded object becomes an option whose value is the value property and whose
            // text is the display property. The options are appended after any existing children.
            foreach (object o in list) {
                string dis = pidis.GetValue(o, null).ToString();
                string vals = pivals.GetValue(o, null).ToString();
                HtmlElement helex = hdoc.CreateElement("option");
                helex.SetAttribute("value", vals);
                helex.InnerText = dis;

                element.AppendChild(helex);
                
            }
            } finally {
            // Runs even if listing or reading a property throws, so the session is always closed.
            iact.closeSession();
            }

        }

        #endregion
    }

}
