/*
 * Sorts SourceGrid cells in a grid column and gives special results to rows whose first column
 * holds "合计". The sort direction is set through the explicit IGridCompare.Asc property. Compare
 * turns that direction into a sign in _Flag, then delegates to CustomCompare. CustomCompare checks
 * nulls first, then comparable objects, then total rows, and last the cells' own values.
 */
using System;
using System.Collections;
using Cost.IDAL;
namespace Cost.Compare
{
    //表格单元自定义排序
    public class GridxCompare : IGridCompare, IComparer
    {
        private bool _Asc;
        /// <summary>
        /// Sign used for total-row results: 1 when ascending, -1 when descending; it is recomputed
        /// on every Compare call.
        /// </summary>
        public int _Flag;
        public int Compare(object x, object y)
        {
            // _Flag must be refreshed from _Asc before each comparison, since Asc can change
            // between sorts.
            if (_Asc)
            {
                _Flag = 1;
            }
            else
            {
                _Flag = -1;
            }
            return CustomCompare(x, y);
        }
        bool IGridCompare.Asc
        {
            get { return _Asc; }
            set { _Asc = value; }
        }
        private int CustomCompare(object x, object y)
        {
            if (x == null && y == null)
            {
                return 0;
            }
            // A null x sorts before y, unless y is a total row; then the result is -_Flag, which
            // is 1 when descending.
            if (x == null)
            {
                if (isTotle(y))
                {
                    return _Flag * -1;
                }
                return -1;
            }
            if (y == null)
            {
                if (isTotle(x))
                {
                    return _Flag;
                }
                return 1;
            }
            // Objects that are IComparable are compared directly, before any total-row check; when
            // only y is comparable, its result is negated to keep x-versus-y order.
            if (x is IComparable)
                return ((IComparable)x).CompareTo(y);
            else
            {
                if (y is IComparable)
                {
                    return -1 * ((IComparable)y).CompareTo(x);
                }
            }
            if (isTotle(x) && isTotle(y))
            {
                return 0;
            }
            // Example: descending sets _Flag to -1, so a total-row x against an ordinary y returns
            // -1.
            if (isTotle(x))
            {
                return _Flag;
            }
            if (isTotle(y))
            {
                return _Flag * -1;
            }

            //Not a IComparable objecs, compare its Cell values.
            SourceGrid.Cells.ICell CellX = (SourceGrid.Cells.ICell)x;
            SourceGrid.Cells.ICell CellY = (SourceGrid.Cells.ICell)y;
            object vx = CellX.Value;
            object vy = CellY.Value;
            if (vx == null && vy == null)
            {
                return 0;
            }
            if (vx == null)
            {
                return -1;
            }
            if (vy == null)
            {
                return 1;
            }
            if (vx is IComparable)
                return ((IComparable)vx).CompareTo(vy);
            if (vy is IComparable)
                return -1 * ((IComparable)vy).CompareTo(vx);
            // Reached only when both cell values are non-null and neither is IComparable.
            throw new ArgumentException("Invalid cell object, no IComparable interface found");
        }
        public bool isTotle(object obj)
        {
            // Reads the column-0 cell of the same row in the owning grid; obj must be an ICell.
            SourceGrid.Cells.ICell cell = (SourceGrid.Cells.ICell)obj;
            SourceGrid.Grid grd = cell.Grid;
            object rowHead = grd[((SourceGrid.RowInfo)cell.Row).Index, 0].Value;
            if (rowHead != null && rowHead.ToString() == "合计")
            {
                return true;
            }
            return false;
        }

    }
}
