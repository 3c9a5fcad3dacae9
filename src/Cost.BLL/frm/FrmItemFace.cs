using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
        IList _sons = new ArrayList();
        string _multnum; //本界面明细行上一个编号 (UtilityMember.MultNum 为各界面共用)

        /// <summary>
        /// 统计界面双击的单据: 主窗口打开本界面时打开它 (见 FrmGridCommon.OpenDocument)
        /// </summary>
        public static object SelectDocument { get; set; }

        public FrmItemFace(MenuItemcfg menucfg)
        {
            InitializeComponent();
            _menucfg = menucfg;
            this.Text = menucfg.itemtext;
            btnimport.Visible = btntemplate.Visible = new[] { "worker", "extenmaster", "supplier" }.Contains(ItemType.Name.ToLower()); //TmpDAL.SaveDataFromTmp 能导入的
        }

        private Type ItemType
        {
            get { return Assembly.Load(_menucfg.modelassembly).GetType(_menucfg.assembly); }
        }

        /// <summary>
        /// 父子单据的明细行类型 (菜单 config 的 facetype), 没有时为 null
        /// </summary>
        private Type SonType
        {
            get { return String.IsNullOrEmpty(_menucfg.facetype) ? null : Assembly.Load(_menucfg.modelassembly).GetType(_menucfg.facetype); }
        }

        /// <summary>
        /// 明细行中指向父单据的属性
        /// </summary>
        private PropertyInfo FatherProperty
        {
            get { return SonType.GetProperties().First(p => p.PropertyType == ItemType); }
        }

        private IList GetSons(IActionTemplate iact, object father)
        {
            ICriteriaTemplate ict = iact.CreateCriteria(SonType);
            ict.AddExpression(FatherProperty.Name, father, EnurmSymble.Equal);
            return ict.List();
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
        /// 简单查询的列: 可见的列, 预选列表设置(itvconfig)中的列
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
                if (vc.name == colname)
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
            if (entity != null && SonType != null)
            {
                IActionTemplate iact = DBFactory.CreateAction();
                _sons = GetSons(iact, entity);
                iact.closeSession();
            }
            UtilityContent.ShowBrowser(webface, pnlbtn, this);
            webface.DocumentText = BsnsFactory.CreateHtmlFace().GetHtmlContent(_menucfg.face);
        }

        /// <summary>
        /// 删除勾选的记录 (单据连同其明细行)
        /// </summary>
        public void DeleteChecked()
        {
            IActionTemplate iact = DBFactory.CreateAction();
            IList dellist = new ArrayList();
            for (int i = 1; i < gridx.RowsCount; i++)
            {
                if (!true.Equals(gridx[i, 0].Value))
                    continue;
                object entity = iact.Get(ItemType, getRowId(i));
                if (SonType != null)
                    foreach (object son in GetSons(iact, entity))
                        dellist.Add(son);
                dellist.Add(entity);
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
            InitElements(doc.All, doc, null);
            _multnum = UtilityMember.MultNum;
            HtmlElement addrow = doc.GetElementById("addrow");
            if (addrow != null)
                addrow.Click += delegate { AddRow(doc); };
            if (_entity == null)
                return;
            IUnBox unbox = DBFactory.CreateUnBox(_menucfg.unbox);
            unbox.UnBoxing(doc, _entity);
            HtmlElement content = doc.GetElementById("content");
            if (content == null)
                return;
            //明细行: 父子单据的各子行, mult 界面为本记录
            IList rows = SonType == null ? new ArrayList { _entity } : _sons;
            for (int i = 1; i < rows.Count; i++)
                AddRow(doc);
            if (rows.Count > 0)
                unbox.UnBoxing(content.FirstChild.Children, doc, rows);
        }

        /// <summary>
        /// 初始化有 InitType 的元素 (skip 类型除外)
        /// </summary>
        private void InitElements(HtmlElementCollection all, HtmlDocument doc, string skip)
        {
            List<HtmlElement> eles = new List<HtmlElement>();
            foreach (HtmlElement el in all)
                eles.Add(el);
            foreach (HtmlElement el in eles)
            {
                string inittype = el.GetAttribute("InitType");
                if (inittype != "" && inittype != skip)
                {
                    IHtmlInit hi = HtmlInitFactory.CreateHtmlInit(inittype);
                    if (hi != null)
                        hi.DataInit(el, doc);
                }
            }
        }

        /// <summary>
        /// 明细表增加一行 (脚本 addRow 复制最后一行), 初始化新行的元素: select 的选项已随行复制, 编号接上一行
        /// </summary>
        private void AddRow(HtmlDocument doc)
        {
            doc.InvokeScript("addRow");
            HtmlElementCollection trs = doc.GetElementById("content").FirstChild.Children;
            UtilityMember.MultNum = _multnum;
            UtilityMember.IsMultNum = true;
            InitElements(trs[trs.Count - 1].All, doc, "select");
            UtilityMember.IsMultNum = false;
            _multnum = UtilityMember.MultNum;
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
            SaveFace(doc);
            MessageBox.Show("保存成功", "提示");
            btnback_Click(null, null);
        }

        /// <summary>
        /// 表头装入记录; content 表的各行: 父子单据装入指向它的子行, mult 界面各行(加表头)各为一条记录; 一起保存,
        /// 打开时有而已删去的子行从库中删除
        /// </summary>
        private void SaveFace(HtmlDocument doc)
        {
            IBox box = DBFactory.CreateBox(_menucfg.box);
            HtmlElement content = doc.GetElementById("content");
            Type sontype = SonType;
            IList lst = new ArrayList();
            if (content == null || sontype != null)
                lst = box.Boxing(doc, _entity ?? Activator.CreateInstance(ItemType));
            if (content != null)
            {
                HtmlElementCollection trs = content.FirstChild.Children;
                for (int i = 1; i < trs.Count; i++)
                {
                    object row = Activator.CreateInstance(sontype ?? ItemType);
                    if (sontype == null)
                        box.Boxing(doc, row);
                    else
                        FatherProperty.SetValue(row, lst[0], null);
                    box.Boxing(trs[i], doc, row);
                    lst.Add(row);
                }
            }
            IActionTemplate iact = DBFactory.CreateAction();
            iact.SaveOrUpdate(lst);
            if (sontype == null || _sons.Count == 0)
                return;
            //子行主键: 每行第一格的隐藏元素
            string eleid = content.FirstChild.Children[1].FirstChild.GetAttribute("eleid");
            string idname = eleid.Substring(0, eleid.LastIndexOf('.'));
            PropertyInfo pid = sontype.GetProperty(idname);
            ArrayList kept = new ArrayList(), gone = new ArrayList();
            foreach (object o in lst)
                if (sontype.IsInstanceOfType(o))
                    kept.Add(pid.GetValue(o, null));
            foreach (object o in _sons)
                if (!kept.Contains(pid.GetValue(o, null)))
                    gone.Add(pid.GetValue(o, null));
            if (gone.Count > 0)
                iact.Delete(_sons[0], idname, gone);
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
