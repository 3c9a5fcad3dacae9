namespace Cost
{
    partial class FrmCostNumber
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.tvrules = new System.Windows.Forms.TreeView();
            this.lblconnstr = new System.Windows.Forms.Label();
            this.txtconnstr = new System.Windows.Forms.TextBox();
            this.gridsegs = new System.Windows.Forms.DataGridView();
            this.coltype = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colvalue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblnote = new System.Windows.Forms.Label();
            this.btnsave = new System.Windows.Forms.Button();
            this.btnclose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridsegs)).BeginInit();
            this.SuspendLayout();
            // 
            // tvrules
            // 
            this.tvrules.HideSelection = false;
            this.tvrules.Location = new System.Drawing.Point(12, 12);
            this.tvrules.Name = "tvrules";
            this.tvrules.Size = new System.Drawing.Size(160, 276);
            this.tvrules.TabIndex = 0;
            this.tvrules.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvrules_AfterSelect);
            // 
            // lblconnstr
            // 
            this.lblconnstr.AutoSize = true;
            this.lblconnstr.Location = new System.Drawing.Point(184, 17);
            this.lblconnstr.Name = "lblconnstr";
            this.lblconnstr.Size = new System.Drawing.Size(53, 12);
            this.lblconnstr.TabIndex = 1;
            this.lblconnstr.Text = "连接符：";
            // 
            // txtconnstr
            // 
            this.txtconnstr.Location = new System.Drawing.Point(243, 13);
            this.txtconnstr.Name = "txtconnstr";
            this.txtconnstr.Size = new System.Drawing.Size(60, 21);
            this.txtconnstr.TabIndex = 2;
            // 
            // gridsegs
            // 
            this.gridsegs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridsegs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.coltype,
            this.colvalue});
            this.gridsegs.Location = new System.Drawing.Point(186, 42);
            this.gridsegs.Name = "gridsegs";
            this.gridsegs.RowTemplate.Height = 23;
            this.gridsegs.Size = new System.Drawing.Size(322, 180);
            this.gridsegs.TabIndex = 3;
            // 
            // coltype
            // 
            this.coltype.HeaderText = "类型";
            this.coltype.Items.AddRange(new object[] {
            "固定文字",
            "日期格式",
            "递增数"});
            this.coltype.Name = "coltype";
            this.coltype.Width = 100;
            // 
            // colvalue
            // 
            this.colvalue.HeaderText = "内容";
            this.colvalue.Name = "colvalue";
            this.colvalue.Width = 160;
            // 
            // lblnote
            // 
            this.lblnote.AutoSize = true;
            this.lblnote.Location = new System.Drawing.Point(184, 232);
            this.lblnote.Name = "lblnote";
            this.lblnote.Size = new System.Drawing.Size(281, 12);
            this.lblnote.TabIndex = 4;
            this.lblnote.Text = "日期格式如 yyMMdd; 递增数填起始数, 位数即宽度, 如 001";
            // 
            // btnsave
            // 
            this.btnsave.Enabled = false;
            this.btnsave.Location = new System.Drawing.Point(352, 265);
            this.btnsave.Name = "btnsave";
            this.btnsave.Size = new System.Drawing.Size(75, 23);
            this.btnsave.TabIndex = 5;
            this.btnsave.Text = "保存";
            this.btnsave.UseVisualStyleBackColor = true;
            this.btnsave.Click += new System.EventHandler(this.btnsave_Click);
            // 
            // btnclose
            // 
            this.btnclose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnclose.Location = new System.Drawing.Point(433, 265);
            this.btnclose.Name = "btnclose";
            this.btnclose.Size = new System.Drawing.Size(75, 23);
            this.btnclose.TabIndex = 6;
            this.btnclose.Text = "关闭";
            this.btnclose.UseVisualStyleBackColor = true;
            // 
            // FrmCostNumber
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnclose;
            this.ClientSize = new System.Drawing.Size(520, 300);
            this.Controls.Add(this.tvrules);
            this.Controls.Add(this.lblconnstr);
            this.Controls.Add(this.txtconnstr);
            this.Controls.Add(this.gridsegs);
            this.Controls.Add(this.lblnote);
            this.Controls.Add(this.btnsave);
            this.Controls.Add(this.btnclose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCostNumber";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "编号规则";
            ((System.ComponentModel.ISupportInitialize)(this.gridsegs)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TreeView tvrules;
        private System.Windows.Forms.Label lblconnstr;
        private System.Windows.Forms.TextBox txtconnstr;
        private System.Windows.Forms.DataGridView gridsegs;
        private System.Windows.Forms.DataGridViewComboBoxColumn coltype;
        private System.Windows.Forms.DataGridViewTextBoxColumn colvalue;
        private System.Windows.Forms.Label lblnote;
        private System.Windows.Forms.Button btnsave;
        private System.Windows.Forms.Button btnclose;
    }
}
