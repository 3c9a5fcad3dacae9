using System.Collections.Generic;

namespace Cost.Model
{
    /// <summary>
    /// regulars stays null until assigned. Nothing here orders it by position.
    /// </summary>
    public class Number
    {
        public string connstr;
        public IList<Regular> regulars;
    }
}
