namespace Cost.BLL.frm
{
    partial class FrmItemFace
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
            this.pnltop = new System.Windows.Forms.Panel();
            this.btnimport = new System.Windows.Forms.Button();
            this.btntemplate = new System.Windows.Forms.Button();
            this.cmbxcolumn = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtkeyword = new System.Windows.Forms.TextBox();
            this.btndel = new System.Windows.Forms.Button();
            this.btnnew = new System.Windows.Forms.Button();
            this.gridx = new SourceGrid.Grid();
            this.webface = new System.Windows.Forms.WebBrowser();
            this.pnlbtn = new System.Windows.Forms.Panel();
            this.btnback = new System.Windows.Forms.Button();
            this.btnsave = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.pnltop.SuspendLayout();
            this.pnlbtn.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnltop
            // 
            this.pnltop.Controls.Add(this.txtkeyword);
            this.pnltop.Controls.Add(this.label1);
            this.pnltop.Controls.Add(this.cmbxcolumn);
            this.pnltop.Controls.Add(this.btntemplate);
            this.pnltop.Controls.Add(this.btnimport);
            this.pnltop.Controls.Add(this.btndel);
            this.pnltop.Controls.Add(this.btnnew);
            this.pnltop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnltop.Location = new System.Drawing.Point(0, 0);
            this.pnltop.Name = "pnltop";
            this.pnltop.Size = new System.Drawing.Size(600, 34);
            this.pnltop.TabIndex = 0;
            // 
            // btnnew
            // 
            this.btnnew.Location = new System.Drawing.Point(6, 5);
            this.btnnew.Name = "btnnew";
            this.btnnew.Size = new System.Drawing.Size(75, 23);
            this.btnnew.TabIndex = 0;
            this.btnnew.Text = "新增";
            this.btnnew.UseVisualStyleBackColor = true;
            this.btnnew.Click += new System.EventHandler(this.btnnew_Click);
            // 
            // btndel
            // 
            this.btndel.Location = new System.Drawing.Point(87, 5);
            this.btndel.Name = "btndel";
            this.btndel.Size = new System.Drawing.Size(75, 23);
            this.btndel.TabIndex = 1;
            this.btndel.Text = "删除";
            this.btndel.UseVisualStyleBackColor = true;
            this.btndel.Click += new System.EventHandler(this.btndel_Click);
            // 
            // btnimport
            // 
            this.btnimport.Location = new System.Drawing.Point(168, 5);
            this.btnimport.Name = "btnimport";
            this.btnimport.Size = new System.Drawing.Size(75, 23);
            this.btnimport.TabIndex = 2;
            this.btnimport.Text = "导入";
            this.btnimport.UseVisualStyleBackColor = true;
            this.btnimport.Click += new System.EventHandler(this.btnimport_Click);
            // 
            // btntemplate
            // 
            this.btntemplate.Location = new System.Drawing.Point(249, 5);
            this.btntemplate.Name = "btntemplate";
            this.btntemplate.Size = new System.Drawing.Size(75, 23);
            this.btntemplate.TabIndex = 3;
            this.btntemplate.Text = "模板";
            this.btntemplate.UseVisualStyleBackColor = true;
            this.btntemplate.Click += new System.EventHandler(this.btntemplate_Click);
            // 
            // cmbxcolumn
            // 
            this.cmbxcolumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxcolumn.FormattingEnabled = true;
            this.cmbxcolumn.Location = new System.Drawing.Point(336, 6);
            this.cmbxcolumn.Name = "cmbxcolumn";
            this.cmbxcolumn.Size = new System.Drawing.Size(100, 20);
            this.cmbxcolumn.TabIndex = 4;
            this.cmbxcolumn.SelectionChangeCommitted += new System.EventHandler(this.cmbxcolumn_SelectionChangeCommitted);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(442, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "关键字：";
            // 
            // txtkeyword
            // 
            this.txtkeyword.Location = new System.Drawing.Point(498, 6);
            this.txtkeyword.Name = "txtkeyword";
            this.txtkeyword.Size = new System.Drawing.Size(95, 21);
            this.txtkeyword.TabIndex = 6;
            this.txtkeyword.TextChanged += new System.EventHandler(this.txtkeyword_TextChanged);
            // 
            // gridx
            // 
            this.gridx.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gridx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridx.Location = new System.Drawing.Point(0, 34);
            this.gridx.Name = "gridx";
            this.gridx.SelectionMode = SourceGrid.GridSelectionMode.Row;
            this.gridx.Size = new System.Drawing.Size(600, 366);
            this.gridx.TabIndex = 1;
            this.gridx.TabStop = true;
            this.gridx.ToolTipText = "";
            // 
            // webface (由UtilityContent.ShowBrowser放入内容区)
            // 
            this.webface.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webface.Name = "webface";
            this.webface.TabIndex = 0;
            this.webface.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webface_DocumentCompleted);
            // 
            // pnlbtn (由UtilityContent.ShowBrowser放入内容区)
            // 
            this.pnlbtn.Controls.Add(this.btnback);
            this.pnlbtn.Controls.Add(this.btnsave);
            this.pnlbtn.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlbtn.Name = "pnlbtn";
            this.pnlbtn.Size = new System.Drawing.Size(90, 400);
            this.pnlbtn.TabIndex = 1;
            // 
            // btnsave
            // 
            this.btnsave.Location = new System.Drawing.Point(8, 10);
            this.btnsave.Name = "btnsave";
            this.btnsave.Size = new System.Drawing.Size(75, 23);
            this.btnsave.TabIndex = 0;
            this.btnsave.Text = "保存";
            this.btnsave.UseVisualStyleBackColor = true;
            this.btnsave.Click += new System.EventHandler(this.btnsave_Click);
            // 
            // btnback
            // 
            this.btnback.Location = new System.Drawing.Point(8, 42);
            this.btnback.Name = "btnback";
            this.btnback.Size = new System.Drawing.Size(75, 23);
            this.btnback.TabIndex = 1;
            this.btnback.Text = "返回";
            this.btnback.UseVisualStyleBackColor = true;
            this.btnback.Click += new System.EventHandler(this.btnback_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Excel文件(*.xls)|*.xls";
            this.openFileDialog1.Title = "导入";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "Excel文件(*.xls)|*.xls";
            this.saveFileDialog1.Title = "模板";
            // 
            // FrmItemFace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.gridx);
            this.Controls.Add(this.pnltop);
            this.Name = "FrmItemFace";
            this.Load += new System.EventHandler(this.FrmItemFace_Load);
            this.pnltop.ResumeLayout(false);
            this.pnltop.PerformLayout();
            this.pnlbtn.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnltop;
        private System.Windows.Forms.Button btnnew;
        private System.Windows.Forms.Button btndel;
        private System.Windows.Forms.Button btnimport;
        private System.Windows.Forms.Button btntemplate;
        private System.Windows.Forms.ComboBox cmbxcolumn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtkeyword;
        private SourceGrid.Grid gridx;
        private System.Windows.Forms.WebBrowser webface;
        private System.Windows.Forms.Panel pnlbtn;
        private System.Windows.Forms.Button btnsave;
        private System.Windows.Forms.Button btnback;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    }
}
