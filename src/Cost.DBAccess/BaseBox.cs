/*
 * Fills an entity object's public declared properties from elements of a WinForms HtmlDocument,
 * using reflection, and returns the filled entity in a one-item list. One Boxing overload matches
 * properties to elements by name across the whole document. The other walks the cells of one table
 * row and uses each cell's eleid attribute. SetValue converts an element's value attribute to the
 * property type, or passes elements whose InitType is select, fkform or fkmultform to a helper.
 * The helpers resolve related objects through the action created at the start of each Boxing call,
 * which is kept in a field and closed in finally.
 */
using System;
using System.Collections.Generic;
using Cost.IDAL;
using System.Collections;
using System.Reflection;
using Cost.Factory;
using System.Windows.Forms;

namespace Cost.DBAccess
{
    public class BaseBox : IBox
    {
        /// <summary>
        /// Holds the action from DBFactory.CreateAction for the current Boxing call so dealselect
        /// and dealfkform can call Load; each Boxing call replaces it, and it is only valid until
        /// that call's finally block runs.
        /// </summary>
        private IActionTemplate iact;

        #region 实现接口

        /// <summary>
        /// The entity is filled in place, and the same instance is the only item in the returned
        /// list.
        /// </summary>
        public IList Boxing(HtmlDocument hdoc, object entity)
        {
            Type t = entity.GetType();
            // The action must exist before the loop, because select and fkform elements call
            // iact.Load from inside SetValue.
            iact = DBFactory.CreateAction();

            ArrayList list = new ArrayList();
            PropertyInfo[] pys = t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.SetProperty);
            try
            {
                foreach (PropertyInfo py in pys)
                {
                    //根据属性名称查找HTML元素
                    string pyName = py.Name;
                    // A property with no matching element leaves SetValue with a null element, so
                    // that property is left unchanged.
                    HtmlElement helement = hdoc.All[pyName];

                    //处理属性值
                    SetValue(helement, py, entity);
                }
            }
            finally
            {
                iact.closeSession();
            }

            list.Add(entity);
            return list;
        }

        /// <summary>
        /// Uses only the cells of one table row, not the whole document, so the same page can hold
        /// one row of controls for each entity.
        /// </summary>
        public IList Boxing(HtmlElement trEle, HtmlDocument hdoc, object entity)
        {
            Type t = entity.GetType();
            iact = DBFactory.CreateAction();
            ArrayList list = new ArrayList();
            try
            {
                // Each child is expected to carry an eleid attribute naming the inner element to
                // read.
                foreach (HtmlElement helement in trEle.Children)
                {
                    //遍历每个td对应的html元素
                    string eleid = helement.GetAttribute("eleid");

                    HtmlElement ele = helement.Children[eleid];
                    // Keeps everything before the last dot as the property name, for example
                    // "Order.OrderID" gives "Order", and an eleid with no dot is used as it
                    // stands.
                    int i = eleid.LastIndexOf('.');
                    string idpath = eleid;
                    if (i != -1)
                    {
                        idpath = eleid.Substring(0, i);
                    }

                    PropertyInfo py = t.GetProperty(idpath, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                    SetValue(ele, py, entity);
                }
            }
            finally
            {
                iact.closeSession();
            }

            list.Add(entity);
            return list;
        }

        /// <summary>
        /// 处理对象属性值
        /// </summary>
        /// <param name="helement"></param>
        /// <param name="pyInfo"></param>
        /// <param name="entity"></param>
        private void SetValue(HtmlElement helement, PropertyInfo pyInfo, object entity)
        {
            // A null element means no control was found, so the property keeps its current value.
            if (helement != null)
            {
                string pyVal = helement.GetAttribute("value");
                string modelType = helement.GetAttribute("InitType");
                // Control types listed here return early, because their value is an id or a group
                // of attributes rather than text to convert.
                switch (modelType)
                {
                    case "select":
                        // An empty select value leaves the property as it was, which avoids
                        // int.Parse on an empty string in dealselect.
                        if (pyVal != "")
                        {
                            dealselect(pyInfo, entity, helement, pyVal);
                        }
                        return;
                    case "fkform":
                        dealfkform(pyInfo, entity, helement, pyVal);
                        return;
                    case "fkmultform":
                        dealfkmultform(pyInfo, entity, helement, pyVal);
                        return;
                    default:
                        break;
                }
                Type ptype = pyInfo.PropertyType;
                bool isEmpty = pyVal == "";
                // Switches on the property type's simple name, so only string, int and decimal
                // properties get special handling of empty input.
                switch (ptype.Name)
                {
                    case "String":
                        if (isEmpty)
                        {
                            // Convert.ChangeType on null for the reference type string gives null,
                            // so an empty text box stores null instead of "".
                            pyVal = null;
                        }
                        break;
                    case "Int32":
                        if (isEmpty)
                        {
                            // For example, an empty value becomes "0" and ChangeType gives the int
                            // 0.
                            pyVal = "0"; //本方法中可以直接返回null,但是由于我们从DAL中得到的查询对象集合中，相关对象即便没有也应该有对象类
                            //实例，只是没有属性值而已。
                        }
                        break;
                    case "Decimal":
                        if (isEmpty)
                        {
                            pyVal = "0";
                        }
                        else
                        {
                            // Normalises the text before conversion, for example "12.50" becomes
                            // "12.5" and "3.14159" is rounded to "3.14".
                            pyVal = decimal.Parse(pyVal).ToString("0.##");
                        }
                        break;
                    default:
                        break;
                }
                pyInfo.SetValue(entity, Convert.ChangeType(pyVal, pyInfo.PropertyType), null);
            }
        }

        /// <summary>
        /// 处理select类型属性值
        /// </summary>
        /// <param name="pyInfo"></param>
        /// <param name="entity"></param>
        /// <param name="selele"></param>
        /// <param name="seleleval"></param>
        private void dealselect(PropertyInfo pyInfo, object entity, HtmlElement selele, string seleleval)
        {
            // InitModel names the assembly and InitData the full type name of the related class to
            // load.
            string InitData = selele.GetAttribute("InitData");
            string InitModel = selele.GetAttribute("InitModel");


            // When fkVal is set, its first comma-separated item names another attribute of the
            // element, and that attribute's value is used as the id instead of the value
            // attribute.
            string compLab = selele.GetAttribute("fkVal");
            if (compLab != "")
            {
                seleleval = selele.GetAttribute(compLab.Split(',')[0]);
            }

            Type t = System.Reflection.Assembly.Load(InitModel).GetType(InitData);
            // The id must parse as an int, and the object returned by Load replaces the whole
            // related-object property.
            object entity1 = iact.Load(t, int.Parse(seleleval));
            pyInfo.SetValue(entity, entity1, null);
        }

        /// <summary>
        /// 处理fkform控件
        /// </summary>
        /// <param name="pyInfo"></param>
        /// <param name="entity"></param>
        /// <param name="fkelele"></param>
        /// <param name="seleleval"></param>
        private void dealfkform(PropertyInfo pyInfo, object entity, HtmlElement fkelele, string seleleval)
        {
            string InitData = fkelele.GetAttribute("InitData");
            string InitModel = fkelele.GetAttribute("InitModel");

            string fkdis = fkelele.GetAttribute("fkDis");
            string[] comparr1 = fkdis.Split(',');

            string fkvals = fkelele.GetAttribute("fkVal");
            string[] comparr2 = fkvals.Split(',');

            // The first item of fkVal names the element attribute that holds the related id; when
            // that attribute is empty, the property is left unchanged.
            string dataVal = fkelele.GetAttribute(comparr2[0]);
            if (dataVal != "")
            {
                Type t = System.Reflection.Assembly.Load(InitModel).GetType(InitData);
                object entity1 = iact.Load(t, int.Parse(dataVal));
                pyInfo.SetValue(entity, entity1, null);
            }
        }

        /// <summary>
        /// 处理多个属性对应通用formselect控件
        /// </summary>
        /// <param name="pyInfo"></param>
        /// <param name="entity"></param>
        /// <param name="fkelele"></param>
        /// <param name="seleleval"></param>
        private void dealfkmultform(PropertyInfo pyInfo, object entity, HtmlElement fkelele, string seleleval)
        {
            // fksave lists groups separated by '|', and the first comma-separated item of each
            // group names both an element attribute and an entity property, for example
            // "Code,x|Name,y" covers Code and Name.
            string fksave = fkelele.GetAttribute("fksave");
            string[] savearr = fksave.Split('|');
            int pylength = savearr.Length;

            // A non-empty value means a choice was made, so each listed property is copied from
            // its attribute; otherwise every listed property is cleared.
            if (seleleval != "")
            {
                //base
                pyInfo.SetValue(entity, Convert.ChangeType(seleleval, pyInfo.PropertyType), null);
                //others
                for (int i = 0; i < pylength; i++)
                {
                    string perobj = savearr[i];
                    string[] sonarr = perobj.Split(',');
                    string dvalue = fkelele.GetAttribute(sonarr[0]);
                    PropertyInfo perpy = entity.GetType().GetProperty(sonarr[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                    // The listed property must exist as a public property declared on the entity's
                    // own type, because it is looked up with DeclaredOnly.
                    perpy.SetValue(entity, Convert.ChangeType(dvalue, perpy.PropertyType), null);
                }
            }
            else
            {
                //base
                pyInfo.SetValue(entity, null, null);
                //others
                for (int i = 0; i < pylength; i++)
                {
                    string perobj = savearr[i];
                    string[] sonarr = perobj.Split(',');
                    PropertyInfo perpy = entity.GetType().GetProperty(sonarr[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                    perpy.SetValue(entity, null, null);
                }
            }
            // After the listed properties are set, the main property is assigned again from the
            // value attribute, with an empty string mapped to null.
            string baseval = fkelele.GetAttribute("value");
            pyInfo.SetValue(entity, baseval == "" ? null : Convert.ChangeType(baseval, pyInfo.PropertyType), null);
        }

        #endregion



    }
}
