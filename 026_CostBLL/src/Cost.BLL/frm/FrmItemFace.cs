using System;
using System.Collections;
using System.Collections.Generic;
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
    /// 录入界面：记录列表(新增/删除/导入)，双击或新增时在浏览器中打开html界面(保存/返回)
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
            gridx.AutoSizeCells();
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
