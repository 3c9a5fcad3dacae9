using System;
using System.IO;
using System.Windows.Forms;
using Cost.Factory;
using Cost.IDAL;
using Cost.Model;
using Cost.Utility;

namespace Cost
{
    /// <summary>
    /// 自动备份设置：是否开启、保存位置、保留个数、间隔天数
    /// </summary>
    public partial class FrmAutoBak : Form
    {
        private IAutoBak autobak = BsnsFactory.CreateAutoBak();
        //配置中的 default: 程序目录下的 backup
        private string defaultpath = Path.Combine(UtilityStore.getApplicationPath(), "backup");

        public FrmAutoBak()
        {
            InitializeComponent();
            AutoMatismBackUp ambu = autobak.GetAmbu();
            chkunlock.Checked = ambu.unlock;
            txtpath.Text = ambu.targetpath;
            nummaxcount.Value = ambu.maxcount;
            numdaybak.Value = ambu.daybak;
        }

        private void btnpath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.Description = "选择自动备份的保存位置";
            fbd.SelectedPath = txtpath.Text;
            if (fbd.ShowDialog() == DialogResult.OK)
                txtpath.Text = fbd.SelectedPath;
        }

        private void btnok_Click(object sender, EventArgs e)
        {
            AutoMatismBackUp ambu = new AutoMatismBackUp();
            ambu.unlock = chkunlock.Checked;
            ambu.targetpath = txtpath.Text.Trim() == "" || txtpath.Text == defaultpath ? "default" : txtpath.Text;
            ambu.maxcount = (int)nummaxcount.Value;
            ambu.daybak = (int)numdaybak.Value;
            if (!autobak.SaveAmbuSetting(ambu))
            {
                MessageBox.Show("保存失败", "提示");
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
