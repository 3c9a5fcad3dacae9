using System.Windows.Forms;

namespace Cost.IDAL
{
    /// <summary>
    /// Called once for each element. hdoc lets an implementation reach other elements, as
    /// SubTracterInit does.
    /// </summary>
    public interface IHtmlInit
    {
        void DataInit(HtmlElement element, HtmlDocument hdoc);
    }
}
