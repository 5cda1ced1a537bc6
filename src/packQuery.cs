/*
 * Looks up a package barcode on a remote service and shows the result in read-only boxes. The user
 * enters a barcode in snNo and presses Enter. The handler sends the barcode and the warehouse
 * given to the constructor to getPackInfoByBarCode. The first element of the reply array selects
 * the outcome: "S" fills six detail fields, and any other value shows element 1 as a message and
 * clears the screen. Escape closes the form, because the Load handler turns on key preview.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WelriBex
{
    /// <summary>
    /// packQuery 的摘要说明。
    /// </summary>
    public class PackQuery : System.Windows.Forms.Form
    {
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox locationNo_result;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox quantity_result;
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
        private System.Windows.Forms.TextBox snNo;
        private System.Windows.Forms.Label label3;

        /// <summary>
        /// One service proxy is created with the form and reused for every lookup.
        /// </summary>
        private RalvodorWS.PDAServiceImplService myservice = new RalvodorWS.PDAServiceImplService();
        private string userNo = string.Empty;
        /// <summary>
        /// Set only by the constructor and sent as the second element of every request.
        /// </summary>
        private string wareHouse = string.Empty;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// userno is only shown in the status bar, while warehouse is both shown and sent with each
        /// query.
        /// </summary>
        public PackQuery(string userno, string warehouse)
        {
            InitializeComponent();
            userNo = userno;
            wareHouse = warehouse;
            this.statusBar.Text = "当前用户：" + userNo + "|库存组织：" + wareHouse;
            this.snNo.Focus();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.locationNo_result = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.quantity_result = new System.Windows.Forms.TextBox();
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
            this.snNo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 246);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(318, 24);
            this.statusBar.Text = "statusBar1";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.AliceBlue;
            this.panel1.Controls.Add(this.locationNo_result);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.quantity_result);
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
            this.panel1.Location = new System.Drawing.Point(13, 33);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(292, 207);
            // 
            // locationNo_result
            // 
            this.locationNo_result.Location = new System.Drawing.Point(84, 177);
            this.locationNo_result.Name = "locationNo_result";
            this.locationNo_result.ReadOnly = true;
            this.locationNo_result.Size = new System.Drawing.Size(192, 23);
            this.locationNo_result.TabIndex = 30;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(3, 180);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(84, 20);
            this.label8.Text = "货       位：";
            // 
            // quantity_result
            // 
            this.quantity_result.Location = new System.Drawing.Point(84, 148);
            this.quantity_result.Name = "quantity_result";
            this.quantity_result.ReadOnly = true;
            this.quantity_result.Size = new System.Drawing.Size(192, 23);
            this.quantity_result.TabIndex = 27;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(3, 151);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(84, 20);
            this.label7.Text = "数       量：";
            // 
            // mo_result
            // 
            this.mo_result.Location = new System.Drawing.Point(84, 119);
            this.mo_result.Name = "mo_result";
            this.mo_result.ReadOnly = true;
            this.mo_result.Size = new System.Drawing.Size(192, 23);
            this.mo_result.TabIndex = 24;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(3, 122);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(84, 20);
            this.label6.Text = "工       单：";
            // 
            // style_result
            // 
            this.style_result.Location = new System.Drawing.Point(84, 90);
            this.style_result.Name = "style_result";
            this.style_result.ReadOnly = true;
            this.style_result.Size = new System.Drawing.Size(192, 23);
            this.style_result.TabIndex = 21;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 93);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(84, 20);
            this.label5.Text = "产品型号：";
            // 
            // lotDesr_result
            // 
            this.lotDesr_result.Location = new System.Drawing.Point(84, 61);
            this.lotDesr_result.Name = "lotDesr_result";
            this.lotDesr_result.ReadOnly = true;
            this.lotDesr_result.Size = new System.Drawing.Size(192, 23);
            this.lotDesr_result.TabIndex = 18;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(84, 20);
            this.label4.Text = "料号描述：";
            // 
            // snID_result
            // 
            this.snID_result.Location = new System.Drawing.Point(84, 32);
            this.snID_result.Name = "snID_result";
            this.snID_result.ReadOnly = true;
            this.snID_result.Size = new System.Drawing.Size(192, 23);
            this.snID_result.TabIndex = 15;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 35);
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
            this.label1.Text = "包装条码：";
            // 
            // snNo
            // 
            this.snNo.Location = new System.Drawing.Point(97, 4);
            this.snNo.Name = "snNo";
            this.snNo.Size = new System.Drawing.Size(208, 23);
            this.snNo.TabIndex = 13;
            this.snNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.snNo_KeyDown);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(13, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(87, 20);
            this.label3.Text = "包装条码：";
            // 
            // packQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(318, 270);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.snNo);
            this.Controls.Add(this.label3);
            this.Name = "PackQuery";
            this.Text = "包装箱查询";
            this.Load += new System.EventHandler(this.packQuery_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.packQuery_KeyPress);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void snNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // Blank or whitespace-only input and keys other than Enter do nothing. The trim
                // applies only to this test; the untrimmed text is what gets sent.
                if (this.snNo.Text.Trim() != "" && e.KeyCode == Keys.Enter)
                {
                    // The request layout is barcode first, then warehouse.
                    string[] packBarCodeArr = new string[2] 
                { 
                    this.snNo.Text, 
                    this.wareHouse 
                };

                    // Any exception thrown by this call falls to the outer catch and is reported
                    // as a network error.
                    string[] packInfoArr = myservice.getPackInfoByBarCode(packBarCodeArr);

                    // Errors while reading the reply, such as a null array or one too short for
                    // the indexes used, are reported as a data format error, and the fields are
                    // left unchanged.
                    try
                    {
                        //逻辑返回错误
                        if (packInfoArr[0] == "E")
                        {
                            // On "E" the message is element 1, and the input and all seven result
                            // boxes are cleared so no earlier package's details remain on screen.
                            MessageBox.Show(packInfoArr[1], "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                            this.snNo.Text = "";
                            this.snNo.Focus();
                            this.snNo_result.Text = "";
                            this.snID_result.Text = "";
                            this.lotDesr_result.Text = "";
                            this.style_result.Text = "";
                            this.mo_result.Text = "";
                            this.quantity_result.Text = "";
                            this.locationNo_result.Text = "";
                            return;
                        }

                        //成功获取数据
                        if (packInfoArr[0] == "S")
                        {
                            // The input is copied before it is cleared below. For a reply {"S", a,
                            // b, c, d, e, f}, a goes to the product code and f to the location, in
                            // the order of the six boxes.
                            this.snNo_result.Text = this.snNo.Text;
                            this.snID_result.Text = packInfoArr[1];
                            this.lotDesr_result.Text = packInfoArr[2];
                            this.style_result.Text = packInfoArr[3];
                            this.mo_result.Text = packInfoArr[4];
                            this.quantity_result.Text = packInfoArr[5];
                            this.locationNo_result.Text = packInfoArr[6];

                            // Clearing and refocusing the input makes it ready for the next scan
                            // while the results stay visible.
                            this.snNo.Text = "";
                            this.snNo.Focus();
                        }
                        else
                        {

                            // Any status other than "E" or "S" is treated like "E": element 1 is
                            // shown and everything is cleared.
                            MessageBox.Show(packInfoArr[1], "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                            this.snNo.Text = "";
                            this.snNo.Focus();
                            this.snNo_result.Text = "";
                            this.snID_result.Text = "";
                            this.lotDesr_result.Text = "";
                            this.style_result.Text = "";
                            this.mo_result.Text = "";
                            this.quantity_result.Text = "";
                            this.locationNo_result.Text = "";
                            return;

                        }
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("服务器返回数据格式异常！", "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                    }
                }
            }
            catch (Exception)
            {
                // Also catches failures outside the inner try, such as an exception from the
                // service call.
                MessageBox.Show("设备网络连接异常！", "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
        }

        private void packQuery_Load(object sender, EventArgs e)
        {
            // Key preview lets the form's KeyPress handler see Escape even while the barcode box
            // has focus.
            this.KeyPreview = true;
         }

        private void packQuery_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Escape closes the form from any control.
            if (e.KeyChar == (char)Keys.Escape)
            {
                this.Close();
            }
        }

    }
}
