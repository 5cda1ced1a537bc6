namespace WelriBex
{
    partial class snQuery
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.snNo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.packNo_result = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.line_result = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.mo_result = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.style_result = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lotDesr_result = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.snID_result = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.snNo_result = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.product_status_result = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // snNo
            // 
            this.snNo.Location = new System.Drawing.Point(97, 1);
            this.snNo.Name = "snNo";
            this.snNo.Size = new System.Drawing.Size(208, 23);
            this.snNo.TabIndex = 9;
            this.snNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.snNo_KeyDown);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(13, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(87, 20);
            this.label3.Text = "产品条码：";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.AliceBlue;
            this.panel1.Controls.Add(this.product_status_result);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.packNo_result);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.line_result);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.mo_result);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.style_result);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.lotDesr_result);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.snID_result);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.snNo_result);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(13, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(292, 218);
            // 
            // packNo_result
            // 
            this.packNo_result.Location = new System.Drawing.Point(84, 165);
            this.packNo_result.Name = "packNo_result";
            this.packNo_result.ReadOnly = true;
            this.packNo_result.Size = new System.Drawing.Size(192, 23);
            this.packNo_result.TabIndex = 30;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(3, 168);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(84, 20);
            this.label8.Text = "包装条码：";
            // 
            // line_result
            // 
            this.line_result.Location = new System.Drawing.Point(84, 137);
            this.line_result.Name = "line_result";
            this.line_result.ReadOnly = true;
            this.line_result.Size = new System.Drawing.Size(192, 23);
            this.line_result.TabIndex = 27;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(3, 140);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(84, 20);
            this.label7.Text = "生产线别：";
            // 
            // mo_result
            // 
            this.mo_result.Location = new System.Drawing.Point(84, 110);
            this.mo_result.Name = "mo_result";
            this.mo_result.ReadOnly = true;
            this.mo_result.Size = new System.Drawing.Size(192, 23);
            this.mo_result.TabIndex = 24;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(3, 113);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(84, 20);
            this.label6.Text = "工       单：";
            // 
            // style_result
            // 
            this.style_result.Location = new System.Drawing.Point(84, 83);
            this.style_result.Name = "style_result";
            this.style_result.ReadOnly = true;
            this.style_result.Size = new System.Drawing.Size(192, 23);
            this.style_result.TabIndex = 21;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 86);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(84, 20);
            this.label5.Text = "产品型号：";
            // 
            // lotDesr_result
            // 
            this.lotDesr_result.Location = new System.Drawing.Point(84, 56);
            this.lotDesr_result.Name = "lotDesr_result";
            this.lotDesr_result.ReadOnly = true;
            this.lotDesr_result.Size = new System.Drawing.Size(192, 23);
            this.lotDesr_result.TabIndex = 18;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 59);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(84, 20);
            this.label4.Text = "料号描述：";
            // 
            // snID_result
            // 
            this.snID_result.Location = new System.Drawing.Point(84, 29);
            this.snID_result.Name = "snID_result";
            this.snID_result.ReadOnly = true;
            this.snID_result.Size = new System.Drawing.Size(192, 23);
            this.snID_result.TabIndex = 15;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 20);
            this.label2.Text = "产品编码：";
            // 
            // snNo_result
            // 
            this.snNo_result.Location = new System.Drawing.Point(84, 3);
            this.snNo_result.Name = "snNo_result";
            this.snNo_result.ReadOnly = true;
            this.snNo_result.Size = new System.Drawing.Size(192, 23);
            this.snNo_result.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 20);
            this.label1.Text = "产品条码：";
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 246);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(318, 24);
            this.statusBar.Text = "statusBar1";
            // 
            // product_status_result
            // 
            this.product_status_result.Location = new System.Drawing.Point(83, 193);
            this.product_status_result.Name = "product_status_result";
            this.product_status_result.ReadOnly = true;
            this.product_status_result.Size = new System.Drawing.Size(192, 23);
            this.product_status_result.TabIndex = 39;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(2, 196);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(84, 20);
            this.label9.Text = "产品状态：";
            // 
            // snQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(318, 270);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.snNo);
            this.Controls.Add(this.label3);
            this.Name = "snQuery";
            this.Text = "产品查询";
            this.Load += new System.EventHandler(this.snQuery_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.snQuery_KeyPress);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TextBox snNo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.TextBox packNo_result;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox line_result;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox mo_result;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox style_result;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox lotDesr_result;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox snID_result;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox snNo_result;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox product_status_result;
        private System.Windows.Forms.Label label9;
    }
}
