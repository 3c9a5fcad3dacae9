/*
 * Declares two UnBoxing overloads, each returning an untyped IList from a WinForms HtmlDocument:
 * one given an entity, one given an element collection and a list.
 */
using System.Collections;
using System.Windows.Forms;

namespace Cost.IDAL
{
    public interface IUnBox
    {
        IList UnBoxing(HtmlDocument hdoc, object entity);
        IList UnBoxing(HtmlElementCollection trEleCollection, HtmlDocument hdoc, IList entityList);
    }
}
