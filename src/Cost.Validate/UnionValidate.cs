/*
 * Blocks saving a record whose combination of field values already exists. The element's union
 * attribute lists column, attribute and type triples, which are turned into a where clause on the
 * named table and run as a query through the data factory. When the content element has a mult
 * attribute, rows on the page are first compared with each other, and a conflict on the page stops
 * the check before the database is queried. Any match writes the error into the ValidateModel,
 * clears valflag and focuses an element.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Cost.IDAL;
using Cost.Model;
using System.Windows.Forms;
using Cost.Factory;

namespace Cost.Validate
{
    /// <summary>
    /// 联合验证，比如业务费用报销单，如果相同的员工的相同 年月 和费用名称 一条数据只能保存一次
    /// </summary>
    public class UnionValidate:IValidate
    {
        #region IValidate 成员

        public void Validate(HtmlDocument hdoc, HtmlElement hele, ValidateModel valimodel)
        {
            string unioninfo = hele.GetAttribute("union");
            if (unioninfo == "")
            {
                return;
            }
            string saveflag=hele.GetAttribute("saveflag");
            // saveflag names another element, and a non-empty value there skips the whole check.
            string saveValue = hdoc.All[saveflag].GetAttribute("value");
            string tablename = hele.GetAttribute("table");
            if (saveValue != "") //如果是查询或详细界面 不进行此验证逻辑
            {
                return;
            }
            
            // Each entry reads "column,attribute,type", and entries are joined with '|'.
            string[] valarr = unioninfo.Split('|');
            string hql = getHql(valarr, tablename, hdoc, hele);
            // A null query means some attribute is empty or a non-string value is not a number, so
            // nothing is checked.
            if (hql == null)
            {
                return;
            }
            string mult = hdoc.All["content"].GetAttribute("mult");
            if (mult != "")
            {
                if (!checkdoc(hdoc, hele, valimodel))
                {
                    return;
                }
            }
            IActionTemplate action = DBFactory.CreateAction();
            // Any returned row, not a specific count, marks the combination as taken.
            int reccount=action.ListQuery(hql).Count;
            if (reccount > 0)
            {
                string erhead=hele.GetAttribute("erhead");
                valimodel.errmsg = erhead + "已存在记录!";
                valimodel.valflag = false;
                hele.Focus();
            }
            action.closeSession();

        }

        #endregion

        private string getHql(string[] vals,string tablename,HtmlDocument hdoc,HtmlElement hele)
        {
            // For union "EmpId,emp,int|Name,nm,string" with emp="12" and nm="a'b", this builds:
            // from T where EmpId =12 and Name ='a''b'.
            int valcount = vals.Length;
            StringBuilder sbhql = new StringBuilder();
            sbhql.Append("from " + tablename + " where ");
            for (int i = 0; i < valcount; i++)
            {
                string val = vals[i];
                string[] keyvals = val.Split(',');
                string keyobj=hele.GetAttribute(keyvals[1]);
                if (keyobj == "")
                {
                    return null;
                }
                if (keyvals[2].ToLower() == "string")
                {
                    // Doubling single quotes keeps a quote inside the value from ending the string
                    // literal.
                    keyobj = keyobj.Replace("'", "''");
                }
                else
                {
                    decimal number;
                    // Non-string values must parse as an invariant-culture decimal; the original
                    // text, not the parsed number, is what goes into the query.
                    if (!decimal.TryParse(keyobj, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
                    {
                        return null;
                    }
                }
                string wherestr = getwherestr(keyvals);
                if (i == 0)
                {
                    sbhql.Append(string.Format(wherestr, keyobj));
                }
                else
                {
                    sbhql.Append(" and "+string.Format(wherestr, keyobj));
                }
            }
            return sbhql.ToString();
        }

        private string getwherestr(string[] dovals)
        {
            // Only the type "string", in any letter case, gets quoted; every other type is
            // compared unquoted.
            if (dovals[2].ToLower() == "string")
            {
                return dovals[0] + " ='{0}'";
            }
            return dovals[0] + " ={0}";
        }

        /// <summary>
        /// 这边是专门为了更新状态而准备的，判断文档里的所有行，是否有相同数据
        /// </summary>
        /// <param name="hdoc"></param>
        /// <param name="hele"></param>
        /// <param name="valimodel"></param>
        /// <returns></returns>
        private bool checkdoc(HtmlDocument hdoc, HtmlElement hele, ValidateModel valimodel)
        {
            string hval = hele.GetAttribute("union");
            string[] unioninfo = hval.Split('|');
            int colslength = unioninfo.Length;
            // The parent cell's col attribute gives the column position, and the row number is the
            // inner text of the second child of the row's first cell.
            string colindex = hele.Parent.GetAttribute("col");
            string topindexstr = hele.Parent.Parent.FirstChild.Children[1].InnerText;
            int colvalindex = int.Parse(colindex); //当前列在第几列
            int rowindex = int.Parse(topindexstr);  //当前行在第几行
            HtmlElement hcontent = hdoc.All["content"];
            HtmlElement hchilds = hcontent.FirstChild;
            int i = 0;
            foreach (HtmlElement hrowele in hchilds.Children)
            {
                // The first child row is skipped, as is the child whose position equals this row's
                // number, which treats the row number as the row's own position.
                if (i == 0 || i == rowindex)
                {
                    i++;
                    continue;
                }
                i++;
                string existindex = hrowele.FirstChild.Children[1].InnerText;
                string eleid = hrowele.Children[colvalindex].GetAttribute("eleid");
                HtmlElement helecheck = hdoc.All[eleid];
                string hchval2 = helecheck.GetAttribute("union");
                string[] unioninfo2 = hchval2.Split('|');
                bool res = false;
                // Entries are compared by position, so both elements need their union lists in the
                // same order, and every entry must match for a conflict.
                for (int j = 0; j < colslength; j++)
                {
                    string unin = unioninfo[j];
                    string[] strs1 = unin.Split(',');
                    string unin2 = unioninfo2[j];
                    string[]  strs2= unin2.Split(',');
                    if (equal(strs1, strs2, hele, helecheck))
                    {
                        res = true;
                    }
                    else
                    {
                        res = false;
                        break;
                    }
                }
                if (res)
                {
                    valimodel.errmsg = topindexstr + "与"+existindex+"行记录冲突";
                    valimodel.valflag = false;
                    helecheck.Focus();
                    // Returning false makes Validate stop before the database query.
                    return false;
                }
                
            }
            return true;
        }

        private bool equal(string[] strs1,string[] strs2,HtmlElement hele1,HtmlElement hele2)
        {
            // Only the attribute named in each entry's second field is compared; column names and
            // types are ignored.
            string val1 = hele1.GetAttribute(strs1[1]);
            string val2 = hele2.GetAttribute(strs2[1]);
            if (val1 == val2)
            {
                return true;
            }
            return false;
        }
    }
}
