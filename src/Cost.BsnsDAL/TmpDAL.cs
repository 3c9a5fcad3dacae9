/*
 * Imports spreadsheet templates into persisted entities and fills tables and grids from entity
 * lists according to XML column definitions. TmpDAL reads one workbook sheet through OLE DB into a
 * DataTable. Depending on the sheet name, it maps the rows to workers, subcontractors or
 * suppliers, gives each a generated number chained from the previous one, and saves the batch.
 * ItemView reads the "coloum" elements of a menu item, loads every entity of the configured type
 * through the action template, and resolves each cell from a map of reflected properties.
 * Initgridx must run before a grid is filled, because it records the column layout and the
 * key-column position that BingSourceGrid and GetPyInfoValue read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cost.IDAL;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using Cost.Factory;
using Cost.Model;
using Cost.Model.WorkerFctn;
using Cost.Model.ExtenFctn;
using Cost.Model.Fctn;
using Cost.Utility;
using Cost.Enum;

namespace Cost.BsnsDAL
{
    /// <summary>
    /// 模板导入功能
    /// </summary>
    public class TmpDAL: ITemplate
    {
        /// <summary>
        /// Action template that lists, saves and closes the session; there is one per TmpDAL
        /// object, shared by all three save paths.
        /// </summary>
        private IActionTemplate iact = DBFactory.CreateAction();
        /// <summary>
        /// Number service that supplies the first key value and each following one.
        /// </summary>
        private ICostNumber icn = BsnsFactory.CreateCostNumber();

        /// <summary>
        /// OLE DB connection string template where {0} receives the workbook path. HDR=YES turns
        /// the first sheet row into the column names that the save methods index by, and IMEX=1
        /// reads mixed-type columns as text.
        /// </summary>
        private static readonly string strConn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source= {0};Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
        /// <summary>
        /// The name serves both as the sheet name read from the workbook and as the selector of the
        /// entity kind. A name other than worker, extenmaster or supplier still reads the sheet but
        /// saves nothing.
        /// </summary>
        public void SaveDataFromTmp(string tmppath, string name)
        {
            string path = string.Format(strConn, tmppath);
            DataTable dt=GetTableFromExcel(path, name);
            switch (name)
            {
                case "worker":
                    SaveWorker(dt);
                    break;
                case "extenmaster":
                    SaveExtenMaster(dt);
                    break;
                case "supplier":
                    SaveSupplier(dt);
                    break;
            }
        }

        /// <summary>
        /// 从excel中获取数据表
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private DataTable GetTableFromExcel(string path, string name)
        {
            // The connection is closed and disposed in finally, whether or not the read succeeds.
            OleDbConnection conExcel = new OleDbConnection(path);
            string strSql = "";
            OleDbDataAdapter ada = null;
            DataSet ds = new DataSet();
            // Sheets are addressed as [name$], and stripping ']' keeps the name from ending the
            // bracketed identifier early. A null name becomes an empty sheet name. Example: worker
            // gives select * from [worker$].
            strSql = "select * from [" + (name ?? "").Replace("]", "") + "$]";
            try
            {
                conExcel.Open();
                ada = new OleDbDataAdapter(strSql, conExcel);
                ada.Fill(ds, "dtSource");
            }
            catch (Exception e)
            {
                // Errors are shown in a message box and not rethrown, so the caller goes on with
                // whatever the dataset holds.
                MessageBox.Show("导入出错：" + e, "错误信息");
            }
            finally
            {
                conExcel.Close();
                conExcel.Dispose();
            }
            // If Fill failed, no dtSource table exists and the indexer returns null, which each
            // save method treats as nothing to import.
            return ds.Tables["dtSource"];
        }

        /// <summary>
        /// 保存工人
        /// </summary>
        /// <param name="dt"></param>
        private void SaveWorker(DataTable dt)
        {
            // Unlike the other two save methods, this one closes the session whether or not any
            // worker was saved, as long as the table had rows.
            if (dt != null && dt.Rows.Count > 0)
            {
                IList lstWk = new List<Worker>();
                PayType pyTp = new PayType();
                // All pay types are loaded once and indexed by paytp_typ, so each row's
                // settlement-method text is matched without further queries. Two pay types with
                // the same paytp_typ make Hashtable.Add throw.
                IList payList = iact.List(pyTp.GetType());
                Hashtable paytp_typhas = new Hashtable();
                string firstNum = "";
                Worker wk = new Worker();
                // The first number is fetched once before the loop and later numbers are derived
                // from it, so only this call consults the stored sequence.
                firstNum = BurnFirstNumber(wk.GetType(), "wk_num");
                // Counts accepted rows only, so a skipped row consumes no number.
                int i = 0;
                foreach (PayType payx in payList)
                {
                    paytp_typhas.Add(payx.paytp_typ, payx);
                }
                foreach (DataRow r in dt.Rows)
                {
                    string wk_name = r["工人姓名"].ToString();
                    string wk_payTp = r["工资结算方式"].ToString();
                    // A row is kept only when the name cell is non-empty and the settlement-method
                    // text matches a loaded pay-type key. Other rows are dropped without notice.
                    if (!string.IsNullOrEmpty(wk_name) && paytp_typhas.ContainsKey(wk_payTp))
                    {
                        Worker wkx = new Worker();
                        // The first accepted row takes the fetched number and each later row grows
                        // from the previous row's number. Example: if the first number is N, rows
                        // two and three get NumberGrow(N) and NumberGrow(NumberGrow(N)).
                        if (i == 0)
                        {
                            wkx.wk_num = firstNum;
                        }
                        else
                        {
                            wkx.wk_num = BurnNumber(wkx.GetType(), firstNum);
                            // Carrying the new value forward makes the next row grow from this one
                            // rather than from the first.
                            firstNum = wkx.wk_num;
                        }
                        wkx.wk_name = wk_name;
                        wkx.PayType = paytp_typhas[wk_payTp] as PayType;
                        // The other cells are copied as text; empty cells read as DBNull become
                        // empty strings, and a header missing from the sheet makes the indexer
                        // throw.
                        wkx.wk_hprem = r["工人助记码"].ToString();
                        wkx.wk_phone = r["工人联系方式"].ToString();
                        wkx.wk_address = r["工人住址"].ToString();
                        wkx.wk_skill = r["工人技能"].ToString();
                        wkx.wk_record = r["工作记录"].ToString();
                        wkx.wk_remark = r["备注"].ToString();
                        lstWk.Add(wkx);
                        i++;
                    }
                }
                if (lstWk.Count > 0)
                {
                    // All workers go to the store in one call after the loop, so an exception
                    // while mapping any row saves none of them.
                    iact.Save(lstWk);
                }
                iact.closeSession();
            }
        }

        /// <summary>
        /// 保存分包商
        /// </summary>
        /// <param name="dt"></param>
        private void SaveExtenMaster(DataTable dt)
        {
            // Null or empty input returns before a number is fetched, so nothing is requested from
            // the number service.
            if (dt == null || dt.Rows.Count <= 0)
            {
                return;
            }
            string firstNum = "";
            ExtenMaster em = new ExtenMaster();
            firstNum = BurnFirstNumber(em.GetType(), "etmst_num");
            int i = 0;
            IList lstEm = new List<ExtenMaster>();
            foreach (DataRow r in dt.Rows)
            {
                string etmst_name = r["分包商名称"].ToString();
                // Only the name column decides whether a row is imported; contact fields that are
                // blank are kept as empty strings.
                if (!string.IsNullOrEmpty(etmst_name))
                {
                    ExtenMaster ex = new ExtenMaster();
                    // Same numbering chain as for workers: the first accepted row uses the fetched
                    // number, and each later row grows from the previous one.
                    if (i == 0)
                    {
                        ex.etmst_num = firstNum;
                    }
                    else
                    {
                        ex.etmst_num = BurnNumber(ex.GetType(), firstNum);
                        firstNum = ex.etmst_num;
                    }
                    ex.etmst_name = etmst_name;
                    ex.etmst_linkmen = r["联系人"].ToString();
                    ex.etmst_hprem = r["助记码"].ToString();
                    ex.etmst_phone = r["联系方式"].ToString();
                    ex.etmst_address = r["住址"].ToString();
                    ex.etmst_remark = r["备注"].ToString();
                    lstEm.Add(ex);
                    i++;
                }
            }
            // Saving and closing the session happen only when at least one row was accepted.
            if (lstEm.Count > 0)
            {
                iact.Save(lstEm);
                iact.closeSession();
            }
        }

        /// <summary>
        /// 保存供应商
        /// </summary>
        /// <param name="dt"></param>
        private void SaveSupplier(DataTable dt)
        {
            if(dt==null || dt.Rows.Count<=0)
            {
                return;
            }
            string firstNum = "";
            Supplier sp = new Supplier();
            firstNum = BurnFirstNumber(sp.GetType(), "splr_num");
            int i = 0;
            IList lstEm = new List<Supplier>();
            foreach(DataRow r in dt.Rows)
            {
                string splr_name = r["供应商名称"].ToString();
                if (!string.IsNullOrEmpty(splr_name))
                {
                    Supplier ex = new Supplier();
                    if (i == 0)
                    {
                        ex.splr_num = firstNum;
                    }
                    else
                    {
                        // Each supplier number grows from the previous accepted row's number, and
                        // firstNum moves forward with it.
                        ex.splr_num = BurnNumber(ex.GetType(), firstNum);
                        firstNum = ex.splr_num;
                    }
                    ex.splr_name = splr_name;
                    ex.splr_linkmen = r["联系人"].ToString();
                    ex.splr_hpname = r["助记码"].ToString();
                    ex.splr_phone = r["联系方式"].ToString();
                    ex.splr_address = r["住址"].ToString();
                    ex.splr_remark = r["备注"].ToString();
                    lstEm.Add(ex);
                    i++;
                }
            }
            // Nothing is saved or closed when every row had a blank supplier name.
            if (lstEm.Count > 0)
            {
                iact.Save(lstEm);
                iact.closeSession();
            }
        }

        /// <summary>
        /// 烧制主键第一个数值
        /// </summary>
        /// <param name="tp"></param>
        /// <param name="idname"></param>
        /// <returns></returns>
        private string BurnFirstNumber(Type tp, string idname)
        {
            // Delegates to the number service for the first value of key idname on type tp; the
            // format of the value is decided there.
            return icn.getNumberVal(tp, idname);
        }

        /// <summary>
        /// 烧制主键号
        /// </summary>
        /// <param name="tp"></param>
        /// <param name="firstnum"></param>
        /// <returns></returns>
        private string BurnNumber(Type tp, string firstnum)
        {
            // Asks the number service for the value after firstnum on type tp; callers pass the
            // previous row's number each time.
            return icn.NumberGrow(tp, firstnum);
        }
    }

    /// <summary>
    /// 项目视图功能
    /// </summary>
    public class ItemView : IItemView
    {
        /// <summary>
        /// Grid column index of the column headed 主键, set by Initgridx. It stays -1 until such a
        /// header is seen and keeps its last value through later Initgridx calls that lack one.
        /// </summary>
        private int idposition = -1;
        /// <summary>
        /// Shared cell view that gives data cells alternating white and white-smoke backgrounds.
        /// </summary>
        private CellBackColorAlternate viewNormal =
            new CellBackColorAlternate(System.Drawing.Color.White, System.Drawing.Color.WhiteSmoke);
        private ItemViewStat itvst = new ItemViewStat();

        /// <summary>
        /// Filter text in the form property,value; when non-blank, BingSourceGrid narrows its query
        /// with it.
        /// </summary>
        private string _filter;
        /// <summary>
        /// 过滤参数
        /// </summary>
        public string Filter
        {
            get
            {
                return _filter;
            }
            set
            {
                _filter = value;
            }
        }
        /// <summary>
        /// When this is "select", the first grid column holds a plain row-number cell; any other
        /// value, including null, gives a checkbox.
        /// </summary>
        private string _viewType;
        public string ViewType
        {
            get
            {
                return _viewType;
            }
            set
            {
                _viewType = value;
            }
        }
        /// <summary>
        /// 创建datatable的结构
        /// </summary>
        /// <param name="itemxele"></param>
        /// <returns></returns>
        public System.Data.DataTable CreateDataTable(System.Xml.Linq.XElement itemxele, Cost.Model.MenuItemcfg menucfg)
        {
            // The table starts with the auto-numbered 序号 column, so data columns follow it.
            System.Data.DataTable dtbl = CreateTable();
            //列名和列的属性名
            System.Collections.Hashtable coliscolum = new System.Collections.Hashtable();
            // Each coloum element adds a display column (name) and the entity property it reads
            // (colum). A repeated name throws in both Hashtable.Add and Columns.Add.
            System.Collections.IEnumerator iemx = itemxele.Elements("coloum").GetEnumerator();
            while (iemx.MoveNext())
            {
                System.Xml.Linq.XElement colxele = (System.Xml.Linq.XElement)iemx.Current;
                string iscolumname = colxele.Attribute("name").Value;
                string iscolumcolum = colxele.Attribute("colum").Value;
                coliscolum.Add(iscolumname, iscolumcolum);
                dtbl.Columns.Add(iscolumname);
            }

            IActionTemplate iact = DBFactory.CreateAction();
            // The entity type is resolved by reflection from the assembly and type names in the
            // menu configuration.
            Type tp = System.Reflection.Assembly.Load(menucfg.modelassembly).GetType(menucfg.assembly);
            IList ilst =  iact.List(tp);
            if (ilst.Count > 0)
            {
                Hashtable pyinfohas = new Hashtable();
                // Properties are indexed from the first entity only, on the assumption that every
                // listed object shares its type. An empty list leaves the table with headers only.
                SethaspyInfo(ilst[0], pyinfohas);
                System.Collections.IEnumerator dbtorx = ilst.GetEnumerator();
                while (dbtorx.MoveNext())
                {
                    object obj = dbtorx.Current;
                    System.Data.DataRow dr = dtbl.NewRow();
                    foreach (string key in coliscolum.Keys)
                    {
                        string val = coliscolum[key].ToString();
                        // colum must name a public instance property declared on the entity type
                        // itself, because the map leaves out inherited properties.
                        System.Reflection.PropertyInfo pyinfo = pyinfohas[val] as System.Reflection.PropertyInfo;
                        dr[key] = pyinfo.GetValue(obj, null); 
                    }

                    // The 序号 cell is left unset, so AutoIncrement fills 1, 2, 3 and so on as rows
                    // are added.
                    dtbl.Rows.Add(dr);
                }
            }
            iact.closeSession();
            return dtbl;
        }

        /// <summary>
        /// 绑定sourcegrid
        /// </summary>
        /// <returns></returns>
        public System.Collections.SortedList BingSourceGrid(System.Xml.Linq.XElement itemxele, Cost.Model.MenuItemcfg menucfg, SourceGrid.Grid gridx
            , SourceGrid.Cells.Controllers.ControllerBase dbclickController, System.Collections.SortedList objhash)
        {
            //按列的显示方式,列的位置
            System.Collections.SortedList colpostionhas = new System.Collections.SortedList();
            // The header row and column layout are built first; this also updates idposition,
            // which the fill loop below depends on.
            Initgridx(itemxele, gridx, colpostionhas);
            IActionTemplate iact = DBFactory.CreateAction();
            Type tp = System.Reflection.Assembly.Load(menucfg.modelassembly).GetType(menucfg.assembly);

            System.Collections.IList lst;
            //传递参数,添加过滤
            if (_filter != null && _filter.Trim().Length > 0)
            {
                // The filter is split on commas and its first two parts fill the template.
                // Example: Filter p,5 on type Worker gives from Worker where  p  = 5. Quoting a
                // text value is up to the caller, and a filter without a comma makes index 1 out
                // of range.
                string hqlstr = "from " + tp.Name + " where  {0}  = {1}";
                string[] strFltParam = _filter.Split(',');
                lst = iact.ListQuery(string.Format(hqlstr, strFltParam[0], strFltParam[1]));
            }
            else
            {
                lst = iact.List(tp);
            }
            if (lst.Count > 0)
            {
                // New rows are appended after the rows already in the grid, so repeated calls add
                // up; gridxrowcount tracks the absolute row being written.
                int gridxrowcount = gridx.RowsCount;
                gridx.RowsCount = gridx.RowsCount + lst.Count;
                Hashtable pyinfohas = new Hashtable();
                // freakhash and fkhash are created per call, so helper instances and cached
                // lookups last for this fill only.
                Hashtable freakhash = new Hashtable();
                Hashtable fkhash = new Hashtable();
                SethaspyInfo(lst[0], pyinfohas);
                int rows = lst.Count;
                for (int rwx = 0; rwx < rows; rwx++)
                {
                    object lstx = lst[rwx];
                    if (this._viewType != null && this._viewType == "select")
                    {
                        gridx[gridxrowcount, 0] = new SourceGrid.Cells.Cell(gridxrowcount);
                    }
                    else
                    {
                        // The checkbox label is the grid row index, so numbering continues from
                        // rows already present.
                        gridx[gridxrowcount, 0] = new SourceGrid.Cells.CheckBox(" " + gridxrowcount, false);
                    }
                    // Columns are filled left to right. A totle column reads cells of this same
                    // row, so the columns it refers to must lie to its left to be set already.
                    for (int col = 1; col < gridx.ColumnsCount; col++)
                    {
                        object val = GetPyInfoValue(col, gridxrowcount, gridx, lstx, pyinfohas, colpostionhas, freakhash, fkhash);
                        // The key column's text maps to its entity in objhash; two entities with
                        // the same key text make SortedList.Add throw.
                        if (col == idposition && objhash!=null)
                        {
                            objhash.Add(val.ToString(), lstx);
                        }
                        gridx[gridxrowcount, col] = new SourceGrid.Cells.Cell(val);
                        gridx[gridxrowcount, col].View = viewNormal;
                        // Every data cell gets the shared alternating view and the caller's
                        // double-click controller.
                        gridx[gridxrowcount, col].AddController(dbclickController);
                    }
                    gridxrowcount++;
                }
            }
            iact.closeSession();
            // Returns the column-index-to-ViewCol layout so callers can find columns by position
            // later.
            return colpostionhas;
        }

        /// <summary>
        /// 创建DataTable的结构
        /// </summary>
        /// <returns></returns>
        private DataTable CreateTable()
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            //添加自动增长列
            dt.Columns.Add("序号", typeof(Int32));

            //指定列的属性
            dt.Columns["序号"].AutoIncrement = true;
            // A seed and step of 1 number the rows from 1 upward.
            dt.Columns["序号"].AutoIncrementSeed = 1;
            dt.Columns["序号"].AutoIncrementStep = 1;

            return dt;
        }

        /// <summary>
        /// 处理不同的coltype
        /// </summary>
        /// <param name="coltype"></param>
        private void Dealcoltype(string coltype)
        {
            switch (coltype)
            {
                case "id":
                    break;
                case "fk":
                    break;
            }
        }

        /// <summary>
        /// 初始化gridx的标题信息
        /// </summary>
        /// <param name="itemxele">一级菜单项</param>
        /// <param name="gridx">gridx</param>
        /// <param name="colData">列名所在的位置,及其结构信息</param>
        public void Initgridx(System.Xml.Linq.XElement itemxele, SourceGrid.Grid gridx,
            System.Collections.SortedList colData)
        {
            // Column 0 is kept for the row-number or checkbox cell, so the grid gets one column
            // more than there are coloum elements. Sizing columns 1 and 2 assumes at least two
            // coloum elements.
            System.Collections.Generic.IEnumerable<System.Xml.Linq.XElement> eleEnum =
                itemxele.Elements("coloum");
            //序号
            gridx.ColumnsCount = eleEnum.Count() + 1;
            gridx.Columns[0].AutoSizeMode = SourceGrid.AutoSizeMode.MinimumSize;
            gridx.Columns[0].Width = 35;
            gridx.Columns[1].AutoSizeMode = SourceGrid.AutoSizeMode.EnableSmartFill;
            gridx.Columns[2].AutoSizeMode = SourceGrid.AutoSizeMode.MinimumSize;

            // The corner header at row 0, column 0 has no caption.
            SourceGrid.Cells.Header liuh = new SourceGrid.Cells.Header(null);
            gridx[0, 0] = liuh;

            System.Collections.IEnumerator ele = eleEnum.GetEnumerator();
            int ncol = 1;
            while (ele.MoveNext())
            {
                System.Xml.Linq.XElement colum = (System.Xml.Linq.XElement)ele.Current;
                SourceGrid.Cells.ColumnHeader hdxobj = new SourceGrid.Cells.ColumnHeader(colum.Attribute("name").Value);
                // Every header uses the comparer from the compare factory when the column is
                // sorted.
                hdxobj.SortComparer = Cost.Factory.CompareFactory.GridxCompare();
                gridx[0, ncol] = hdxobj;
                // The column is hidden only when a visible attribute equals false in any letter
                // case; an absent attribute or any other value leaves it shown.
                if (colum.Attribute("visible") != null)
                {
                    string visible = colum.Attribute("visible").Value;
                    if (visible.ToLower() == "false")
                    {
                        ((SourceGrid.ColumnInfo)gridx[0, ncol].Column).Visible = false;
                    }
                }
                string colname = colum.Attribute("name").Value;
                string coloum = colum.Attribute("colum").Value;
                // The column captioned 主键 is the key column whose text indexes objhash during
                // filling.
                if (colname == "主键")
                {
                    idposition = ncol;
                }
                Cost.Model.ViewCol vc = new Cost.Model.ViewCol()
                {
                    name = colname,
                    coloum = coloum,
                    colxele = colum,
                    gdcolumn=gridx[0, ncol].Column
                };
                // The ViewCol is stored before its coltype, distype and smpsearch fields are set.
                // colData holds the same object, so the later assignments are still seen there.
                colData.Add(ncol, vc);
                vc.coltype = colum.Attribute("coltype")==null?"":colum.Attribute("coltype").Value;
                vc.distype = colum.Attribute("distype") == null ? "" : colum.Attribute("distype").Value;
                // smpsearchcolname records only whether the smpsearch attribute exists, not its
                // value.
                vc.smpsearchcolname = colum.Attribute("smpsearch") != null;
                ncol++;
            }
        }

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="j">要在datagridview中放置的列位置</param>
        /// <param name="i">要在datagridview中放置的行位置</param>
        /// <param name="gridx">gridx</param>
        /// <param name="obj">要物化显示的对象 例如工人对象,材料需求对象 等</param>
        /// <param name="pyinfohash">属性hash</param>
        /// <param name="colData">&lt;列所在的位置,内含它的数据结构<Cost.Model.ViewCol>&gt;</param>
        /// <param name="freakhash">&lt;类名,类型的实例化对象&gt;</param>
        /// <param name="fkhash">&lt;对象名,所指向的对象&gt;</param>
        /// <returns></returns>
        private object GetPyInfoValue(int j, int i, SourceGrid.Grid gridx,  object obj, 
            Hashtable pyinfohash, System.Collections.SortedList colData, 
            Hashtable freakhash, Hashtable fkhash)
        {
            object val = null;
            // Finds this column's definition by grid column index and its property by colum name.
            // pyInfo is null when colum is not a declared property, which fix columns allow.
            Cost.Model.ViewCol viewCol = colData[j] as Cost.Model.ViewCol;
            System.Reflection.PropertyInfo pyInfo = (System.Reflection.PropertyInfo)pyinfohash[viewCol.coloum];
            switch (viewCol.coltype)
            {
                case "fk":
                    {
                        System.Xml.Linq.XElement fkxele = viewCol.colxele;
                        // The value attribute is a dotted property path applied to the referenced
                        // object: a.b reads pyobj.a.b, and a single segment reads one property. A
                        // null reference leaves the cell value null.
                        string fkval = fkxele.Attribute("value").Value;
                        object pyobj = pyInfo.GetValue(obj, null);
                        if (pyobj != null)
                        {
                            val =  getFkValue(fkhash ,pyobj, fkval.Split('.'), 0);
                        }    
                    }
                    break;
                case "freak":
                    {
                        System.Xml.Linq.XElement freakxele = viewCol.colxele;
                        string freakAssembly = freakxele.Attribute("assembly").Value;
                        string classname = freakxele.Attribute("classname").Value;
                        string method = freakxele.Attribute("method").Value;
                        //反射获取类
                        object classobj = freakhash[classname];
                        if (classobj == null)
                        {
                            classobj = UtilityStore.GetFctnAssembly(freakAssembly).CreateInstance(classname);
                            freakhash.Add(classname, classobj);
                        }
                        Type tp = classobj.GetType();
                        // The method is found by name alone, so overloads with that name make
                        // GetMethod throw. Its arguments come from the params child elements in
                        // document order.
                        System.Reflection.MethodInfo mthx = tp.GetMethod(method);
                        val = mthx.Invoke(classobj, getParams(pyInfo, obj, freakxele));
                    }
                    break;
                case "totle":
                    {
                        System.Xml.Linq.XElement totlexele = viewCol.colxele;
                        // The characters of express separate the parts of value, and the first two
                        // parts name the columns whose current-row values are subtracted. Example:
                        // express - and value in-out with cells 10.5 and 3 give 7.5; with 0.##, 10
                        // minus 4 shows 6.
                        string exp = totlexele.Attribute("express").Value;
                        string sumexp = totlexele.Attribute("value").Value;
                        string[] sumtotle = sumexp.Split(exp.ToCharArray());  
                        //currentrow
                        int colum1 = Cost.Utility.UtilityItemView.getColPostion(sumtotle[0], colData);
                        int colum2 = Cost.Utility.UtilityItemView.getColPostion(sumtotle[1], colData);
                        object val1 = gridx[i, colum1].Value;
                        object val2 = gridx[i, colum2].Value;
                        // Both cells must hold text that decimal.Parse accepts; an empty or
                        // non-numeric cell throws.
                        decimal gettotle = decimal.Parse(val1.ToString())-decimal.Parse(val2.ToString());
                        val = gettotle.ToString("0.##");
                    }
                    break;
                case "fix":
                    {
                        System.Xml.Linq.XElement totlexele = viewCol.colxele;
                        // A fix column shows the literal colum attribute text instead of a
                        // property value.
                        val = totlexele.Attribute("colum").Value;
                    }
                    break;
                default:
                    // Plain columns show the property value as it is, which may be null.
                    val = pyInfo.GetValue(obj, null);
                    break;
            }

            //装饰显示数据
            val = decorateValue(val, viewCol);
            return val;
        }

        /// <summary>
        /// 根据占位符,显示不同效果数据
        /// </summary>
        /// <param name="val"></param>
        /// <param name="vc"></param>
        /// <returns></returns>
        private object decorateValue(object val, Cost.Model.ViewCol vc)
        {
            // Only distype money changes the value: its text is parsed as a decimal and passed to
            // the money formatter, so a null value fails at ToString.
            switch (vc.distype)
            {
                case "money":
                    val = itvst.GetMoneyFormat(decimal.Parse(val.ToString()));
                    break;
            }
            return val;
        }
        /// <summary>
        /// 组装方法需要的参数
        /// </summary>
        /// <param name="pyInfo"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        private object[] getParams(System.Reflection.PropertyInfo pyInfo, object obj, System.Xml.Linq.XElement xele)
        {
            // Builds arguments in the order of the params elements. Type inner passes this
            // column's own property value, prpty passes the named declared property of the entity
            // as a string, and any other or missing type passes the value attribute text.
            System.Collections.ArrayList paramObjList = new System.Collections.ArrayList();
            System.Collections.IEnumerator eleobj = xele.Elements("params").GetEnumerator();
            while (eleobj.MoveNext())
            {
                System.Xml.Linq.XElement xeleobj = eleobj.Current as System.Xml.Linq.XElement;
                string val = xeleobj.Attribute("value").Value;
                string tp = xeleobj.Attribute("type")==null?"":xeleobj.Attribute("type").Value;
                switch (tp)
                {
                    case "inner":
                        {
                            object inner = pyInfo.GetValue(obj, null);
                            paramObjList.Add(inner);
                        }
                        break;
                    case "prpty":
                        // Only properties declared directly on the entity's type are found, and a
                        // null property value makes ToString throw.
                        object prpty = obj.GetType().GetProperty(val,
                            System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly).GetValue(obj, null);
                        paramObjList.Add(prpty.ToString());
                       break;
                    default:
                        paramObjList.Add(val);
                        break;
                }
            }
            return paramObjList.ToArray();
        }

        /// <summary>
        /// 通过递归获取外键对象
        /// </summary>
        /// <param name="fkobj"></param>
        /// <param name="fkcol"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        private object getFkValue(Hashtable fkhash, object fkobj, string[] fkcol, int count)
        {
            // Each call reads one path segment, with count as the index of the segment to read.
            Type tp = fkobj.GetType();
            // A type name already present in fkhash cuts the walk short and returns its stored
            // entry.
            if (fkhash.ContainsKey(tp.Name))
            {
                return fkhash[tp.Name];
            }
            object retobj = "";
            // On the last segment the property is read, and any failure, such as a missing
            // property, is swallowed, so the result stays an empty string.
            if (count + 1 == fkcol.Length)
            {
                try
                {
                    System.Reflection.PropertyInfo pyinfo = tp.GetProperty(fkcol[count],
                                     System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly);
                    retobj = pyinfo.GetValue(fkobj, null);
                }
                catch (Exception)
                {
                }
            }
            else
            {
                System.Reflection.PropertyInfo pyinfo = tp.GetProperty(fkcol[count],
                                    System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly);
                object outer = pyinfo.GetValue(fkobj, null);
                // A null midway ends the walk with null; otherwise the next segment is read from
                // the object just obtained.
                retobj = outer == null ? null : getFkValue(fkhash ,outer, fkcol, count + 1);
            }
            return retobj;
        }
        /// <summary>
        /// 获取指定类的属性名,和属性
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="pyinfohas"></param>
        private void SethaspyInfo(object obj, Hashtable pyinfohas)
        {
            // Indexes only the public instance properties declared on the object's own type, keyed
            // by name, so inherited properties are absent from the map.
            Type tp = obj.GetType();
            System.Reflection.PropertyInfo[] pyInfo =
            tp.GetProperties(System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly);
            foreach (System.Reflection.PropertyInfo pyInfov in pyInfo)
            {
                string pyinfoname = pyInfov.Name;
                pyinfohas.Add(pyinfoname, pyInfov);
            }
        }
    }
}
