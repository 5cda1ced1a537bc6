/*
 * Runs a stock-taking screen that collects scanned items into an in-memory table and sends them to
 * a web service. On construction it builds a six-column table bound to the grid and asks the
 * service for a stock-take number. The user scans a location, which the service checks, and then
 * product or package barcodes, each checked by the service and added to the table. Every service
 * call returns a string array whose first element is a status code ("S", "E" or "W") and whose
 * later elements carry a message or data. Upload sends the whole table, and a successful commit
 * clears it and fetches a new stock-take number.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace WelriBex
{
    public class stockTaking : Form
    {
        #region 窗体设计器生成的代码

        // <summary>
        // 必需的设计器变量。
        // </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox checkNo;
        private System.Windows.Forms.TextBox wareLoca;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.Button upload;
        private System.Windows.Forms.Button delete;
        private System.Windows.Forms.TextBox snNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button clearAll;
        
        // <summary>
        // 清理所有正在使用的资源。
        // </summary>
        protected override void Dispose( bool disposing )
        {
            // Only managed disposal releases the designer container; the base class is always
            // called.
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows 窗体设计器生成的代码
        // <summary>
        // 设计器支持所需的方法 - 不要使用代码编辑器修改
        // 此方法的内容。
        // </summary>
        private void InitializeComponent()
        {
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.label1 = new System.Windows.Forms.Label();
            this.checkNo = new System.Windows.Forms.TextBox();
            this.wareLoca = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.upload = new System.Windows.Forms.Button();
            this.delete = new System.Windows.Forms.Button();
            this.snNo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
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
            this.label1.Location = new System.Drawing.Point(14, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 20);
            this.label1.Text = "盘点序列号：";
            // 
            // checkNo
            // 
            this.checkNo.BackColor = System.Drawing.Color.LightGray;
            this.checkNo.Location = new System.Drawing.Point(123, 17);
            this.checkNo.Name = "checkNo";
            this.checkNo.ReadOnly = true;
            this.checkNo.Size = new System.Drawing.Size(105, 23);
            this.checkNo.TabIndex = 2;
            // 
            // wareLoca
            // 
            this.wareLoca.Location = new System.Drawing.Point(123, 54);
            this.wareLoca.Name = "wareLoca";
            this.wareLoca.Size = new System.Drawing.Size(105, 23);
            this.wareLoca.TabIndex = 7;
            this.wareLoca.KeyDown += new System.Windows.Forms.KeyEventHandler(this.wareLoca_KeyDown);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(14, 57);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(119, 20);
            this.label3.Text = "货位：";
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.dataGrid1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.dataGrid1.Location = new System.Drawing.Point(14, 121);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(290, 78);
            this.dataGrid1.TabIndex = 13;
            this.dataGrid1.CurrentCellChanged += new System.EventHandler(this.dataGrid1_CurrentCellChanged);
            this.dataGrid1.GotFocus += new System.EventHandler(this.dataGrid1_GotFocus);
            // 
            // upload
            // 
            this.upload.Location = new System.Drawing.Point(118, 205);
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
            // snNo
            // 
            this.snNo.Location = new System.Drawing.Point(123, 87);
            this.snNo.Name = "snNo";
            this.snNo.Size = new System.Drawing.Size(105, 23);
            this.snNo.TabIndex = 23;
            this.snNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.snNo_KeyDown);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(14, 90);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(119, 20);
            this.label2.Text = "产品/包装条码：";
            // 
            // clearAll
            // 
            this.clearAll.Location = new System.Drawing.Point(223, 205);
            this.clearAll.Name = "clearAll";
            this.clearAll.Size = new System.Drawing.Size(81, 35);
            this.clearAll.TabIndex = 28;
            this.clearAll.Text = "清空";
            this.clearAll.Click += new System.EventHandler(this.clearAll_Click);
            // 
            // stockTaking
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(318, 270);
            this.Controls.Add(this.clearAll);
            this.Controls.Add(this.snNo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.delete);
            this.Controls.Add(this.upload);
            this.Controls.Add(this.dataGrid1);
            this.Controls.Add(this.wareLoca);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.checkNo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.statusBar);
            this.Name = "stockTaking";
            this.Text = "库存盘点";
            this.Load += new System.EventHandler(this.stockTaking_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.stockTaking_KeyPress);
            this.ResumeLayout(false);

        }

        #endregion

        #region 定义接口函数
        /// <summary>
        /// Web service proxy used for every server step: getting the stock-take number, checking
        /// the location, checking a barcode and committing.
        /// </summary>
        private RalvodorWS.PDAServiceImplService myservice = new WelriBex.RalvodorWS.PDAServiceImplService();
        /// <summary>
        /// Turns the table into the XML string that the commit call sends.
        /// </summary>
        private SerializeDataTable serializerdb = new SerializeDataTable();
        //user session
        private string userNo = string.Empty;
        /// <summary>
        /// Row index of the grid's current cell; -1 means no row has been chosen since the last
        /// delete.
        /// </summary>
        private int index = -1;
        /// <summary>
        /// Holds every scanned row. It is shared by the grid, the duplicate check, delete and
        /// upload.
        /// </summary>
        private DataTable dt = new DataTable();
        private string wareHouse = string.Empty;
        #endregion
        #endregion
        public stockTaking(string userno,string warehouse)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            // Must run after InitializeComponent, because it sets the status bar, the grid and the
            // checkNo box.
            initForm(userno,warehouse);
        }
        public void initForm(string userno, string warehouse)
        {
            userNo = userno;
            this.wareHouse = warehouse;
            statusBar.Text = "当前用户：" + userNo + "|库存组织：" + this.wareHouse;
            // Column order matters: the width settings below go by position, and checkPackNo reads
            // the serial number as column 2.
            DataColumn col1 = new DataColumn("盘点号", Type.GetType("System.String"));
            DataColumn col2 = new DataColumn("货位", Type.GetType("System.String"));
            DataColumn col3 = new DataColumn("序列号", Type.GetType("System.String"));
            DataColumn col4 = new DataColumn("数量", Type.GetType("System.String"));
            DataColumn col5 = new DataColumn("产品编码", Type.GetType("System.String"));
            DataColumn col6 = new DataColumn("产品类型", Type.GetType("System.String"));
            this.dt.Columns.Add(col1);
            this.dt.Columns.Add(col2);
            this.dt.Columns.Add(col3);
            this.dt.Columns.Add(col4);
            this.dt.Columns.Add(col5);
            this.dt.Columns.Add(col6);
            
            this.dataGrid1.DataSource = this.dt;
            DataGridTableStyle mytablestype = new DataGridTableStyle();
            dataGrid1.TableStyles.Add(mytablestype);
            // Widths are set by position 0 to 5, in the order the six columns were added.
            dataGrid1.TableStyles[0].GridColumnStyles[0].Width = 100;
            dataGrid1.TableStyles[0].GridColumnStyles[1].Width = 30;
            dataGrid1.TableStyles[0].GridColumnStyles[2].Width = 100;
            dataGrid1.TableStyles[0].GridColumnStyles[3].Width = 30;
            dataGrid1.TableStyles[0].GridColumnStyles[4].Width = 100;
            dataGrid1.TableStyles[0].GridColumnStyles[5].Width = 100;

            // The form opens with the stock-take number already requested, so checkNo is filled
            // before any scan.
            this.getCheckNo();
        }

        private void getCheckNo()
        {
            try
            {
                string receiveNo = string.Empty;

                string[] args ={ this.userNo, this.wareHouse };
                // The request sends the user and warehouse; on "S", result[1] is the new
                // stock-take number.
                string[] result = this.myservice.stocktakingInitSeq(args);
                // The inner try catches a malformed reply, such as an empty array; the outer one
                // catches a failed service call.
                try
                {

                    // Any status other than "E" or "S" leaves checkNo unchanged and shows nothing.
                    if (result[0] == "E")
                    {
                        MessageBox.Show(result[1].ToString(), "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        this.checkNo.Focus();
                        return;
                    }
                    else if (result[0] == "S")
                    {
                        this.checkNo.Text = result[1];
                        this.wareLoca.Focus();
                    }
                }
                catch (Exception err)
                {
                    MessageBox.Show("服务端返回数据异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    return;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show("设备网络连接异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                return;
            }
        }

        #region 按键事件
        private void upload_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty table is never sent to the service.
                if (this.dt.Rows.Count == 0)
                {
                    MessageBox.Show("无资料可上传！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    return;
                }
                // Four field names are passed, with the count 4, to the serializer along with the
                // user and warehouse.
                string[] selectedCol ={ "checkNo", "wareLoca", "snNo", "num" };
                string strxml = this.serializerdb.SDataTable("stockTaking", this.dt, selectedCol, this.userNo, this.wareHouse, 4);
                string[] result = myservice.stocktakingCommit(strxml);
                try
                {

                    // "W" and "S" both clear the table and fetch a new stock-take number. Any
                    // other code keeps the rows so the user can retry.
                    if (result[0] == "W")
                    {
                        MessageBox.Show(result[1].ToString(), "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        this.clearAll_Click(sender, e);
                        return;
                    }
                    else if (result[0] == "S")
                    {
                        MessageBox.Show("数据提交成功！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        this.clearAll_Click(sender, e);
                        return;
                    }
                    else
                    {
                        MessageBox.Show(result[1].ToString(), "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        return;
                    }
                }
                catch (Exception err)
                {
                    MessageBox.Show("服务端返回数据异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    return;
                }

            }
            catch (Exception err)
            {
                MessageBox.Show("设备网络连接异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                return;
            }
        }
        private void delete_Click(object sender, EventArgs e)
        {
            // With no row chosen, a table with exactly one row is still deleted, since there is no
            // doubt which row is meant. Zero or several rows need a selection first.
            if (this.index == -1)
            {
                if (this.dt.Rows.Count == 1)
                {
                    this.dt.Rows.RemoveAt(0);
                    this.dataGrid1.DataSource = this.dt;
                    this.index = -1;
                    return;
                }
                else
                {
                    MessageBox.Show("请先选择要删除的行！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    return;
                }

            }
            // An index at or past the row count is ignored without a message.
            if (this.index < this.dt.Rows.Count)
            {
                this.dt.Rows.RemoveAt(index);
                this.dataGrid1.DataSource = this.dt;
                // Resetting the index means a second press needs a fresh selection.
                this.index = -1;
            }

        }
        private void dataGrid1_CurrentCellChanged(object sender, EventArgs e)
        {
            // Records the row the cursor moved to, so delete knows which row to remove. Select
            // then highlights the whole row.
            index = ((DataGrid)sender).CurrentCell.RowNumber;
            if (((DataTable)this.dataGrid1.DataSource).Rows.Count > 0)
            {
                ((DataGrid)sender).Select(index);
            }
        }
        private void dataGrid1_GotFocus(object sender, EventArgs e)
        {
            // Same as the cell-change handler, so focusing the grid alone also sets the row to
            // delete.
            index = ((DataGrid)sender).CurrentCell.RowNumber;
            if (((DataTable)this.dataGrid1.DataSource).Rows.Count > 0)
            {
                ((DataGrid)sender).Select(index);
            }

        }

        public void adddata(string[] result)
        {
            // The duplicate check compares the raw barcode text, untrimmed, against the serial
            // numbers already in the table.
            bool check = checkPackNo();
            if (check == false)
            {
                MessageBox.Show("此产品已经在物列表中！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                this.snNo.Text = "";
                this.snNo.Focus();
                return;
            }
            DataRow dr = dt.NewRow();
            dr["盘点号"] = this.checkNo.Text;
            dr["货位"] = this.wareLoca.Text;
            dr["序列号"] = this.snNo.Text;
            // For an "S" reply, the service array carries the quantity at 1, the product code at 2
            // and the product type at 3.
            dr["数量"] = result[1];
            dr["产品编码"] = result[2];
            dr["产品类型"] = result[3];
            // Inserting at 0 puts the newest scan at the top of the grid.
            dt.Rows.InsertAt(dr, 0);


        }
        private bool checkPackNo()
        {
            for (int n = 0; n < this.dt.Rows.Count; n++)
            {

                // Column 2 holds the serial number. A match means the barcode is already listed,
                // so false blocks the add.
                if (this.dt.Rows[n][2].ToString() == this.snNo.Text)
                {
                    return false;
                }
            }
            return true;
        }
        private void wareLoca_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The emptiness check comes before the key check, so Enter on a blank location
                // does nothing and shows no message.
                if (this.wareLoca.Text.Trim() != "")
                {
                    if (e.KeyCode == Keys.Enter)
                    {

                        // Sends the stock-take number with the location, so the service can check
                        // the location against this stock take.
                        string[] args ={ this.userNo, this.wareHouse, this.wareLoca.Text ,this.checkNo.Text}, result;
                        result = this.myservice.stocktakingScanLocattion(args);
                        try
                        {

                            if (result[0] == "E")
                            {
                                MessageBox.Show(result[1].ToString(), "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                                this.wareLoca.Text = "";
                                this.wareLoca.Focus();
                                return;

                            }

                            else if (result[0] == "S")
                            {
                                // Only a confirmed location moves focus on to the barcode box. The
                                // location text stays for the scans that follow.
                                this.snNo.Focus();
                            }

                        }
                        catch (Exception err)
                        {
                            MessageBox.Show("服务端返回数据异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                            return;
                        }

                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show("设备网络连接异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                return;
            }
        }
        private void snNo_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    // All three fields must be filled before the service is called. Each empty one
                    // stops with its own message.
                    if (this.checkNo.Text.Trim() == "")
                    {
                        MessageBox.Show("盘点序列号不可为空！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    if (this.wareLoca.Text.Trim() == "")
                    {
                        MessageBox.Show("货位不可为空！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    if (this.snNo.Text.Trim() == "")
                    {
                        MessageBox.Show("产品/包装条码不可为空！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    //check the product and packing if can be output
                    string[] args ={ this.userNo, this.wareHouse, this.checkNo.Text,this.wareLoca.Text,this.snNo.Text }, result;

                    // Arguments go in this order: user, warehouse, stock-take number, location and
                    // barcode.
                    result = this.myservice.stocktakingScanWip(args);
                    try
                    {

                        if (result[0] == "E")
                        {
                            MessageBox.Show(result[1].ToString(), "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                            this.snNo.Text = "";
                            this.snNo.Focus();
                            return;
                        }
                        else if (result[0] == "S")
                        {
                            // adddata may still reject the barcode as a duplicate, and in that
                            // case it clears the box itself.
                            this.adddata(result);
                        }

                    }
                    catch (Exception err)
                    {
                        MessageBox.Show("服务端返回数据异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    // Selecting the text lets the next scan overwrite it. This runs for "S" and
                    // for any other code apart from "E", which has already returned.
                    this.snNo.SelectAll();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show("设备网络连接异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                return;
            }
        }


        /// <summary>
        /// Also called after a commit, so each submission starts with an empty table and a new
        /// stock-take number.
        /// </summary>
        private void clearAll_Click(object sender, EventArgs e)
        {
            this.dt.Rows.Clear();
            this.dataGrid1.DataSource = this.dt;
            this.snNo.Text = "";
            this.wareLoca.Text = "";
            this.wareLoca.Focus();
            // The focus set above can be moved by getCheckNo: to checkNo on "E", or kept on the
            // location box on "S".
            getCheckNo();
            
        }
        private void stockTaking_Load(object sender, EventArgs e)
        {
            // KeyPreview lets the form see key presses before the focused control, so Escape works
            // from any field.
            this.KeyPreview = true;
        }
        private void stockTaking_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Escape is character 27. Pressing it closes the form and drops any rows not yet
            // submitted.
            if (e.KeyChar == Convert.ToChar(Keys.Escape))
            {
                this.Close();
            }
        }
      



        #endregion
    }
}
