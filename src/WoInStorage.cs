/*
 * A handheld form for putting finished work-order goods into storage. The operator scans a storage
 * location, which the web service validates, then scans package barcodes. The service checks each
 * barcode, and an accepted one is added as a row to an in-memory table shown in the grid. Two
 * labels keep running totals of quantity and package count in step with that table as rows are
 * added, deleted or cleared. Deletion relies on the grid events recording the chosen row in index.
 * Submit serializes the whole table with the user and warehouse and sends it in one call; a W or S
 * reply clears the form for the next batch, and Esc closes it.
 */
namespace WelriBex
{
    using System;
    using WelriBex.RalvodorWS;
    using System.Data;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Drawing;


    /// <summary>
    /// 工单完工入库
    /// </summary>
    public class woInStorage : System.Windows.Forms.Form
    {

        /// <summary>
        /// 组件容器
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Web服务
        /// </summary>
        PDAServiceImplService myservice = new PDAServiceImplService();

        /// <summary>
        /// 序列化类
        /// </summary>
        SerializeDataTable serializerdb = new SerializeDataTable();

        /// <summary>
        /// 状态栏
        /// </summary>
        private System.Windows.Forms.StatusBar statusBar;

        /// <summary>
        /// 包装条码
        /// </summary>
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// 包装条码
        /// </summary>
        private System.Windows.Forms.TextBox snPackNo;

        /// <summary>
        /// 货位
        /// </summary>
        private System.Windows.Forms.TextBox wareLoca;

        /// <summary>
        /// 货位
        /// </summary>
        private System.Windows.Forms.Label label3;

        /// <summary>
        /// 当前成品总数
        /// </summary>
        private System.Windows.Forms.Label label4;

        /// <summary>
        /// 当前成品总个数
        /// </summary>
        private System.Windows.Forms.Label totalNum;

        /// <summary>
        /// 个
        /// </summary>
        private System.Windows.Forms.Label label6;

        /// <summary>
        /// 数据网格
        /// </summary>
        private System.Windows.Forms.DataGrid dataGrid1;

        /// <summary>
        /// 提交按钮
        /// </summary>
        private System.Windows.Forms.Button upload;

        /// <summary>
        /// 删除
        /// </summary>
        private System.Windows.Forms.Button delete;

        /// <summary>
        /// 清空按钮
        /// </summary>
        private System.Windows.Forms.Button clearAll;


        /// <summary>
        /// 用户名
        /// </summary>
        private string userNo = string.Empty;

        /// <summary>
        /// 行号
        /// </summary>
        private int index = -1;

        /// <summary>
        /// 箱
        /// </summary>
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// 总箱数值
        /// </summary>
        private System.Windows.Forms.Label pack_no;

        /// <summary>
        /// 总箱数
        /// </summary>
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// 数据集
        /// </summary>
        private System.Data.DataTable dt = new System.Data.DataTable();


        /// <summary>
        /// 库存组织
        /// </summary>
        private string wareHouse = string.Empty; 


        /// <summary>
        /// 完工入库构造函数
        /// </summary>
        /// <param name="userno">用户名</param>
        /// <param name="warehouse">库存组织</param>
        public woInStorage(string userno, string warehouse)
        {
            // InitializeComponent must run first because initForm writes to the status bar, grid
            // and location box that it creates.
            InitializeComponent();
            initForm(userno, warehouse);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit dispose, not on the finalizer
            // path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 界面初始化
        /// </summary>
        private void InitializeComponent()
        {
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.label1 = new System.Windows.Forms.Label();
            this.snPackNo = new System.Windows.Forms.TextBox();
            this.wareLoca = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.totalNum = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.upload = new System.Windows.Forms.Button();
            this.delete = new System.Windows.Forms.Button();
            this.clearAll = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.pack_no = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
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
            this.label1.Location = new System.Drawing.Point(14, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 20);
            this.label1.Text = "包装条码：";
            // 
            // snPackNo
            // 
            this.snPackNo.Enabled = false;
            this.snPackNo.Location = new System.Drawing.Point(101, 37);
            this.snPackNo.Name = "snPackNo";
            this.snPackNo.Size = new System.Drawing.Size(161, 23);
            this.snPackNo.TabIndex = 2;
            this.snPackNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.snPackNo_KeyDown);
            // 
            // wareLoca
            // 
            this.wareLoca.Location = new System.Drawing.Point(101, 8);
            this.wareLoca.Name = "wareLoca";
            this.wareLoca.Size = new System.Drawing.Size(161, 23);
            this.wareLoca.TabIndex = 7;
            this.wareLoca.KeyDown += new System.Windows.Forms.KeyEventHandler(this.wareLoca_KeyDown);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(14, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(81, 20);
            this.label3.Text = "货位：";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(14, 63);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(104, 20);
            this.label4.Text = "当前成品总个数：";
            // 
            // totalNum
            // 
            this.totalNum.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.totalNum.Location = new System.Drawing.Point(112, 63);
            this.totalNum.Name = "totalNum";
            this.totalNum.Size = new System.Drawing.Size(49, 20);
            this.totalNum.Text = "0";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label6.ForeColor = System.Drawing.Color.Red;
            this.label6.Location = new System.Drawing.Point(158, 63);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(21, 20);
            this.label6.Text = "个";
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.dataGrid1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.dataGrid1.Location = new System.Drawing.Point(14, 81);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(287, 118);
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
            // clearAll
            // 
            this.clearAll.Location = new System.Drawing.Point(220, 205);
            this.clearAll.Name = "clearAll";
            this.clearAll.Size = new System.Drawing.Size(81, 35);
            this.clearAll.TabIndex = 23;
            this.clearAll.Text = "清空";
            this.clearAll.Click += new System.EventHandler(this.clearAll_Click);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(285, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(21, 20);
            this.label2.Text = "箱";
            // 
            // pack_no
            // 
            this.pack_no.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.pack_no.Location = new System.Drawing.Point(231, 61);
            this.pack_no.Name = "pack_no";
            this.pack_no.Size = new System.Drawing.Size(48, 20);
            this.pack_no.Text = "0";
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label7.ForeColor = System.Drawing.Color.Red;
            this.label7.Location = new System.Drawing.Point(184, 61);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(49, 20);
            this.label7.Text = "总箱数:";
            // 
            // woInStorage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(318, 270);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pack_no);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.clearAll);
            this.Controls.Add(this.delete);
            this.Controls.Add(this.upload);
            this.Controls.Add(this.dataGrid1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.totalNum);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.wareLoca);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.snPackNo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.statusBar);
            this.Name = "woInStorage";
            this.Text = "工单完工入库";
            this.Load += new System.EventHandler(this.woInStorage_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.woInStorage_KeyPress);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="userno">用户</param>
        /// <param name="warehouse">库存组织</param>
        public void initForm(string userno, string warehouse)
        {
            // The user and warehouse are kept for every service request and for the submitted
            // payload; the status bar shows both.
            userNo = userno;
            wareHouse = warehouse;
            statusBar.Text = "当前用户：" + userNo + "|库存组织：" + wareHouse;

            // All five columns are strings, quantity included, so totals are computed with
            // int.Parse on each use. initForm must run only once per form, because a second call
            // would add columns whose names dt already holds, which DataColumnCollection rejects.
            DataColumn dc1 = new DataColumn("货位", typeof(string));
            DataColumn dc2 = new DataColumn("工单", typeof(string)); 
            DataColumn dc3 = new DataColumn("包装条码", typeof(string)); 
            DataColumn dc4 = new DataColumn("数量", typeof(string));
            DataColumn dc5 = new DataColumn("产品编码", typeof(string));

            dt.Columns.Add(dc1);
            dt.Columns.Add(dc2);
            dt.Columns.Add(dc3);
            dt.Columns.Add(dc4);
            dt.Columns.Add(dc5);

            dataGrid1.DataSource = dt;
            DataGridTableStyle gridstyle = new DataGridTableStyle();
            dataGrid1.TableStyles.Add(gridstyle);

            // Widths are set by position, in the order the columns were added: location 40, work
            // order 100, barcode 100, quantity 30, product code 100.
            dataGrid1.TableStyles[0].GridColumnStyles[0].Width = 40;
            dataGrid1.TableStyles[0].GridColumnStyles[1].Width = 100;
            dataGrid1.TableStyles[0].GridColumnStyles[2].Width = 100;
            dataGrid1.TableStyles[0].GridColumnStyles[3].Width = 30;
            dataGrid1.TableStyles[0].GridColumnStyles[4].Width = 100;

             
            // The location is scanned first; the barcode box stays disabled until wareLoca_KeyDown
            // accepts a location.
            wareLoca.Focus();
        }

        /// <summary>
        /// 提交按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void upload_Click(object sender, System.EventArgs e)
        { 
            try
            {
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("无资料可上传！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    return;
                } 
                //提交
                string[] headers = { "wareLoca", "workNo", "packNo", "num", "lotNo" };
                // The header array has one name per column, in the same order the columns were
                // added, and the final 5 equals that column count; the user and warehouse travel
                // with the rows.
                string json = serializerdb.SDataTable("woInStorage", dt, headers, userNo, wareHouse,5);
                // Any exception from serialization or from this call is caught by the outer
                // handler and reported as a network error.
                string[] result = myservice.completeCommit(json);

                //返回上传结果
                try
                {
                    // Reading result[0] and result[1] sits in its own try, so a null or too-short
                    // reply is reported as bad server data rather than a network fault. Both W,
                    // whose message comes from the server, and S clear the table and totals; any
                    // other code keeps the rows so they can be submitted again.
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
                catch (Exception)
                {
                    MessageBox.Show("服务端返回数据异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                }

            }
            catch(Exception)
            {
                MessageBox.Show("设备网络连接异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }

        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void delete_Click(object sender, System.EventArgs e)
        {
            // index is -1 when no row is selected. It is reset after each removal so that a second
            // press cannot remove a row through a stale number.
            if (index == -1)
            {//没选择数据
                // With exactly one row there is nothing to choose, so that row is removed without
                // a selection and the package count goes straight to 0.
                if (dt.Rows.Count == 1)
                {
                    // Example: a total of 12 and a sole row with quantity 12 gives 0.
                    totalNum.Text =
                        (int.Parse(totalNum.Text) - int.Parse(dt.Rows[0][3].ToString())).ToString();
                    pack_no.Text = "0";
                    dt.Rows.RemoveAt(0);
                    dataGrid1.DataSource = dt;
                    index = -1;
                }
                else
                {
                    MessageBox.Show("请先选择要删除的行！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                }
            }
            else if (index < dt.Rows.Count)
            {
                // Example: a total of 15, a selected row with quantity 5 and 3 packages give a
                // total of 10 and 2 packages.
                totalNum.Text =
                    (int.Parse(totalNum.Text) - int.Parse(dt.Rows[index][3].ToString())).ToString();
                pack_no.Text = (int.Parse(pack_no.Text) - 1).ToString();
                dt.Rows.RemoveAt(index);
                dataGrid1.DataSource = dt;
                index = -1;
            }
        }


        /// <summary>
        /// 获得行号1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGrid1_CurrentCellChanged(object sender, System.EventArgs e)
        {
            // Records the row the current cell is on so delete_Click knows which row to remove.
            // Selecting the whole row highlights it, and the count check avoids selecting in an
            // empty table.
            index = ((System.Windows.Forms.DataGrid)sender).CurrentCell.RowNumber;
            if (((DataTable)dataGrid1.DataSource).Rows.Count > 0)
            {
                ((System.Windows.Forms.DataGrid)sender).Select(index);
            }
        }


        /// <summary>
        /// 获得行号2
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGrid1_GotFocus(object sender, System.EventArgs e)
        {
            // The index is also set on focus, so entering the grid records whatever row the
            // current cell is on, even if the user never moves it.
            index = ((System.Windows.Forms.DataGrid)sender).CurrentCell.RowNumber;
            if (((DataTable)dataGrid1.DataSource).Rows.Count > 0)
            {
                ((System.Windows.Forms.DataGrid)sender).Select(index);
            }
        }

        /// <summary>
        /// 增加数据
        /// </summary>
        /// <param name="result">包装条码</param>
        public void adddata(string[] result)
        { 
            // A barcode already in the table is rejected before the row is built, so each package
            // counts once per batch.
            if (!checkPackNo())
            { 
                MessageBox.Show("此产品已经在物列表中！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                snPackNo.Text = "";
                snPackNo.Focus();
                return;
            }

            // The reply layout relied on here is result[1] work order, result[2] product code and
            // result[3] quantity; the location and barcode come from the text boxes.
            DataRow dr = dt.NewRow();
            dr["货位"] = wareLoca.Text;
            dr["工单"] = result[1];
            dr["包装条码"] = snPackNo.Text;
            dr["数量"] = result[3];
            dr["产品编码"] = result[2];

            // New rows go to the top, so the latest scan is row 0.
            dt.Rows.InsertAt(dr, 0);

            // result[3] must parse as an integer. Example: a total of 10 and a quantity of 5 give
            // 15, while packages go from 2 to 3. Any exception here reaches the caller's inner
            // handler.
            totalNum.Text = (int.Parse(totalNum.Text) + int.Parse(result[3])).ToString();
            pack_no.Text = 
            (int.Parse(pack_no.Text) +1).ToString();
        }

        /// <summary>
        /// 是否重复包装条码
        /// </summary>
        /// <returns></returns>
        private bool checkPackNo()
        {
            // Compares the barcode column with the box text exactly, without trimming. It returns
            // false on the first match and true when the table is empty or no row matches; for
            // example, rows A1 and B2 with B2 scanned give false.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i][2].ToString() == snPackNo.Text)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 清除所有
        /// </summary>
        private void clearAllData()
        {
            // Resets only the inputs, back to the location-first state; the table and totals are
            // left for clearAll_Click.
            wareLoca.Enabled = true;
            snPackNo.Enabled = false;
            snPackNo.Text = "";
            wareLoca.Text = "";
            wareLoca.Focus();
        }

        /// <summary>
        /// 货位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wareLoca_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Only Enter on a non-blank location triggers the check; other keys just edit the
            // text.
            if (wareLoca.Text.Trim() != "" && e.KeyCode == Keys.Enter)
            {

                try
                {
                    // The request order is user, warehouse, location.
                    string[] WareLocaMsg = { userNo, wareHouse, wareLoca.Text };
                    string[] ResponseWareLoca = myservice.completeCheckLocations(WareLocaMsg);
                    // Only S accepts; any other first element counts as an invalid location. Once
                    // accepted, the location box is locked, so every barcode in the batch is
                    // stored against that location until the form is cleared.
                    if (ResponseWareLoca[0] == "S")
                    {
                        snPackNo.Enabled = true;
                        snPackNo.Focus();
                        wareLoca.Enabled = false;
                    }
                    else
                    {
                        MessageBox.Show("无效货位！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        wareLoca.Text = "";
                        wareLoca.Focus();
                    }
                }
                catch (Exception)
                {
                    // This also covers an empty reply array, which is reported as a network error.
                    MessageBox.Show("设备网络连接异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                }

            }
        }

        /// <summary>
        /// 包装条码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void snPackNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    if (wareLoca.Text.Trim() == "")
                    { 
                        MessageBox.Show("货位栏位不可为空！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    if (snPackNo.Text.Trim() == "")
                    { 
                        MessageBox.Show("包装条码不可为空！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    // The request order is user, warehouse, barcode, location, and the untrimmed
                    // texts are sent even though the blank checks above trim.
                    string[] ScanLocationMsg = { userNo, wareHouse, snPackNo.Text, wareLoca.Text };
                    string[] ResponseScanLocation = myservice.completeScanLocations(ScanLocationMsg);
                    try
                    {
                        // E shows the server's message and clears the barcode for a rescan, and S
                        // adds the row. Any other code leaves the box unchanged with no message.
                        if (ResponseScanLocation[0] == "E")
                        {
                            MessageBox.Show(ResponseScanLocation[1].ToString(), "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                            snPackNo.Text = "";
                            snPackNo.Focus();
                            return;
                        }
                        if (ResponseScanLocation[0] == "S")
                        {
                            adddata(ResponseScanLocation);
                            snPackNo.Text = "";
                            snPackNo.Focus();
                        }
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("服务端返回数据异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    }
                }
              
 
            }
            catch (Exception)
            {
                // Exceptions from the service call land here; those from reading the reply or from
                // adddata are caught by the inner handler.
                MessageBox.Show("设备网络连接异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 清空按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void clearAll_Click(object sender, System.EventArgs e)
        {
            // Shared by the Clear button and by a W or S submit reply: the inputs, rows and both
            // counters return to their starting state.
            clearAllData();
            dt.Rows.Clear();
            dataGrid1.DataSource = dt;
            totalNum.Text = "0";
            pack_no.Text = "0";
        }

        private void woInStorage_Load(object sender, System.EventArgs e)
        {
            // KeyPreview lets the form see key presses before the focused control, so Esc works
            // from any field.
            this.KeyPreview = true;
        }

        private void woInStorage_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)//Esc
            {
                // Closing discards any rows not yet submitted.
                this.Close();
            }
        }
    }
}
