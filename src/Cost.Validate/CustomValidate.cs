/*
 * Picks the real validator for each element from its datamethod attribute and passes it the same
 * document, element and model.
 */
using System;
using Cost.IDAL;
using Cost.Utility;
using System.Windows.Forms;
using Cost.Model;

namespace Cost.Validate
{
    public class CustomValidate : IValidate
    {
        #region IValidate 成员

        public void Validate(HtmlDocument hdoc, HtmlElement hele, ValidateModel valimodel)
        {
            string datamethod = hele.GetAttribute("datamethod");
            if (datamethod != "")
            {
                string[] strcmd = datamethod.Split(',');
                // The first comma part selects an assembly through UtilityStore.GetFctnAssembly,
                // and the second is the full name of a type created in that assembly and cast to
                // IValidate.
                IValidate validate = (IValidate)UtilityStore.GetFctnAssembly(strcmd[0]).CreateInstance(strcmd[1]);
                validate.Validate(hdoc, hele, valimodel);
            }
        }

        #endregion
    }
}
