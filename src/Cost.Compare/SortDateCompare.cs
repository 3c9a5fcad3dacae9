/*
 * Holds three comparers: one for date strings, one ordering boxed ints from largest to smallest,
 * and one ordering Menu items by ascending position.
 */
using System;
using System.Collections;
using Cost.Model;
using System.Collections.Generic;
namespace Cost.Compare
{
    public class SortDateCompare : IComparer
    {
        public int Compare(object x, object y)
        {
            // A value that is null or has no '-' counts as a non-date and sorts before any date;
            // two non-dates compare equal.
            if (x == null || x.ToString().IndexOf("-") == -1)
            {
                return (y == null || y.ToString().IndexOf("-") == -1) ? 0 : -1;
            }
            if (y == null || y.ToString().IndexOf("-") == -1)
            {
                return 1;
            }
            // Any value containing '-' must parse as a DateTime under the current culture, or
            // DateTime.Parse throws FormatException.
            DateTime d0 = DateTime.Parse(x.ToString());
            DateTime d1 = DateTime.Parse(y.ToString());
            return d0.CompareTo(d1);
        }
    }
    public class ListIntDESC : IComparer
    {
        public int Compare(object x, object y)
        {
            // Both arguments must be boxed ints; a larger value returns -1, so 5 against 3 gives
            // -1 and sorting runs descending.
            int i0 = (int)x;
            int i1 = (int)y;
            if (i0 > i1)
            {
                return -1;
            }
            else if (i0 == i1)
            {
                return 0;
            }
            return 1;
        }
    }
    public class MenuCompare : IComparer<Menu>
    {
        //比较方法
        public int Compare(Menu x, Menu y)
        {
            // As with Regular items, a null x returns -1 even when y is null.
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
