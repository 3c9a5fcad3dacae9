using System;
using System.Collections;
using System.Windows.Forms;
using Cost.Utility;

namespace Cost.BLL.frm
{
    /// <summary>
    /// 打印设置：选择要打印的表格，是否打印工程名称
    /// </summary>
    public partial class StatPrintSetting : Form
    {
        private Queue _grids;

        public StatPrintSetting(Queue grids, params SourceGrid.Grid[] gridarr)
        {
            InitializeComponent();
            _grids = grids;
            for (int i = 0; i < gridarr.Length; i++)
            {
                SourceGrid.Grid grid = gridarr[i];
                CheckBox chk = new CheckBox();
                chk.AutoSize = true;
                chk.Checked = true;
                chk.Tag = grid;
                chk.Text = grid.RowsCount > 0 && grid[0, 0] != null && grid[0, 0].Value != null ? grid[0, 0].Value.ToString() : "表格" + (i + 1);
                pnlgrids.Controls.Add(chk);
            }
            chkpjname.Checked = UtilityPrint.printpjname;
        }

        private void btnok_Click(object sender, EventArgs e)
        {
            foreach (CheckBox chk in pnlgrids.Controls)
            {
                if (chk.Checked)
                    _grids.Enqueue(chk.Tag);
            }
            UtilityPrint.printpjname = chkpjname.Checked;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
