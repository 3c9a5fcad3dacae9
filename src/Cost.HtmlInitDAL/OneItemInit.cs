using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using Cost.Factory;
using Cost.IDAL;

namespace Cost.HtmlInitDAL {
    /// <summary>
    /// 单项: 元素值取 InitModel/InitData 所指实体第一条记录的 fkDis 属性 (如项目信息)
    /// </summary>
    public class OneItemInit : IHtmlInit {

        /// <summary>
        /// Only the first record of the entity list is read. If the list is empty, the element
        /// keeps whatever value it already had.
        /// </summary>
        public void DataInit(HtmlElement element, HtmlDocument hdoc) {
            Type t = Assembly.Load(element.GetAttribute("InitModel")).GetType(element.GetAttribute("InitData"));
            IActionTemplate iact = DBFactory.CreateAction();
            IList list = iact.List(t);
            if (list.Count > 0)
                element.SetAttribute("value", Convert.ToString(list[0].GetType().GetProperty(element.GetAttribute("fkDis")).GetValue(list[0], null)));
            // The session is closed once the read finishes, whether or not a record was found.
            iact.closeSession();
        }
    }
}
