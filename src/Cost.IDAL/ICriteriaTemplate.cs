using System.Collections;
using Cost.Enum;

namespace Cost.IDAL
{
    /// <summary>
    /// Conditions are added with AddExpression first, and List then returns the matches.
    /// </summary>
    public interface ICriteriaTemplate
    {
        void AddExpression(string propertyName, object value, EnurmSymble eSymble);
        IList List();
    }
}
