using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Cost.Utility;

namespace Cost.Model
{
    /// <summary>
    /// 统计表格的查询设置：按列条件隐藏不符合的数据行，重算合计行
    /// </summary>
    public partial class FrmSingleSearchView : Form
    {
        private class Condition
        {
            public int col;
            public string name, op, val;
            public override string ToString()
            {
                return name + " " + op + " " + val;
            }
        }

        private SourceGrid.Grid _grid;
        private EventHandler _totleRowEvent;
        private IList _cdslist;
        private Control _searchtextlab;
        private Control _orginlab;
        private List<int> _colkeys = new List<int>();

        public FrmSingleSearchView(SortedList viewHash, SourceGrid.Grid grid, EventHandler totleRowEvent, IList cdslist, Control searchtextlab, Control orginlab)
        {
            InitializeComponent();
            _grid = grid;
            _totleRowEvent = totleRowEvent;
            _cdslist = cdslist;
            _searchtextlab = searchtextlab;
            _orginlab = orginlab;
            foreach (DictionaryEntry de in viewHash)
            {
                ViewCol vc = (ViewCol)de.Value;
                if (vc.gdcolumn != null && !vc.gdcolumn.Visible)
                    continue;
                _colkeys.Add((int)de.Key);
                cmbxcol.Items.Add(vc.name);
            }
            if (cmbxcol.Items.Count > 0)
                cmbxcol.SelectedIndex = 0;
            cmbxop.SelectedIndex = 0;
            foreach (object cd in cdslist)
                lstcds.Items.Add(cd);
        }

        private void btnadd_Click(object sender, EventArgs e)
        {
            if (cmbxcol.SelectedIndex < 0)
                return;
            Condition cd = new Condition();
            cd.col = _colkeys[cmbxcol.SelectedIndex];
            cd.name = cmbxcol.Text;
            cd.op = cmbxop.Text;
            cd.val = txtvalue.Text.Trim();
            lstcds.Items.Add(cd);
        }

        private void btnclear_Click(object sender, EventArgs e)
        {
            lstcds.Items.Clear();
        }

        private void btnok_Click(object sender, EventArgs e)
        {
            _cdslist.Clear();
            List<string> texts = new List<string>();
            foreach (object cd in lstcds.Items)
            {
                _cdslist.Add(cd);
                texts.Add(cd.ToString());
            }
            int all = 0, shown = 0;
            for (int r = _grid.FixedRows; r < _grid.RowsCount; r++)
            {
                SourceGrid.Cells.ICell first = _grid[r, 0];
                if (first != null && first.Value != null && first.Value.ToString() == "合计")
                    continue;
                bool ok = true;
                foreach (Condition cd in _cdslist)
                {
                    SourceGrid.Cells.ICell cell = _grid[r, cd.col];
                    if (!Match(cell == null || cell.Value == null ? "" : cell.Value.ToString(), cd))
                    {
                        ok = false;
                        break;
                    }
                }
                _grid.Rows[r].Visible = ok;
                all++;
                if (ok)
                    shown++;
            }
            _searchtextlab.Text = texts.Count > 0 ? string.Join(" 并且 ", texts.ToArray()) : "全部";
            _orginlab.Text = shown + "/" + all;
            _totleRowEvent(this, EventArgs.Empty);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private static bool Match(string text, Condition cd)
        {
            if (cd.op == "包含")
                return text.Contains(cd.val);
            if (cd.op == "不包含")
                return !text.Contains(cd.val);
            string n1 = null, n2 = null;
            int cmp;
            if (UtilityItemView.judgeNum(text, ref n1) && UtilityItemView.judgeNum(cd.val, ref n2))
                cmp = decimal.Parse(n1).CompareTo(decimal.Parse(n2));
            else
                cmp = string.CompareOrdinal(text, cd.val);
            switch (cd.op)
            {
                case "=": return cmp == 0;
                case "<>": return cmp != 0;
                case ">": return cmp > 0;
                case ">=": return cmp >= 0;
                case "<": return cmp < 0;
                default: return cmp <= 0;
            }
        }
    }
}
