using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Cost.Model;
using Cost.Utility;

namespace Cost
{
    /// <summary>
    /// 编号规则：按分组列出规则, 修改所选规则的连接符和各段 (固定文字、日期格式、递增数) 并保存
    /// </summary>
    public partial class FrmCostNumber : Form
    {
        //段的类型, 与 coltype 的选项一一对应
        private static readonly string[] types = { "fixtext", "date", "increase" };
        private string _modelname;

        public FrmCostNumber()
        {
            InitializeComponent();
            Hashtable hash = new Hashtable();
            UtilityCostNumber.GetNumList(hash);
            foreach (string name in hash.Keys.Cast<string>().OrderBy(n => n))
            {
                string[] s = (string[])hash[name];
                TreeNode group = tvrules.Nodes[s[1]] ?? tvrules.Nodes.Add(s[1], s[1]);
                group.Nodes.Add(name, name).Tag = s[0];
            }
            tvrules.ExpandAll();
        }

        private void tvrules_AfterSelect(object sender, TreeViewEventArgs e)
        {
            _modelname = (string)e.Node.Tag;
            btnsave.Enabled = _modelname != null;
            txtconnstr.Text = "";
            gridsegs.Rows.Clear();
            if (_modelname == null)
                return;
            Number numb = UtilityCostNumber.GetNumberModel(_modelname);
            txtconnstr.Text = numb.connstr;
            foreach (Regular rgl in numb.regulars)
                gridsegs.Rows.Add(coltype.Items[Array.IndexOf(types, rgl.type)], rgl.value);
        }

        private void btnsave_Click(object sender, EventArgs e)
        {
            Number numb = new Number { connstr = txtconnstr.Text, regulars = new List<Regular>() };
            bool valid = true;
            foreach (DataGridViewRow row in gridsegs.Rows)
            {
                if (row.IsNewRow)
                    continue;
                int t = coltype.Items.IndexOf(row.Cells[0].Value ?? "");
                string value = Convert.ToString(row.Cells[1].Value);
                valid &= t >= 0 && value != "" && (types[t] != "increase" || Regex.IsMatch(value, "^[0-9]+$"));
                if (t >= 0)
                    numb.regulars.Add(new Regular { type = types[t], position = numb.regulars.Count, value = value });
            }
            if (!valid || numb.regulars.Count == 0)
            {
                MessageBox.Show("每一段都要选类型、填内容, 递增数只能是数字", "提示");
                return;
            }
            UtilityCostNumber.SaveNumber(numb, _modelname);
        }
    }
}
