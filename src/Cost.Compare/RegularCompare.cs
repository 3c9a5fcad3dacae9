/*
 * Orders Regular items by ascending position for generic sorts.
 */
using System.Collections;
using Cost.Model;
using System.Collections.Generic;
namespace Cost.Compare
{
    public class RegularCompare : IComparer<Regular>
    {
        //比较方法
        public int Compare(Regular x, Regular y)
        {
            // A null x returns -1 even when y is also null, so two nulls never compare equal.
            if (x == null)
            {
                return -1;
            }
            if (y == null)
            {
                return 1;
            }
            if (x.position > y.position)
                return 1;
            else if (x.position < y.position)
                return -1;
            else
                return 0;
        }
    }
}
