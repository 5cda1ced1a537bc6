/*
 * Looks up a receipt number typed into a text box and lists the packages the remote service
 * returns for it. The constructor builds the controls, then initForm stores the user and
 * warehouse, shows them in the status bar and gives the grid a three-column table. Pressing Enter
 * in the number box calls the service, which replies with a string array whose first element is a
 * status code. On success the second element is a count shown in a label and the third is a JSON
 * list turned into grid rows. The clear button resets the form and Escape closes it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using WelriBex.Model;
using Newtonsoft.Json;

namespace WelriBex
{
    public class checkStockStatus : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label totalNumber;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button clearAll;
        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.TextBox stockNumber;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.StatusBar statusBar1;

        string userNo = string.Empty;
        string wareHouse = string.Empty;
        /// <summary>
        /// Table behind the grid. initForm adds its columns once, and both handlers clear and
        /// refill its rows.
        /// </summary>
        private System.Data.DataTable dt = new System.Data.DataTable();
        private WelriBex.RalvodorWS.PDAServiceImplService myservice = new RalvodorWS.PDAServiceImplService();

        public checkStockStatus(string userno, string warehouse)
        {
            InitializeComponent();
            initForm(userno, warehouse);
        }

        /// <summary>
        /// Must run only once per form, because adding the same column names to dt again throws a
        /// DuplicateNameException. The Enter handler uses these column names as keys when it fills
        /// new rows.
        /// </summary>
        public void initForm(string userno, string warehouse)
        {
            this.wareHouse = warehouse;
            this.userNo = userno;
            //加载状态栏
            statusBar1.Text = "当前用户：" + userNo + "|库存组织：" + wareHouse;

            //创建列
            DataColumn dc1 = new DataColumn("包装条码", typeof(string));
            DataColumn dc2 = new DataColumn("产品编码", typeof(string));
            DataColumn dc3 = new DataColumn("包装数量", typeof(string));
            dt.Columns.Add(dc1);
            dt.Columns.Add(dc2);
            dt.Columns.Add(dc3);

            //设置列表数据源
            this.dataGrid1.DataSource = dt;
            //设置实现表格样式
            DataGridTableStyle dgts = new DataGridTableStyle();

            this.dataGrid1.TableStyles.Add(dgts);
            // Each of the three columns gets 100 pixels, so together they take 300 of the grid's
            // 312-pixel width.
            this.dataGrid1.TableStyles[0].GridColumnStyles[0].Width = 100;  //此行可以省略
            this.dataGrid1.TableStyles[0].GridColumnStyles[1].Width = 100;  //此行可以省略
            this.dataGrid1.TableStyles[0].GridColumnStyles[2].Width = 100;  //此行可以省略

        }

        /// <summary>
        /// Returns the form to its starting state: empty number, count 0, no rows, and focus back
        /// in the number box.
        /// </summary>
        private void clearAll_Click(object sender, EventArgs e)
        {
            this.stockNumber.Text = "";
            this.totalNumber.Text = "0";
            this.dt.Rows.Clear();    //清空列表
            this.dataGrid1.DataSource = dt;
            this.stockNumber.Focus();
        }

        private void stockNumber_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // This runs on every key, not only Enter, so any typing empties the grid and the
                // list only shows the latest lookup.
                this.dt.Rows.Clear();    //清空列表
                this.dataGrid1.DataSource = dt;
                if (e.KeyCode == Keys.Enter)
                {
                    if (stockNumber.Text.Trim() == "")
                    {
                        MessageBox.Show("入库单号不可为空！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    //发送请求
                    String ioId = stockNumber.Text.Trim();
                    string[] input = new string[] { ioId };
                    var result = myservice.checkStockStatus(input);
                    // Error and exception replies are handled the same way: show the message in
                    // element 1, then reset the number and the count. Any other status matches no
                    // branch and leaves the form as it is, apart from the cleared grid.
                    if (result[0] == "E")
                    {
                        MessageBox.Show(result[1], "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        //清除相关数据
                        this.stockNumber.Text = "";
                        this.totalNumber.Text = "0";
                        this.stockNumber.Focus();
                    }
                    else if (result[0] == "exception")
                    {
                        MessageBox.Show(result[1], "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        //清除相关数据
                        this.stockNumber.Text = "";
                        this.totalNumber.Text = "0";
                        this.stockNumber.Focus();
                    }
                    else if (result[0] == "S")
                    {
                        //包装个数
                        this.totalNumber.Text = result[1];
                        //包装箱数据
                        List<checkStock> datalist = (List<checkStock>)JsonConvert.DeserializeObject(result[2], typeof(List<checkStock>));
                        // Each deserialized package becomes one grid row, so two packages give two
                        // rows. totalNumber shows whatever count the service sent in element 1.
                        for (int i = 0; i < datalist.Count; i++)
                        {
                            checkStock data = datalist[i];
                            //刷新列表
                            System.Data.DataRow newDR = this.dt.NewRow();
                            newDR["包装条码"] = data.getBarcodeText();
                            newDR["产品编码"] = data.getSegment1();
                            newDR["包装数量"] = data.getPackQuantity();
                            this.dt.Rows.Add(newDR);
                            this.dataGrid1.DataSource = dt;
                        }
                        // Selecting the text lets the next typed or scanned number replace the
                        // current one directly.
                        this.stockNumber.SelectAll();
                    }
                }
            }
            catch
            {
                // Reached when the service call throws or element 2 cannot be deserialized into
                // the package list. The grid stays cleared.
                MessageBox.Show("数据解析异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }
        }

        private void label1_ParentChanged(object sender, EventArgs e)
        {

        }

        private void checkStockStatus_Load(object sender, EventArgs e)
        {
            // KeyPreview lets the form see key presses before the focused control, so Escape
            // closes it from any field.
            this.KeyPreview = true;
        }

        private void checkStockStatus_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)
            {
                this.Close();
            }
        }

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
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.label6 = new System.Windows.Forms.Label();
            this.totalNumber = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.clearAll = new System.Windows.Forms.Button();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.stockNumber = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.Color.Red;
            this.label6.Location = new System.Drawing.Point(212, 36);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(43, 20);
            this.label6.Text = "个";
            // 
            // totalNumber
            // 
            this.totalNumber.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.totalNumber.Location = new System.Drawing.Point(144, 34);
            this.totalNumber.Name = "totalNumber";
            this.totalNumber.Size = new System.Drawing.Size(62, 20);
            this.totalNumber.Text = "0";
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(20, 35);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(128, 20);
            this.label4.Text = "未入库包装箱总个数：";
            // 
            // clearAll
            // 
            this.clearAll.Location = new System.Drawing.Point(124, 208);
            this.clearAll.Name = "clearAll";
            this.clearAll.Size = new System.Drawing.Size(75, 35);
            this.clearAll.TabIndex = 38;
            this.clearAll.Text = "清空";
            this.clearAll.Click += new System.EventHandler(this.clearAll_Click);
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.dataGrid1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.dataGrid1.Location = new System.Drawing.Point(3, 57);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(312, 147);
            this.dataGrid1.TabIndex = 36;
            // 
            // stockNumber
            // 
            this.stockNumber.Location = new System.Drawing.Point(114, 7);
            this.stockNumber.Name = "stockNumber";
            this.stockNumber.Size = new System.Drawing.Size(105, 23);
            this.stockNumber.TabIndex = 34;
            this.stockNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.stockNumber_KeyDown);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(21, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 20);
            this.label1.Text = "入库单：";
            this.label1.ParentChanged += new System.EventHandler(this.label1_ParentChanged);
            // 
            // statusBar1
            // 
            this.statusBar1.Location = new System.Drawing.Point(0, 246);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Size = new System.Drawing.Size(318, 24);
            this.statusBar1.Text = "statusBar1";
            // 
            // checkStockStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(318, 270);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.totalNumber);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.clearAll);
            this.Controls.Add(this.dataGrid1);
            this.Controls.Add(this.stockNumber);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.statusBar1);
            this.Name = "checkStockStatus";
            this.Text = "入库单检查";
            this.Load += new System.EventHandler(this.checkStockStatus_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.checkStockStatus_KeyPress);
            this.ResumeLayout(false);
        }

    }
}
