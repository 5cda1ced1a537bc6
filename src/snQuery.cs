/*
 * Product lookup form for barcodes, tied to the user and warehouse passed to its constructor,
 * which it shows in the status bar. Pressing Enter in the barcode box sends the barcode and the
 * warehouse to the web service. The reply is a string array whose first element is a status code.
 * "S" fills the eight read-only result boxes. Any other code shows the reply's message and clears
 * them. Esc closes the form, because KeyPreview is turned on when the form loads.
 */
using System;
using System.Web.Services;
using System.Windows.Forms;
using System.Security.Cryptography;
using WelriBex.RalvodorWS;

namespace WelriBex
{
    public partial class snQuery : Form
    {
        /// <summary>
        /// One service proxy per form. Each lookup is a blocking call made on the UI thread.
        /// </summary>
        PDAServiceImplService myservice = new PDAServiceImplService();
        private string userNo = string.Empty;
        private string wareHouse = string.Empty;
        public snQuery(string userno, string warehouse)
        {
            InitializeComponent();
            this.userNo = userno;
            this.wareHouse = warehouse;
            this.statusBar.Text = "当前用户：" + userNo +"|库存组织："+wareHouse;
            this.snNo.Focus();
        }
        private void snNo_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only Enter with non-blank text starts a lookup. The text is sent untrimmed.
                if (this.snNo.Text.Trim() != "" && e.KeyCode == Keys.Enter)
                {
                    // Request layout: element 0 is the barcode, element 1 is the warehouse.
                    string[] Para = new string[2];
                    Para[0]=this.snNo.Text;
                    Para[1]=wareHouse;
                    string[] rtnStr = myservice.getProductInfoByBarCode(Para);
                    try
                    {
                        // On "E", element 1 carries the message to show.
                        if (rtnStr[0] == "E")
                        {
                            MessageBox.Show(rtnStr[1].ToString(), "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                            this.snNo.Text = "";
                            this.snNo.Focus();
                            this.snNo_result.Text = "";
                            this.snID_result.Text = "";
                            this.lotDesr_result.Text = "";
                            this.style_result.Text = "";
                            this.mo_result.Text = "";
                            this.line_result.Text = "";
                            this.packNo_result.Text = "";
                            this.product_status_result.Text = "";

                        }
                        else if (rtnStr[0] == "S")
                        {
                            // On "S", elements 1 to 7 fill the result boxes in order, and the
                            // scanned text is echoed into the first box. A reply with fewer than
                            // eight elements, or a null reply, throws inside this inner try. The
                            // inner catch then reports a data-format error.
                            this.snNo_result.Text = this.snNo.Text;
                            this.snID_result.Text = rtnStr[1];
                            this.lotDesr_result.Text = rtnStr[2];
                            this.style_result.Text = rtnStr[3];
                            this.mo_result.Text = rtnStr[4];
                            this.line_result.Text =rtnStr[5];
                            this.packNo_result.Text = rtnStr[6];
                            this.product_status_result.Text = rtnStr[7];
                            // Clearing and refocusing the input box lets the next barcode be
                            // scanned straight away, while the previous result stays on screen.
                            this.snNo.Text = "";
                            this.snNo.Focus();
                        }
                        else
                        {
                            // Unknown codes are handled like "E". A one-element reply throws at
                            // rtnStr[1], which shows the format error and leaves the old results
                            // in place.
                            MessageBox.Show(rtnStr[1].ToString(), "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                            this.snNo.Text = "";
                            this.snNo.Focus();
                            this.snNo_result.Text = "";
                            this.snID_result.Text = "";
                            this.lotDesr_result.Text = "";
                            this.style_result.Text = "";
                            this.mo_result.Text = "";
                            this.line_result.Text = "";
                            this.packNo_result.Text = "";
                            this.product_status_result.Text = "";
                        }
                    }
                    catch (Exception)
                    {
                        // Reached when the service answered but the reply could not be read as
                        // expected.
                        MessageBox.Show("服务器返回数据格式异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        return;
                    }
                }
            }
            catch (Exception)
            {
                // Reached when the service call itself throws, and it is reported as a network
                // failure.
                MessageBox.Show("设备网络连接异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                return;
            }
        }

    /// <summary>
        /// 窗口加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void snQuery_Load(object sender, EventArgs e)
        {
            // Keys reach the form before the focused control, so Esc works even while the barcode
            // box has focus.
            this.KeyPreview = true;
        }
        /// <summary>
        ///  按Esc键关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void snQuery_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ((char)Keys.Escape))
            {
                this.Close();
            }
        }
    }
}
