/*
 * Declares one call taking a document, an element and a ValidateModel, returning nothing.
 */
using System.Windows.Forms;
using Cost.Model;

namespace Cost.IDAL
{
    public interface IValidate
    {
        void Validate(HtmlDocument hdoc, HtmlElement hele, ValidateModel valimodel);
    }
}
