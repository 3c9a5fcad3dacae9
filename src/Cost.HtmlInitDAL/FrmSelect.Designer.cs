namespace Cost.HtmlInitDAL {
    partial class FrmSelect {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtkeyword = new System.Windows.Forms.TextBox();
            this.cmbxcolumn = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnadd = new System.Windows.Forms.Button();
            this.gridx = new SourceGrid.Grid();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtkeyword);
            this.panel1.Controls.Add(this.cmbxcolumn);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnadd);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 346);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(683, 36);
            this.panel1.TabIndex = 1;
            // 
            // txtkeyword
            // 
            this.txtkeyword.Location = new System.Drawing.Point(223, 7);
            this.txtkeyword.Name = "txtkeyword";
            this.txtkeyword.Size = new System.Drawing.Size(100, 21);
            this.txtkeyword.TabIndex = 3;
            this.txtkeyword.TextChanged += new System.EventHandler(this.txtkeyword_TextChanged);
            // 
            // cmbxcolumn
            // 
            this.cmbxcolumn.FormattingEnabled = true;
            this.cmbxcolumn.Location = new System.Drawing.Point(10, 8);
            this.cmbxcolumn.Name = "cmbxcolumn";
            this.cmbxcolumn.Size = new System.Drawing.Size(121, 20);
            this.cmbxcolumn.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(151, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "关键字：";
            // 
            // btnadd
            // 
            this.btnadd.AutoSize = true;
            this.btnadd.Location = new System.Drawing.Point(434, 7);
            this.btnadd.Name = "btnadd";
            this.btnadd.Size = new System.Drawing.Size(75, 23);
            this.btnadd.TabIndex = 0;
            this.btnadd.Text = "添加新纪录";
            this.btnadd.UseVisualStyleBackColor = true;
            this.btnadd.Click += new System.EventHandler(this.btnadd_Click);
            // 
            // gridx
            // 
            this.gridx.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gridx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridx.Location = new System.Drawing.Point(0, 0);
            this.gridx.Name = "gridx";
            this.gridx.OptimizeMode = SourceGrid.CellOptimizeMode.ForRows;
            this.gridx.SelectionMode = SourceGrid.GridSelectionMode.Row;
            this.gridx.Size = new System.Drawing.Size(683, 346);
            this.gridx.TabIndex = 2;
            this.gridx.TabStop = true;
            this.gridx.ToolTipText = "";
            // 
            // FrmSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(683, 382);
            this.Controls.Add(this.gridx);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.ImeMode = System.Windows.Forms.ImeMode.OnHalf;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSelect";
            this.Opacity = 0.85;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择";
            this.Load += new System.EventHandler(this.FrmSelect_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private SourceGrid.Grid gridx;
        private System.Windows.Forms.Button btnadd;
        private System.Windows.Forms.ComboBox cmbxcolumn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtkeyword;
    }
}
