namespace Cost.HtmlInitDAL {
    partial class FrmSelectMult {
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
            this.gridx = new SourceGrid.Grid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtkeyword = new System.Windows.Forms.TextBox();
            this.cmbxcolumn = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridx
            // 
            this.gridx.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gridx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridx.Location = new System.Drawing.Point(0, 0);
            this.gridx.Name = "gridx";
            this.gridx.OptimizeMode = SourceGrid.CellOptimizeMode.ForRows;
            this.gridx.Selection.SelectionMode = SourceGrid.GridSelectionMode.Row;
            this.gridx.Size = new System.Drawing.Size(624, 244);
            this.gridx.TabIndex = 3;
            this.gridx.TabStop = true;
            this.gridx.ToolTipText = "";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonX1);
            this.panel1.Controls.Add(this.txtkeyword);
            this.panel1.Controls.Add(this.cmbxcolumn);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 244);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(624, 36);
            this.panel1.TabIndex = 4;
            // 
            // txtkeyword
            // 
            this.txtkeyword.Location = new System.Drawing.Point(224, 5);
            this.txtkeyword.Name = "txtkeyword";
            this.txtkeyword.Size = new System.Drawing.Size(100, 21);
            this.txtkeyword.TabIndex = 6;
            this.txtkeyword.TextChanged += new System.EventHandler(this.txtkeyword_TextChanged);
            // 
            // cmbxcolumn
            // 
            this.cmbxcolumn.FormattingEnabled = true;
            this.cmbxcolumn.Location = new System.Drawing.Point(11, 6);
            this.cmbxcolumn.Name = "cmbxcolumn";
            this.cmbxcolumn.Size = new System.Drawing.Size(121, 20);
            this.cmbxcolumn.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(152, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "关键字：";
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonX1.Location = new System.Drawing.Point(442, 6);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(120, 23);
            this.buttonX1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem1});
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonX1.TabIndex = 7;
            this.buttonX1.Text = "添加供应商信息";
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // buttonItem1
            // 
            this.buttonItem1.GlobalItem = false;
            this.buttonItem1.ImagePaddingHorizontal = 8;
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.Text = "添加分包商信息";
            this.buttonItem1.Click += new System.EventHandler(this.buttonItem1_Click);
            // 
            // FrmSelectMult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 280);
            this.Controls.Add(this.gridx);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.ImeMode = System.Windows.Forms.ImeMode.OnHalf;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSelectMult";
            this.Opacity = 0.85;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择";
            this.Load += new System.EventHandler(this.FrmSelectMult_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private SourceGrid.Grid gridx;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtkeyword;
        private System.Windows.Forms.ComboBox cmbxcolumn;
        private System.Windows.Forms.Label label1;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.DotNetBar.ButtonItem buttonItem1;
    }
}
