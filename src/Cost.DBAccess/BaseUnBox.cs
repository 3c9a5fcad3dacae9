/*
 * Writes an entity's public declared property values back into elements of a WinForms
 * HtmlDocument, as the reverse of filling an entity from the page. Properties are matched to
 * elements either by name across the document or, for a list of entities, by the eleid attribute
 * of cells in consecutive table rows. SetVal writes plain values into the value attribute.
 * Elements whose InitType is select, fkform or fkmultform go to helpers that read properties of a
 * related object or of several listed properties and place them in option selections or named
 * attributes. Both UnBoxing overloads change only the page and return null.
 */
using System;
using System.Collections.Generic;
using Cost.IDAL;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;

namespace Cost.DBAccess
{
    public class BaseUnBox : IUnBox
    {
        #region IUnBox 成员

        /// <summary>
        /// Properties with no element of the same name are skipped, because SetVal ignores a null
        /// element.
        /// </summary>
        public IList UnBoxing(HtmlDocument hdoc, object entity)
        {
            Type t = entity.GetType();
            PropertyInfo[] pys = t.GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public);
            foreach (PropertyInfo py in pys)
            {
                //根据属性名称查找HTML元素
                string pyName = py.Name;
                HtmlElement he = hdoc.All[pyName];

                SetVal(he, py, entity, hdoc);
            }
            return null;
        }

        /// <summary>
        /// Entity n is written to row n+1 of trEleCollection, so entityList[0] goes to
        /// trEleCollection[1], and the collection needs one more row than the list has entities.
        /// </summary>
        public IList UnBoxing(HtmlElementCollection trEleCollection, HtmlDocument hdoc, IList entityList)
        {
            // The type is taken from the first entity only, so every entity in the list is
            // expected to share that type; an empty list fails at this index.
            Type t = entityList[0].GetType();
            Hashtable ht = new Hashtable();
            int i = 1;
            foreach (object entity in entityList)
            {
                HtmlElement tr = trEleCollection[i];
                foreach (HtmlElement td in tr.Children)
                {
                    string eleid = td.GetAttribute("eleid"); //Order.OrderID
                    HtmlElement ele = td.Children[eleid];
                    int l = eleid.LastIndexOf('.');
                    string propertypath = eleid;
                    if (l != -1)
                    {
                        propertypath = eleid.Substring(0, l);  //Order
                    }
                    // Caches the PropertyInfo per property path, so each column's property is
                    // looked up once for the whole list rather than once per row.
                    object pyobj = ht[propertypath];
                    if (!ht.ContainsKey(propertypath))
                    {
                        PropertyInfo py = t.GetProperty(propertypath, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                        ht.Add(propertypath, py);
                        pyobj = py;
                    }
                    SetVal(ele, (PropertyInfo)pyobj, entity, hdoc);
                }
                i++;
            }
            return null;
        }

        #endregion

        private void SetVal(HtmlElement helement, PropertyInfo pyInfo, object entity, HtmlDocument hdoc)
        {
            if (helement != null)
            {
                string modelType = helement.GetAttribute("InitType");

                switch (modelType)
                {
                    case "select":
                        dealselect(pyInfo, entity, helement, hdoc);
                        return;
                    case "fkform":
                        dealfkform(pyInfo, entity, helement);
                        return;
                    case "fkmultform":
                        dealfkmultform(pyInfo, entity, helement);
                        return;
                    default:
                        break;
                }
                //处理普通的对象属性，将属性值赋到控件value属性上
                object py = pyInfo.GetValue(entity, null);
                // A null property shows as an empty value rather than failing in ToString.
                if (py == null)
                {
                    py = "";
                }
                helement.SetAttribute("value", py.ToString());
            }
        }

        /// <summary>
        /// 处理select控件
        /// </summary>
        /// <param name="pyInfo"></param>
        /// <param name="entity"></param>
        /// <param name="selele"></param>
        private void dealselect(PropertyInfo pyInfo, object entity, HtmlElement selele, HtmlDocument hdoc)
        {
            // The second comma-separated item of fkVal names the property of the related object
            // whose value is compared with the option values.
            string fkvals = selele.GetAttribute("fkVal");
            string[] comparr = fkvals.Split(',');
            object baseval = pyInfo.GetValue(entity, null); //根对象
            if (baseval != null)
            {
                Type t1 = baseval.GetType();
                string bt = t1.BaseType.Name;
                // GetProperty with DeclaredOnly ignores inherited members, so when the runtime
                // type derives from another class, the properties are looked up on that base class
                // instead.
                if (bt != "Object")
                {
                    t1 = t1.BaseType;
                }

                object perval = t1.GetProperty(comparr[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).GetValue(baseval, null);
                HtmlElementCollection myeles = selele.GetElementsByTagName("option");
                // Every option whose value text equals the related object's value is marked
                // selected, and options that do not match are left as they are.
                foreach (HtmlElement he in myeles)
                {
                    string eveval = he.GetAttribute("value");
                    if (eveval == perval.ToString())
                    {
                        he.SetAttribute("selected", "true");
                    }
                }
            }
        }

        /// <summary>
        /// 处理fkform控件
        /// </summary>
        /// <param name="pyInfo"></param>
        /// <param name="entity"></param>
        /// <param name="selele"></param>
        private void dealfkform(PropertyInfo pyInfo, object entity, HtmlElement selele)
        {
            // fkDis and fkVal are each comma-separated lists in which item 0 names an element
            // attribute to write and item 2 names the related object's property to read.
            string fkdis = selele.GetAttribute("fkDis");
            string[] comparr1 = fkdis.Split(',');

            string fkvals = selele.GetAttribute("fkVal");
            string[] comparr2 = fkvals.Split(',');

            //对应属性处理
            object baseval = pyInfo.GetValue(entity, null); //根对象
            if (baseval != null)
            {
                Type t1 = baseval.GetType();
                string bt = t1.BaseType.Name;
                if (bt != "Object")
                {
                    t1 = t1.BaseType;
                }

                //和属性设值
                PropertyInfo pybase1 = t1.GetProperty(comparr1[2], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                PropertyInfo pybase2 = t1.GetProperty(comparr2[2], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                object perval1 = pybase1.GetValue(baseval, null);
                object perval2 = pybase2.GetValue(baseval, null);

                // Both property values must be non-null, since ToString is called on them
                // directly.
                selele.SetAttribute(comparr1[0], perval1.ToString());
                selele.SetAttribute(comparr2[0], perval2.ToString());
            }
            else
            {
                // When there is no related object, both attributes are cleared so the control
                // shows nothing.
                selele.SetAttribute(comparr1[0], "");
                selele.SetAttribute(comparr2[0], "");
            }


        }

        /// <summary>
        /// 处理多个属性对应通用form控件
        /// </summary>
        /// <param name="pyInfo"></param>
        /// <param name="entity"></param>
        /// <param name="selele"></param>
        private void dealfkmultform(PropertyInfo pyInfo, object entity, HtmlElement selele)
        {
            // Uses the same '|' and ',' layout of fksave as when the page is read back, so the
            // attribute names written here are the ones read later.
            string fksave = selele.GetAttribute("fksave");
            string[] savearr = fksave.Split('|');
            int pylength = savearr.Length;

            //others
            for (int i = 0; i < pylength; i++)
            {
                string perobj = savearr[i];
                string[] sonarr = perobj.Split(',');
                string dvalue = selele.GetAttribute(sonarr[0]);
                PropertyInfo perpy = entity.GetType().GetProperty(sonarr[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                object perpyvalue = perpy.GetValue(entity, null);
                // Convert.ToString turns a null property into an empty string, so cleared
                // properties empty their attribute.
                selele.SetAttribute(sonarr[0], Convert.ToString(perpyvalue));
            }

            // The main property is written to the value attribute after the listed attributes.
            selele.SetAttribute("value", Convert.ToString(pyInfo.GetValue(entity, null)));//最后
        }

    }
}
