/*
 * Lets a user scan a storage location and then product barcodes, checks each scan with a remote
 * service, and collects the accepted items in a local table shown in the grid before committing
 * them in one call. Pressing Enter in the location field calls saleReturnsScanLocations and, on
 * "S", moves focus to the barcode field. Pressing Enter in the barcode field calls
 * saleReturnsScanBarCode and hands an "S" reply to adddata. The table dt, the counter label and
 * the selected-row index are shared state kept in step by adddata, delete_Click and
 * clearAll_Click. initForm must run before any scan, since it builds the table's columns.
 */
using System;
using System.Data;
using System.Windows.Forms;
using WelriBex.RalvodorWS;
namespace WelriBex
{
    public partial class backInStorage : Form
    {
        #region 定义变量
        /// <summary>
        /// One service proxy is reused for the location scan, the barcode scan and the final
        /// commit.
        /// </summary>
        PDAServiceImplService myservice = new PDAServiceImplService();

        SerializeDataTable serializerdb = new SerializeDataTable();
        string userNo = string.Empty;
        /// <summary>
        /// Row number of the grid's current cell; -1 means no row has been picked since the last
        /// delete, which delete_Click treats specially.
        /// </summary>
        int index = -1;
        /// <summary>
        /// Backing table for the grid; its column order is relied on elsewhere, as checkPackNo
        /// reads the barcode from column 1.
        /// </summary>
        DataTable dt = new DataTable();
        private string wareHouse = string.Empty;
        #endregion

        #region 定义控件事件

        public backInStorage(string userno, string warehouse)
        {
            InitializeComponent();
            // Runs after InitializeComponent because it writes to statusBar and dataGrid1, which
            // exist only after that call.
            initForm(userno, warehouse);
        }


        /// <summary>
        /// 初始化窗体
        /// </summary>
        /// <param name="userno"></param>
        public void initForm(string userno, string warehouse)
        {
            // The user and organisation values are kept for every later service call and for the
            // commit.
            wareHouse = warehouse;
            userNo = userno;
            statusBar.Text = "当前用户：" + userNo + "|库存组织：" + wareHouse;
            DataColumn dc1 = new DataColumn("货位", typeof(string));//创建dataGrid1的DataTable,用于修改数据
            DataColumn dc2 = new DataColumn("序列号", typeof(string));
            DataColumn dc3 = new DataColumn("数量", typeof(string));
            DataColumn dc4 = new DataColumn("产品编码", typeof(string));
            DataColumn dc5 = new DataColumn("描述", typeof(string));
            dt.Columns.Add(dc1);
            dt.Columns.Add(dc2);
            dt.Columns.Add(dc3);
            dt.Columns.Add(dc4);
            dt.Columns.Add(dc5);
            dataGrid1.DataSource = dt;
            // The five widths are set by position, in the same order as the columns added above.
            DataGridTableStyle dgs = new DataGridTableStyle();
            this.dataGrid1.TableStyles.Add(dgs);
            this.dataGrid1.TableStyles[0].GridColumnStyles[0].Width = 50;
            this.dataGrid1.TableStyles[0].GridColumnStyles[1].Width = 100;
            this.dataGrid1.TableStyles[0].GridColumnStyles[2].Width = 30;
            this.dataGrid1.TableStyles[0].GridColumnStyles[3].Width = 100;
            this.dataGrid1.TableStyles[0].GridColumnStyles[4].Width = 100;
        }
        #endregion

        #region 定义公用方法

        /// <summary>
        /// 提交数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void upload_Click(object sender, EventArgs e)
        {
            // The outer catch covers serialization and the service call; the inner catch covers
            // reading the reply, so a reply array shorter than the code expects shows the
            // server-data message rather than the network one.
            try
            {
                // Keeps an empty table from reaching the service.
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("无资料可上传！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    return;
                }
                // These four names and the trailing 4 go to SDataTable together with the table,
                // user and organisation; the string it returns is the whole payload of the commit.
                string[] datahead = new string[4] { "wareLoca", "snNo", "num", "lotNo" };
                //序列化数据集
                string data = serializerdb.SDataTable("backInStorage", dt, datahead, userNo, wareHouse, 4);

                string[] result = myservice.saleReturnsCommit(data);

                try
                {
                    // Both "W" and "S" clear the form after the message, so the scanned rows are
                    // dropped either way; any other code shows result[1] and keeps the rows so the
                    // user can try again.
                    if (result[0] == "W")
                    {
                        MessageBox.Show(result[1].ToString(), "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        clearAll_Click(sender, e);
                    }
                    else if (result[0] == "S")
                    {
                        MessageBox.Show("数据提交成功！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        clearAll_Click(sender, e);
                    }
                    else
                    {
                        MessageBox.Show(result[1].ToString(), "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    }
                }
                catch (Exception err)
                {
                    MessageBox.Show("服务端返回数据异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);

                }
            }
            catch (Exception err)
            {
                MessageBox.Show("设备网络连接异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 删除datagrid的行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void delete_Click(object sender, EventArgs e)
        {
            // With no selection, a table of exactly one row is still deleted by removing row 0;
            // with two or more rows the user must pick one first, and an empty table also gets the
            // message.
            if (index == -1)
            {
                if (dt.Rows.Count == 1)
                {
                    totalNum.Text = (int.Parse(totalNum.Text) - 1).ToString();
                    dt.Rows.RemoveAt(0);
                    dataGrid1.DataSource = dt;
                    index = -1;
                }
                else
                {
                    MessageBox.Show("请先选择要删除的行！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                }
            }
            else
            {
                // Index is reset to -1 after each removal, so every further delete needs a new
                // selection; an index at or beyond the row count does nothing.
                if (index < dt.Rows.Count)
                {
                    // The counter is decremented with each removal so it keeps matching the row
                    // count.
                    totalNum.Text = (int.Parse(totalNum.Text) - 1).ToString();
                    dt.Rows.RemoveAt(index);
                    dataGrid1.DataSource = dt;

                    index = -1;
                }

            }

        }

        private void dataGrid1_CurrentCellChanged(object sender, EventArgs e)
        {
            // Remembers the current row for delete_Click and highlights the whole row when the
            // table has data.
            index = ((DataGrid)sender).CurrentCell.RowNumber;
            if (((DataTable)dataGrid1.DataSource).Rows.Count > 0)
            {
                ((DataGrid)sender).Select(index);
            }
        }

        private void dataGrid1_GotFocus(object sender, EventArgs e)
        {
            // Same as a cell change, so focusing the grid while the cursor is on a row also counts
            // as selecting it.
            index = ((DataGrid)sender).CurrentCell.RowNumber;
            if (((DataTable)dataGrid1.DataSource).Rows.Count > 0)
            {
                ((DataGrid)sender).Select(index);
            }
        }

        /// <summary>
        /// 添加到datagrid1
        /// </summary>
        /// <param name="result"></param>
        public void adddata(string[] result)
        {
            //检查是否在已扫列表中
            bool ckres = checkPackNo();

            // checkPackNo returns false on a duplicate, so a barcode already listed is rejected
            // before the counter or the table changes.
            if (!ckres)
            {
                MessageBox.Show("此产品已经在物列表中！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                snNo.Text = "";
                snNo.Focus();
                return;
            }

            try
            {
                // If the counter label can't be parsed, the message is shown, but the row below is
                // still added.
                totalNum.Text = (int.Parse(totalNum.Text) + 1).ToString();
            }
            catch (Exception err)
            {
                MessageBox.Show("录入的数量格式不正确，请输入纯数字！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }

            DataRow dr = dt.NewRow();
            dr["货位"] = wareLoca.Text;
            dr["序列号"] = snNo.Text;
            // Each scan counts as one unit; result[1] and result[2] from the barcode reply fill
            // the code and description columns.
            dr["数量"] = "1";
            dr["产品编码"] = result[1];
            dr["描述"] = result[2];
            // Inserting at position 0 keeps the latest scan at the top of the grid: scanning A and
            // then B gives the rows B, A.
            dt.Rows.InsertAt(dr, 0);
            snNo.Text = "";
            snNo.Focus();

        }


        /// <summary>
        /// 检查是否有重复条码
        /// </summary>
        /// <returns></returns>
        private bool checkPackNo()
        {

            // Compares the raw barcode text, without trimming, against column 1 of each row;
            // returns true when no row matches, which includes an empty table.
            int rowscount = dt.Rows.Count;
            for (int i = 0; i < rowscount; i++)
            {
                if (dt.Rows[i][1].ToString() == snNo.Text)
                {
                    //如果有重复
                    return false;
                }

            }
            return true;


        }

        #endregion

        #region 控件事件区
        /// <summary>
        /// 货位扫描触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wareLoca_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {

                // Runs on every key press in the field, but the service is called only on Enter
                // with non-blank text.
                if (wareLoca.Text.Trim() != "")
                {
                    if (e.KeyCode == Keys.Enter)
                    {
                        //组织参数
                        string[] param = { userNo, wareHouse, wareLoca.Text };
                        //调用服务端
                        string[] result = myservice.saleReturnsScanLocations(param);
                        try
                        {
                            // "E" clears the location for a rescan and "S" moves on to barcode
                            // scanning; any other code leaves the form as it is.
                            if (result[0] == "E")
                            {
                                MessageBox.Show(result[1].ToString(), "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                                wareLoca.Text = "";
                                wareLoca.Focus();

                            }
                            if (result[0] == "S")
                            {
                                snNo.Focus();
                            }

                        }
                        catch (Exception er)
                        {
                            MessageBox.Show("服务端返回数据异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        }

                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show("设备网络连接异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }



        }
        /// <summary>
        /// snno扫描触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void snNo_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                if (e.KeyCode == Keys.Enter)
                {
                    // Both fields are checked before the service call, and the location is sent
                    // again with every barcode.
                    if (wareLoca.Text.Trim() == "")
                    {
                        MessageBox.Show("货位不可为空！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    if (snNo.Text.Trim() == "")
                    {
                        MessageBox.Show("条码栏位不可为空！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        return;
                    }

                    //组织参数
                    string[] param = { userNo, wareHouse, wareLoca.Text, snNo.Text };
                    //调用服务端
                    string[] result = myservice.saleReturnsScanBarCode(param);
                    try
                    {
                        // "E" clears the barcode for a rescan; "S" passes the full reply to
                        // adddata, which reads result[1] and result[2].
                        if (result[0] == "E")
                        {
                            MessageBox.Show(result[1].ToString(), "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                            snNo.Text = "";
                            snNo.Focus();
                        }
                        if (result[0] == "S")
                        {
                            adddata(result);
                        }
                    }
                    catch (Exception err)
                    {
                        MessageBox.Show("服务端返回数据异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    }

                }
            }
            catch (Exception er)
            {
                MessageBox.Show("设备网络连接异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }

        }

        /// <summary>
        /// 清除datagrid1数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void clearAll_Click(object sender, EventArgs e)
        {
            // Resets the table, the counter and both inputs; upload_Click also calls this after a
            // "W" or "S" reply. Focus goes back to the location field, the first step of a scan.
            dt.Rows.Clear();
            dataGrid1.DataSource = dt;

            totalNum.Text = "0";
            wareLoca.Text = "";
            snNo.Text = "";
            wareLoca.Focus();
        }

        #endregion
        /// <summary>
        /// KeyPreview lets the form see keys before the focused control does, which
        /// backInStorage_KeyPress relies on.
        /// </summary>
        private void backInStorage_Load(object sender, EventArgs e)
        {
            //窗体加载 
            this.KeyPreview = true; //重要，为真则能触发窗体级键盘事件
        }


        #region  监听键盘事件
        private void backInStorage_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Escape closes the form without committing, so any rows not yet submitted are
            // discarded with it.
            if (e.KeyChar == (char)Keys.Escape)  //按下ESC，值为27
            {
                this.Close();

            }
        }
        #endregion
    }
}
