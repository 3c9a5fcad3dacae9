/*
 * A selection popup fed by several column sets. The configuration element is chosen by the
 * foreign-key name passed in, and each of its "coloumcollection" children is bound into the same
 * grid with its own model and assembly pair. A single click, raised through Grid1CellClickEvent's
 * grid1clck event, copies values from the clicked row into attributes of the HTML element and
 * closes the form. Column positions for the write-back come from _viewHash by name. Keyword
 * filtering and column-choice setup work as in FrmSelect, and the two add buttons raise fixed
 * button names and then reload the grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Cost.Factory;
using Cost.IDAL;
using Cost.Model;
using Cost.Utility;

using DevAge.Drawing;

using SourceGrid;
using SourceGrid.Cells;
using SourceGrid.Cells.Views;
using SourceGrid.Cells.Controllers;

namespace Cost.HtmlInitDAL {
    public partial class FrmSelectMult : Form {
        private string _fkname = "";
        private MenuItemcfg _menucfg;
        System.Collections.SortedList _viewHash;
        HtmlElement _hele;

        int _colheadcount;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="hele"></param>
        /// <param name="fkname"></param>
        public FrmSelectMult(HtmlElement hele, string fkname) {

            InitializeComponent();
            _hele = hele;
            _fkname = fkname;
            // No menu config is passed in, so an empty one is created here and filled during Load.
            _menucfg = new MenuItemcfg();

        }

        private void FrmSelectMult_Load(object sender, EventArgs e) {
            this.gridx.RowsCount = 1;

            this.gridx.FixedRows = 2;
            this.gridx.FixedColumns = 2;

            this.gridx.SelectionMode = GridSelectionMode.Column;

            System.Xml.Linq.XElement item = UtilityItemView.ItemViewCfg.Element(_fkname);
            // The grid title comes from the element's "text" attribute.
            _menucfg.itemtext = item.Attribute("text").Value;
            // grid1clck passes the clicked CellContext as its sender.
            Grid1CellClickEvent cdbc = new Grid1CellClickEvent();
            cdbc.grid1clck += new EventHandler(cdbc_grid1clck);


            // The "type" attribute is split on ',' into model assembly [0] and assembly [1], so
            // "M,A" gives M and A. _viewHash is replaced on each pass, so after the loop it maps
            // the last collection's columns.
            foreach (System.Xml.Linq.XElement col in item.Elements("coloumcollection")) {
                string[] assemb = col.Attribute("type").Value.Split(',');
                _menucfg.modelassembly = assemb[0];
                _menucfg.assembly = assemb[1];
                IItemView ii = BsnsFactory.CreateItemView();
                ii.ViewType = "select";
                _viewHash = ii.BingSourceGrid(col, _menucfg, gridx, cdbc, null);

            }
            InitGridStyle();

            SourceGrid.Cells.Views.Cell headerctlr = new SourceGrid.Cells.Views.Cell();
            headerctlr.View.TextAlignment = ContentAlignment.MiddleCenter;

            //添加grid表头信息信息

            this.gridx.Rows.Insert(0);
            gridx[0, 0] = new SourceGrid.Cells.ColumnHeader(_menucfg.itemtext);
            gridx[0, 0].ColumnSpan = gridx.ColumnsCount;
            gridx[0, 0].View = headerctlr;
            gridx.AutoSizeCells();
            InitColumnCmbx();
        }


        /// <summary>
        /// 单击数据引发的与rtf内容相关的操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void cdbc_grid1clck(object sender, EventArgs e) {

            // The sender is the clicked cell context, so the row is taken from the start of its
            // range.
            CellContext scell = (CellContext)sender;
            int currow = scell.CellRange.Start.Row;

            _hele.InvokeMember("onfocus");
            SetSingleSelect(gridx, currow);
            this.Close();
        }

        /// <summary>
        /// fkDis 需要输出成"厂家,厂家1"的格式
        /// 也是显示控件和值得设定，grid单击事件使用
        /// </summary>
        /// <param name="gridx"></param>
        /// <param name="row"></param>
        private void SetSingleSelect(SourceGrid.Grid gridx, int row) {
            // fksave holds '|'-separated "attribute,column" pairs. For example, "a,X|b,Y" sets
            // attribute a from column X and attribute b from column Y of the clicked row.
            string fk = _hele.GetAttribute("fksave");
            string[] fkarry = fk.Split('|');
            string fkdis = _hele.GetAttribute("fkDis");


            string[] fkDisarry = fkdis.Split(',');


            // The second part of fkDis is looked up by name in _viewHash rather than by header
            // text as in FrmSelect.
            string fkdisstr = fkDisarry[1];
            int fkdispos = UtilityItemView.getColPostion(fkdisstr, _viewHash);

            object dis = gridx[row, fkdispos].Value;

            _hele.SetAttribute(fkDisarry[0], dis.ToString());
            int fklen = fkarry.Length;
            for (int i = 0; i < fklen; i++) {
                string str = fkarry[i];
                string[] pksandpvc = str.Split(',');
                int poscalc = UtilityItemView.getColPostion(pksandpvc[1], this._viewHash);
                object val = gridx[row, poscalc].Value;
                _hele.SetAttribute(pksandpvc[0], val.ToString());
            }

        }

        /// <summary>
        /// Finds the header row (the first with a Header view in column 0). It then offers each
        /// visible, titled column as a filter choice, with the column index as its value.
        /// </summary>
        private void InitColumnCmbx() {
            System.Collections.ArrayList tmpadd = new ArrayList();

            foreach (SourceGrid.Grid.GridRow grdrow in gridx.Rows) {
                if (gridx[grdrow.Index, 0].View is SourceGrid.Cells.Views.Header) {
                    _colheadcount = grdrow.Index;
                    break;
                }
            }
            foreach (SourceGrid.Grid.GridColumn grdcol in gridx.Columns) {
                int colindex = grdcol.Index;
                if (gridx.Columns.IsColumnVisible(colindex) && gridx[_colheadcount, colindex].Value != null) {
                    string disname = gridx[_colheadcount, colindex].Value.ToString();
                    CmbxBindClass item = new CmbxBindClass() { display = disname, valueint = colindex };
                    tmpadd.Add(item);
                }
            }
            this.cmbxcolumn.DataSource = tmpadd;
            this.cmbxcolumn.DisplayMember = "display";
            this.cmbxcolumn.ValueMember = "valueint";
        }

        private void InitGridStyle() {
            RectangleBorder rb = gridx.Selection.Border;
            rb.SetWidth(0);
            gridx.Selection.Border = rb;
            gridx.Selection.EnableMultiSelection = false;
        }

        /// <summary>
        /// Hides every row below the header whose chosen-column cell does not contain the keyword.
        /// A blank keyword shows all rows.
        /// </summary>
        private void txtkeyword_TextChanged(object sender, EventArgs e) {
            int colpos = int.Parse(cmbxcolumn.SelectedValue.ToString());
            string keyword = this.txtkeyword.Text;
            int alrow = gridx.Rows.Count;
            int beginrow = _colheadcount+1;
            while (beginrow < alrow) {
                object cellval = gridx[beginrow, colpos].Value;
                if (keyword.Trim().Length > 0) {

                    if (cellval != null && cellval.ToString().IndexOf(keyword) != -1) {
                        gridx.Rows[beginrow].Visible = true;
                    }
                    else{
                        gridx.Rows[beginrow].Visible = false;
                    }
                } else {
                    gridx.Rows[beginrow].Visible = true;
                }
                beginrow++;
            }

        }

        /// <summary>
        /// Both buttons set IsSelectNew, raise a fixed button name, and then rerun Load to rebuild
        /// the grid.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e) {
            UtilityFaceForm.IsSelectNew = true;
            UtilityFaceForm.btnRaise("btnsupplier");
            FrmSelectMult_Load(null,null);
            //刷新grid
        }

        private void buttonItem1_Click(object sender, EventArgs e) {
            UtilityFaceForm.IsSelectNew = true;
            UtilityFaceForm.btnRaise("btnextenmaster");
            FrmSelectMult_Load(null, null);
            //刷新grid
        }
    }
}
