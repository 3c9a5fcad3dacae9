/*
 * Shared helpers for statistics grids. They build a column-index map of header names and grid
 * columns, and recompute a 合计 totals row from the visible data rows. They also format amounts,
 * group document objects by key and id in a nested Hashtable, and find a CostPanel among a
 * control's children. Summing stops at the totals row, so that row must come after every data row
 * it is meant to cover.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Cost.Utility;

namespace Cost.Model
{
    /// <summary>
    /// 统计表格的公共方法：列视图、合计行、金额格式、单据类型表
    /// </summary>
    public class ItemViewStat
    {
        /// <summary>
        /// Keyed by grid column index, so entries stay in ascending column order. Each
        /// CreateViewCol call clears the map and rebuilds it.
        /// </summary>
        private SortedList _viewhash = new SortedList();

        /// <summary>
        /// 列索引-ViewCol
        /// </summary>
        public SortedList ViewHash
        {
            get { return _viewhash; }
        }

        /// <summary>
        /// 由表头行生成列视图
        /// </summary>
        public void CreateViewCol(SourceGrid.Grid grid, int headerRow, int firstColumn)
        {
            _viewhash.Clear();
            for (int c = firstColumn; c < grid.ColumnsCount; c++)
            {
                ViewCol vc = new ViewCol();
                // A missing header cell or a null value gives an empty name rather than skipping
                // the column, so every column from firstColumn onward gets an entry.
                object name = grid[headerRow, c] == null ? null : grid[headerRow, c].Value;
                vc.name = name == null ? "" : name.ToString();
                vc.gdcolumn = grid.Columns[c];
                _viewhash[c] = vc;
            }
        }

        /// <summary>
        /// 求和列
        /// </summary>
        public int[] GetColumnList(params int[] columns)
        {
            return columns;
        }

        /// <summary>
        /// 按可见的数据行重新计算合计行
        /// </summary>
        public void TotelColumn(SourceGrid.Grid grid, int[] columns)
        {
            // The first row at or after the fixed rows whose column 0 reads 合计 becomes the totals
            // row. If there is no such row, or columns is null, nothing changes.
            int totlrow = -1;
            for (int r = grid.FixedRows; r < grid.RowsCount; r++)
            {
                if (grid[r, 0] != null && grid[r, 0].Value != null && grid[r, 0].Value.ToString() == "合计")
                {
                    totlrow = r;
                    break;
                }
            }
            if (totlrow < 0 || columns == null)
                return;
            foreach (int c in columns)
            {
                decimal sum = 0;
                SourceGrid.Cells.ICell old = grid[totlrow, c];
                // The total is written as a formatted string if the old total cell held a string
                // or any summed cell did. Otherwise it is written as a plain decimal.
                bool money = old != null && old.Value is string;
                for (int r = grid.FixedRows; r < totlrow; r++)
                {
                    // Hidden rows are skipped, so the total covers only rows still shown, and only
                    // rows between the fixed rows and the totals row count.
                    if (!grid.Rows[r].Visible || grid[r, c] == null || grid[r, c].Value == null)
                        continue;
                    string num = null;
                    if (UtilityItemView.judgeNum(grid[r, c].Value.ToString(), ref num))
                    {
                        sum += decimal.Parse(num);
                        money = money || grid[r, c].Value is string;
                    }
                }
                // Example: if judgeNum accepts visible cells "1,000.00" and "250.50", the sum is
                // 1250.50, written back as the string "1,250.50".
                SourceGrid.Cells.Cell cell = new SourceGrid.Cells.Cell(money ? (object)GetMoneyFormat(sum) : sum);
                grid[totlrow, c] = cell;
                if (old != null)
                {
                    // The new cell replaces the old one, so its span and view are copied over to
                    // keep the row's layout.
                    cell.ColumnSpan = old.ColumnSpan;
                    cell.View = old.View;
                }
            }
        }

        /// <summary>
        /// 金额显示格式（可被decimal.Parse解析）
        /// </summary>
        public string GetMoneyFormat(decimal value)
        {
            // Grouped thousands with two decimals: under a culture with comma grouping and dot
            // decimals, 1234.5 becomes "1,234.50".
            return value.ToString("#,##0.00");
        }

        /// <summary>
        /// 单据类型哈希表：类型-(主键-对象)
        /// </summary>
        public virtual void AddTypeHash(int id, object obj, Hashtable typehash)
        {
            // Outer key is obj.ToString(), with one inner table per distinct key. Inner keys are
            // the id as a string.
            string key = obj.ToString();
            Hashtable idhash = typehash[key] as Hashtable;
            if (idhash == null)
            {
                idhash = new Hashtable();
                typehash.Add(key, idhash);
            }
            // A repeated id under the same key is ignored, so the first object registered for it
            // stays.
            if (!idhash.ContainsKey(id.ToString()))
                idhash.Add(id.ToString(), obj);
        }

        /// <summary>
        /// 找选项卡中的消息面板
        /// </summary>
        public CostPanel findPanel(Control parent)
        {
            if (parent != null)
            {
                // Only direct children are searched, not nested ones. The first CostPanel found is
                // returned, or null if there is none or parent is null.
                foreach (Control ctl in parent.Controls)
                {
                    if (ctl is CostPanel)
                        return (CostPanel)ctl;
                }
            }
            return null;
        }
    }
}
