using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
namespace WelriBex
{
    public partial class backInStorage : Form
    {
        private IContainer components;
        private StatusBar statusBar;
        private Label label1;
        private TextBox wareLoca;
        private TextBox snNo;
        private Label label3;
        private Label label4;
        private Label totalNum;
        private Label label6;
        private DataGrid dataGrid1;
        private Button upload;
        private Button delete;
        private Button clearAll;
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.label1 = new System.Windows.Forms.Label();
            this.wareLoca = new System.Windows.Forms.TextBox();
            this.snNo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.totalNum = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.upload = new System.Windows.Forms.Button();
            this.delete = new System.Windows.Forms.Button();
            this.clearAll = new System.Windows.Forms.Button();

            this.SuspendLayout();
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 246);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(318, 24);
            this.statusBar.Text = "statusBar1";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(18, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 20);
            this.label1.Text = "货位：";
            // 
            // wareLoca
            // 
            this.wareLoca.Location = new System.Drawing.Point(102, 11);
            this.wareLoca.Name = "wareLoca";
            this.wareLoca.Size = new System.Drawing.Size(108, 23);
            this.wareLoca.TabIndex = 2;
            this.wareLoca.KeyDown += new System.Windows.Forms.KeyEventHandler(this.wareLoca_KeyDown);
            // 
            // snNo
            // 
            this.snNo.Location = new System.Drawing.Point(102, 53);
            this.snNo.Name = "snNo";
            this.snNo.Size = new System.Drawing.Size(108, 23);
            this.snNo.TabIndex = 7;
            this.snNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.snNo_KeyDown);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(18, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(81, 20);
            this.label3.Text = "产品条码：";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(18, 85);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(104, 20);
            this.label4.Text = "当前成品总个数：";
            // 
            // totalNum
            // 
            this.totalNum.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.totalNum.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.totalNum.Location = new System.Drawing.Point(116, 82);
            this.totalNum.Name = "totalNum";
            this.totalNum.Size = new System.Drawing.Size(58, 20);
            this.totalNum.Text = "0";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label6.ForeColor = System.Drawing.Color.Red;
            this.label6.Location = new System.Drawing.Point(180, 85);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(30, 20);
            this.label6.Text = "个";
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.dataGrid1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.dataGrid1.Location = new System.Drawing.Point(14, 108);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(290, 91);
            this.dataGrid1.TabIndex = 13;
            this.dataGrid1.CurrentCellChanged += new System.EventHandler(this.dataGrid1_CurrentCellChanged);
            this.dataGrid1.GotFocus += new System.EventHandler(this.dataGrid1_GotFocus);
            // 
            // upload
            // 
            this.upload.Location = new System.Drawing.Point(116, 205);
            this.upload.Name = "upload";
            this.upload.Size = new System.Drawing.Size(81, 35);
            this.upload.TabIndex = 14;
            this.upload.Text = "提交";
            this.upload.Click += new System.EventHandler(this.upload_Click);
            // 
            // delete
            // 
            this.delete.Location = new System.Drawing.Point(14, 205);
            this.delete.Name = "delete";
            this.delete.Size = new System.Drawing.Size(81, 35);
            this.delete.TabIndex = 15;
            this.delete.Text = "删除";
            this.delete.Click += new System.EventHandler(this.delete_Click);
            // 
            // clearAll
            // 
            this.clearAll.Location = new System.Drawing.Point(223, 205);
            this.clearAll.Name = "clearAll";
            this.clearAll.Size = new System.Drawing.Size(81, 35);
            this.clearAll.TabIndex = 25;
            this.clearAll.Text = "清空";
            this.clearAll.Click += new System.EventHandler(this.clearAll_Click);
            // 
            // backInStorage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(318, 270);
            this.Controls.Add(this.clearAll);
            this.Controls.Add(this.delete);
            this.Controls.Add(this.upload);
            this.Controls.Add(this.dataGrid1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.totalNum);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.snNo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.wareLoca);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.statusBar);
            this.Name = "backInStorage";
            this.Text = "销售退货";
            this.Load += new System.EventHandler(this.backInStorage_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.backInStorage_KeyPress);
            this.ResumeLayout(false);

        }
    }
}
