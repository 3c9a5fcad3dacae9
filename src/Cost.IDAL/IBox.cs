using System.Collections;
using System.Windows.Forms;

namespace Cost.IDAL
{
    /// <summary>
    /// Builds an entity list from the document. The second overload also takes a row element.
    /// </summary>
    public interface IBox
    {
        IList Boxing(HtmlDocument hdoc, object entity);
        IList Boxing(HtmlElement trEle, HtmlDocument hdoc, object entity);
    }
}
