using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Cost.Enum;
using Cost.Factory;
using Cost.IDAL;
using Cost.Model;
using Cost.Utility;

namespace Cost.BLL.frm
{
    /// <summary>
    /// 录入界面：记录列表(新增/删除/导入/模板, 简单查询)，双击或新增时在浏览器中打开html界面(保存/返回)
    /// </summary>
    public partial class FrmItemFace : Form
    {
        MenuItemcfg _menucfg;
        SortedList _viewHash;
        object _entity;

        public FrmItemFace(MenuItemcfg menucfg)
        {
            InitializeComponent();
            _menucfg = menucfg;
            this.Text = menucfg.itemtext;
        }

        private Type ItemType
        {
            get { return Assembly.Load(_menucfg.modelassembly).GetType(_menucfg.assembly); }
        }

        private void FrmItemFace_Load(object sender, EventArgs e)
        {
            BindGrid();
        }

        /// <summary>
        /// 绑定记录列表
        /// </summary>
        public void BindGrid()
        {
            gridx.RowsCount = 1;
            gridx.FixedRows = 1;
            GridxDbClickEvent cdbc = new GridxDbClickEvent();
            cdbc.gridxdbclick += new EventHandler(cdbc_gridxdbclick);
            IItemView ii = BsnsFactory.CreateItemView();
            _viewHash = ii.BingSourceGrid(UtilityItemView.ItemViewCfg.Element(_menucfg.assembly).Element("coloumcollection"), _menucfg, gridx, cdbc, null);
            gridx.AutoStretchColumnsToFitWidth = UtilityItemView.getStretchState(_menucfg.assembly);
            gridx.AutoSizeCells();
            InitColumnCmbx();
        }

        /// <summary>
        /// 简单查询的列: 可见的列, 预选列表设置(itvconfig)中的列, 没有设置时预选itemview中标记smpsearch的列
        /// </summary>
        private void InitColumnCmbx()
        {
            string colname = UtilityItemView.getSmpSearchColname(_menucfg.assembly);
            ArrayList cols = new ArrayList();
            CmbxBindClass preset = null;
            foreach (DictionaryEntry de in _viewHash)
            {
                ViewCol vc = (ViewCol)de.Value;
                if (!vc.gdcolumn.Visible)
                    continue;
                CmbxBindClass item = new CmbxBindClass() { display = vc.name, valueint = (int)de.Key };
                cols.Add(item);
                if (vc.name == colname || (colname == null && vc.smpsearchcolname))
                    preset = item;
            }
            cmbxcolumn.DataSource = cols;
            cmbxcolumn.DisplayMember = "display";
            cmbxcolumn.ValueMember = "valueint";
            if (preset != null)
                cmbxcolumn.SelectedItem = preset;
            txtkeyword_TextChanged(null, null);
        }

        /// <summary>
        /// 用户选了另一列: 记入列表设置, 下次启动时预选
        /// </summary>
        private void cmbxcolumn_SelectionChangeCommitted(object sender, EventArgs e)
        {
            UtilityItemView.ChangeItvCfg(_menucfg.assembly, ((CmbxBindClass)cmbxcolumn.SelectedItem).display);
            txtkeyword_TextChanged(null, null);
        }

        /// <summary>
        /// 隐藏查询列中不含关键字的行, 关键字为空时全部显示
        /// </summary>
        private void txtkeyword_TextChanged(object sender, EventArgs e)
        {
            if (cmbxcolumn.SelectedItem == null)
                return;
            int colpos = ((CmbxBindClass)cmbxcolumn.SelectedItem).valueint;
            string keyword = txtkeyword.Text;
            for (int i = 1; i < gridx.RowsCount; i++)
            {
                object cellval = gridx[i, colpos].Value;
                gridx.Rows[i].Visible = keyword.Trim().Length == 0 || (cellval != null && cellval.ToString().IndexOf(keyword) != -1);
            }
        }

        private object getRowId(int row)
        {
            return gridx[row, UtilityItemView.getColPostion("主键", _viewHash)].Value;
        }

        private void cdbc_gridxdbclick(object sender, EventArgs e)
        {
            int currow = ((SourceGrid.CellContext)sender).CellRange.Start.Row;
            IActionTemplate iact = DBFactory.CreateAction();
            object entity = iact.Get(ItemType, getRowId(currow));
            iact.closeSession();
            OpenFace(entity);
        }

        /// <summary>
        /// 在浏览器中打开记录界面，entity为null时新建
        /// </summary>
        public void OpenFace(object entity)
        {
            _entity = entity;
            UtilityContent.ShowBrowser(webface, pnlbtn, this);
            webface.DocumentText = BsnsFactory.CreateHtmlFace().GetHtmlContent(_menucfg.face);
        }

        /// <summary>
        /// 删除勾选的记录
        /// </summary>
        public void DeleteChecked()
        {
            IActionTemplate iact = DBFactory.CreateAction();
            IList dellist = new ArrayList();
            for (int i = 1; i < gridx.RowsCount; i++)
            {
                if (true.Equals(gridx[i, 0].Value))
                    dellist.Add(iact.Get(ItemType, getRowId(i)));
            }
            if (dellist.Count > 0)
                iact.Delete(dellist);
            iact.closeSession();
            BindGrid();
        }

        private void btnnew_Click(object sender, EventArgs e)
        {
            OpenFace(null);
        }

        private void btndel_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定删除选中的记录?", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                DeleteChecked();
        }

        private void btnimport_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
                return;
            BsnsFactory.CreateTmp().SaveDataFromTmp(openFileDialog1.FileName, ItemType.Name.ToLower());
            BindGrid();
        }

        private void btntemplate_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                SaveTemplate(saveFileDialog1.FileName);
        }

        /// <summary>
        /// 把导入用的模板(工作表名同导入)存为文件
        /// </summary>
        public void SaveTemplate(string path)
        {
            using (FileStream fs = new FileStream(path, FileMode.Create))
                UtilityHtmlOrXmlFace.GetTemplate(ItemType.Name.ToLower(), fs);
        }

        private void webface_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            HtmlDocument doc = webface.Document;
            List<HtmlElement> eles = new List<HtmlElement>();
            foreach (HtmlElement el in doc.All)
                eles.Add(el);
            foreach (HtmlElement el in eles)
            {
                string inittype = el.GetAttribute("InitType");
                if (inittype != "")
                {
                    IHtmlInit hi = HtmlInitFactory.CreateHtmlInit(inittype);
                    if (hi != null)
                        hi.DataInit(el, doc);
                }
            }
            if (_entity != null)
                DBFactory.CreateUnBox(_menucfg.unbox).UnBoxing(doc, _entity);
        }

        private void btnsave_Click(object sender, EventArgs e)
        {
            HtmlDocument doc = webface.Document;
            foreach (HtmlElement el in doc.All)
            {
                string tag = el.TagName.ToUpper();
                if (tag != "INPUT" && tag != "SELECT" && tag != "TEXTAREA")
                    continue;
                ValidateModel vm = new ValidateModel { valflag = true };
                foreach (ValidateEnum v in System.Enum.GetValues(typeof(ValidateEnum)))
                {
                    ValidateFactory.CreateVaildate(v).Validate(doc, el, vm);
                    if (!vm.valflag)
                    {
                        MessageBox.Show(vm.errmsg, "提示");
                        return;
                    }
                }
            }
            object entity = _entity ?? Activator.CreateInstance(ItemType);
            IList lst = DBFactory.CreateBox(_menucfg.box).Boxing(doc, entity);
            DBFactory.CreateAction().SaveOrUpdate(lst);
            MessageBox.Show("保存成功", "提示");
            btnback_Click(null, null);
        }

        private void btnback_Click(object sender, EventArgs e)
        {
            FrmItemFace frm = new FrmItemFace(_menucfg);
            UtilityContent.ShowFrmView(webface, pnlbtn, frm);
            frm.Show();
            pnlbtn.Dispose();
            webface.Dispose();
        }
    }
}
