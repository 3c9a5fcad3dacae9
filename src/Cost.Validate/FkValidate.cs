/*
 * Resolves typed-in text to a record's key. While the key attribute is still empty, it searches an
 * entity type loaded by reflection with a LIKE match on the text and copies a property of the
 * first hit into that attribute. When nothing matches, it either clears the key or, for required
 * fields, reports that the entered value does not exist.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cost.IDAL;
using Cost.Model;
using System.Windows.Forms;
using Cost.Factory;
using System.Reflection;
using Cost.Enum;

namespace Cost.Validate
{
    public class FkValidate : IValidate
    {
        #region IValidate 成员

        public void Validate(HtmlDocument hdoc, HtmlElement hele, ValidateModel valimodel)
        {
            string fkptn = hele.GetAttribute("fkptn");
            string value = hele.GetAttribute("value");
            string isNull = hele.GetAttribute("isNull");
            if (fkptn != "" && value != "")
            {
                string fkVal = hele.GetAttribute("fkVal");
                // fkVal is comma separated: vals[0] names the attribute that receives the key, and
                // vals[2] names the entity property read from the match.
                string[] vals = fkVal.Split(',');
                string key = vals[0];
                string keyVal = hele.GetAttribute(key);
                // The lookup only runs while the key is unset, so an element that is already
                // resolved is not looked up again.
                if (keyVal == "")
                {
                    string InitData = hele.GetAttribute("InitData");
                    string InitModel = hele.GetAttribute("InitModel");
                    IActionTemplate action = DBFactory.CreateAction();
                    Type type = Assembly.Load(InitModel).GetType(InitData);
                    ICriteriaTemplate criteria = action.CreateCriteria(type);
                    value = "%" + value + "%";
                    criteria.AddExpression(fkptn, value, EnurmSymble.Like);
                    IList list = criteria.List();
                    if (list.Count > 0)
                    {
                        // DeclaredOnly matches only properties declared on the entity type itself,
                        // not inherited ones.
                        Object tempobj = list[0].GetType().GetProperty(vals[2], BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public).GetValue(list[0], null);
                        hele.SetAttribute(key, tempobj.ToString());
                    }
                    else if (isNull == "")
                    {
                        hele.SetAttribute(key, "");
                    }
                    else if (isNull != ""&&isNull!="true")
                    {
                        // Reached when isNull holds anything but "true"; when isNull is "true",
                        // the key is left untouched and no error is added.
                        string erhead = hele.GetAttribute("erhead");
                        valimodel.errmsg = "填写的" + erhead + "不存在";
                        valimodel.valflag = false;
                        hele.Focus();
                    }
                    action.closeSession();
                }
            }
        }

        #endregion
    }
}
