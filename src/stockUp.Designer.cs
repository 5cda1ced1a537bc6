namespace WelriBex
{
    partial class stockUp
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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.label6 = new System.Windows.Forms.Label();
            this.totalNumber = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.clearAll = new System.Windows.Forms.Button();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.stockNumber = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.barcodeText = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label6.ForeColor = System.Drawing.Color.Red;
            this.label6.Location = new System.Drawing.Point(212, 75);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(43, 20);
            this.label6.Text = "个";
            // 
            // totalNumber
            // 
            this.totalNumber.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.totalNumber.Location = new System.Drawing.Point(120, 73);
            this.totalNumber.Name = "totalNumber";
            this.totalNumber.Size = new System.Drawing.Size(78, 20);
            this.totalNumber.Text = "0";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(20, 74);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(128, 20);
            this.label4.Text = "当前包装箱总数：";
            // 
            // clearAll
            // 
            this.clearAll.Location = new System.Drawing.Point(120, 205);
            this.clearAll.Name = "clearAll";
            this.clearAll.Size = new System.Drawing.Size(75, 35);
            this.clearAll.TabIndex = 46;
            this.clearAll.Text = "清空";
            this.clearAll.Click += new System.EventHandler(this.clearAll_Click);
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.dataGrid1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.dataGrid1.Location = new System.Drawing.Point(3, 97);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(312, 104);
            this.dataGrid1.TabIndex = 45;
            // 
            // stockNumber
            // 
            this.stockNumber.Location = new System.Drawing.Point(114, 4);
            this.stockNumber.Name = "stockNumber";
            this.stockNumber.Size = new System.Drawing.Size(105, 23);
            this.stockNumber.TabIndex = 44;
            this.stockNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.stockNumber_KeyDown);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(21, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 20);
            this.label1.Text = "入库单：";
            // 
            // statusBar1
            // 
            this.statusBar1.Location = new System.Drawing.Point(0, 246);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Size = new System.Drawing.Size(318, 24);
            this.statusBar1.Text = "statusBar1";
            // 
            // barcodeText
            // 
            this.barcodeText.Location = new System.Drawing.Point(115, 34);
            this.barcodeText.Name = "barcodeText";
            this.barcodeText.Size = new System.Drawing.Size(105, 23);
            this.barcodeText.TabIndex = 50;
            this.barcodeText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.barcodeText_KeyDown);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(22, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(131, 20);
            this.label2.Text = "包装条码：";
            // 
            // stockUp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(318, 270);
            this.Controls.Add(this.barcodeText);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.totalNumber);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.clearAll);
            this.Controls.Add(this.dataGrid1);
            this.Controls.Add(this.stockNumber);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.statusBar1);
            this.Name = "stockUp";
            this.Text = "入库备货";
            this.Load += new System.EventHandler(this.stockUp_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.stockUp_KeyPress);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label totalNumber;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button clearAll;
        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.TextBox stockNumber;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.StatusBar statusBar1;
        private System.Windows.Forms.TextBox barcodeText;
        private System.Windows.Forms.Label label2;
    }
}
