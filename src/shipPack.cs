/*
 * A Windows Forms screen that scans a ship-pack barcode and then item barcodes into a four-column
 * DataTable shown in a DataGrid, with a running quantity total in a label. Pressing Enter in the
 * pack box calls packagingPackBarcode, and a reply of "S" moves focus to the item box. Enter there
 * calls packagingWIPBarcode, and on "S" adddata puts a new row on top. The shared index field, set
 * by the grid's cell and focus events, tells delete which row to remove and subtract. Upload
 * serializes the table with SDataTable, sends it to shipPackagingCommit, and clears the screen on
 * "S" or "W".
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace WelriBex
{
	/// <summary>
	/// shipPack 的摘要说明。
	/// </summary>
	public class shipPack : System.Windows.Forms.Form
	{
		/// <summary>
		/// Service proxy for the pack check, item check and commit; every reply is read as a string
		/// array with a status code in element 0 and a message or data after it.
		/// </summary>
		RalvodorWS.PDAServiceImplService myservice = new RalvodorWS.PDAServiceImplService();
		/// <summary>
		/// Turns the table into the string sent by upload_Click.
		/// </summary>
		SerializeDataTable serializerdb = new SerializeDataTable();

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox packNo;
		private System.Windows.Forms.TextBox snNo;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label totalNum;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Button upload;
		private System.Windows.Forms.Button delete;
        private Button clearAll;

		private string userNo = string.Empty;
		/// <summary>
		/// Grid row chosen by the user; -1 means none, and delete resets it to -1 after each
		/// removal.
		/// </summary>
		private int index = -1;
        /// <summary>
        /// Column 1 holds the item barcode used for the duplicate check and column 3 the quantity
        /// text used for the total; rows are inserted at position 0, so the newest is first.
        /// </summary>
        System.Data.DataTable dt = new System.Data.DataTable();
        private string snID = string.Empty;
        /// <summary>
        /// Sent with every service call and shown in the status bar.
        /// </summary>
        private string wareHouse = string.Empty;

		public shipPack(string userno,string warehouse)
		{
			//
			// Windows Form 设计器支持所必需的
			//
			InitializeComponent();

            // Must follow InitializeComponent, since initForm writes to statusBar and dataGrid1.
            initForm(userno, warehouse);
		}

		/// <summary>
		/// 加载产品包装窗口
		/// </summary>
		public void initForm(string userno,string warehouse)
		{
			userNo = userno;
            this.wareHouse = warehouse;
			this.statusBar.Text = "当前用户：" + userNo + "|库存组织：" +this.wareHouse;
            //定义Datatable的列名称及其数据类型
            DataColumn pkNo = new DataColumn("发运包装", typeof(string));
            DataColumn snno = new DataColumn("发运条码", typeof(string));
            DataColumn productnocolumn = new DataColumn("产品编码", typeof(string));
            DataColumn lotcolumn = new DataColumn("数量", typeof(string));
            // The add order fixes the positions that the duplicate check (1) and the totals (3)
            // read by index.
            dt.Columns.Add(pkNo);
            dt.Columns.Add(snno);
            dt.Columns.Add(productnocolumn);
            dt.Columns.Add(lotcolumn);
            this.dataGrid1.DataSource = dt;
            DataGridTableStyle tabelstyle = new DataGridTableStyle();
            dataGrid1.TableStyles.Add(tabelstyle);
            // Widths are set by position, so they follow the column order added above.
            dataGrid1.TableStyles[0].GridColumnStyles[0].Width = 100;
            dataGrid1.TableStyles[0].GridColumnStyles[1].Width = 100;
            dataGrid1.TableStyles[0].GridColumnStyles[2].Width = 100;
            dataGrid1.TableStyles[0].GridColumnStyles[3].Width = 40;
		}

		//上传
		private void upload_Click(object sender, System.EventArgs e)
		{
            try
            {
                // An empty table shows a message and returns without calling the service.
                if (this.dt.Rows.Count == 0)
                {
                    MessageBox.Show("无资料可上传！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    this.snNo.Focus();
                    return;
                }
                // Four key names, one per table column in count; their length is passed as the
                // count argument.
                string[] pkKeys = new string[4] {"packNo", "snNo" , "snID", "num" };
                string xmlstr = this.serializerdb.SDataTable("secondaryPack", dt, pkKeys,this.userNo,this.wareHouse, pkKeys.Length);
                string[] returnValue = this.myservice.shipPackagingCommit(xmlstr);
                // The inner try separates bad replies, such as a null or too short array, from
                // call failures, which reach the outer catch.
                try
                {
                    // "W" shows the server's message but still clears the screen like "S"; any
                    // other code keeps the rows so the user can retry.
                    if (returnValue[0] == "W")
                    {
                        MessageBox.Show(returnValue[1].ToString(), "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        // Resets the total, rows and both boxes, and puts focus back in the pack
                        // box.
                        this.clearAll_Click(sender, e);
                    }
                    else if (returnValue[0] == "S")
                    {
                        MessageBox.Show("数据提交成功！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        this.clearAll_Click(sender, e);
                    }
                    else
                    {
                        MessageBox.Show(returnValue[1].ToString(), "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        return;
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("服务端返回数据异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("设备网络连接异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                return;
            }
		}

		//删除
		private void delete_Click(object sender, System.EventArgs e)
		{
			// With nothing selected, a lone row is deleted anyway; with two or more rows the user
			// must pick one.
			if( this.index == -1)
			{
                if (this.dt.Rows.Count == 1)
                {
                    // Subtracts the row's quantity, e.g. total "5" minus quantity "2" gives "3";
                    // both texts must parse as integers.
                    this.totalNum.Text = Convert.ToString(int.Parse(totalNum.Text) - int.Parse(dt.Rows[0][3].ToString()));
                    this.dt.Rows.RemoveAt(0);//从数据表中移除行
                    this.dataGrid1.DataSource = dt;//重新为数据表格数据源赋值
                    index = -1;
                    return;
                }
                else
                {
                    MessageBox.Show("请先选择要删除的行！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    return;
                }
            }
			else
			{
                // An index past the last row does nothing and leaves index unchanged.
                if (index < dt.Rows.Count)
                {
                    this.totalNum.Text = Convert.ToString(int.Parse(totalNum.Text) - int.Parse(dt.Rows[index][3].ToString()));
                    this.dt.Rows.RemoveAt(index);//从数据表中移除行
                    this.dataGrid1.DataSource = dt;//重新为数据表格数据源赋值
                    index = -1;
                }
			}
		}

		//获取dataGrid1的行索引
		private void dataGrid1_CurrentCellChanged(object sender, System.EventArgs e)
		{
            // Records the row of the current cell and highlights it when the table has rows.
            index = ((DataGrid)sender).CurrentCell.RowNumber;
            if (((DataTable)dataGrid1.DataSource).Rows.Count > 0)
            {
                ((DataGrid)sender).Select(index);
            }
		}

		//获取dataGrid1的行索引
		private void dataGrid1_GotFocus(object sender, System.EventArgs e)
		{
            // Same as the cell-change handler, so entering the grid sets index even when the
            // current cell does not change.
            index = ((DataGrid)sender).CurrentCell.RowNumber;
			if(((DataTable)dataGrid1.DataSource).Rows.Count > 0)
			{
				((DataGrid)sender).Select(index);
			}
		}

		//向表格中添加数据
        public void adddata(string[] result)
		{
            // False means snNo's text already appears in column 1 of some row.
            bool isCheck = checkPackNo();
            if (!isCheck)
            {
                MessageBox.Show("此产品已经在物列表中！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                this.snNo.Text = "";
                this.snNo.Focus();
                return;
            }
            // Adds the returned quantity in element 2, e.g. total 3 plus "2" gives 5; element 1 is
            // the product code.
            this.totalNum.Text = Convert.ToString((int.Parse(this.totalNum.Text) + int.Parse(result[2])));
            System.Data.DataRow row = this.dt.NewRow();
            row["发运包装"] = this.packNo.Text;
            row["发运条码"] = this.snNo.Text;
            row["产品编码"] = result[1];
            row["数量"] = result[2];
            // Inserted at 0 so the newest scan shows first.
            this.dt.Rows.InsertAt(row, 0);
            // Selecting the text lets the next scan overwrite it.
            this.snNo.SelectAll();
            this.snNo.Focus();
		}

        /// <summary>
        /// 检查序列号
        /// </summary>
        /// <returns></returns>
        private bool checkPackNo()
        {
            bool result = true;
            // Linear scan that stops at the first match; an empty table returns true.
            for (int i = 0; i < this.dt.Rows.Count; i++)
            {
                if (this.dt.Rows[i][1].ToString() == this.snNo.Text)
                {
                    result = false;
                    break;
                }
            }
            return result;
        }

        private void packNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // Only Enter with non-blank text triggers the check; the untrimmed text is sent.
                if (this.packNo.Text.Trim() != "" && e.KeyCode == Keys.Enter)
                {
                    // Order: user, warehouse, pack barcode, then the fixed code "SH".
                    string[] datasearch = new string[4] { userNo, this.wareHouse, this.packNo.Text,"SH" };
                    string[] returnvalue = myservice.packagingPackBarcode(datasearch);
                    try
                    {
                        // "E" clears the pack box for a rescan, "S" moves on to the item box, and
                        // any other code leaves the form unchanged.
                        if (returnvalue[0] == "E")
                        {
                            MessageBox.Show(returnvalue[1].ToString(), "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                            this.packNo.Text = "";
                            this.packNo.Focus();
                            return;
                        }
                        else if (returnvalue[0] == "S")
                        {
                            this.snNo.Focus();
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
                MessageBox.Show("设备网络连接异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                return;
            }
        }

        private void snNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (this.snNo.Text.Trim() != "" && e.KeyCode == Keys.Enter)
                {
                    // Only checks that the pack box is non-blank, not that the pack check replied
                    // "S".
                    if (this.packNo.Text.Trim() == "")
                    {
                        MessageBox.Show("发运包装不可为空！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    // Same layout as the pack check, with the item barcode added before "SH".
                    string[] datasearch = new string[5] { userNo, this.wareHouse, this.packNo.Text, this.snNo.Text,"SH" };
                    string[] returnvalue = myservice.packagingWIPBarcode(datasearch);
                    try
                    {
                        if (returnvalue[0] == "E")
                        {
                            MessageBox.Show(returnvalue[1].ToString(), "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                            this.snNo.Text = "";
                            this.snNo.Focus();
                            return;
                        }
                        else if (returnvalue[0] == "S")
                        {
                            // adddata reads packNo and snNo again, so the row records the boxes'
                            // current text.
                            this.adddata(returnvalue);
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
                MessageBox.Show("设备网络连接异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                return;
            }
        }

        /// <summary>
        /// 清空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void clearAll_Click(object sender, EventArgs e)
        {
            // "0" keeps the total parseable for later additions and deletions.
            this.totalNum.Text ="0";
            this.dt.Rows.Clear();
            this.dataGrid1.DataSource = dt;
            this.snNo.Text = "";
            this.packNo.Text = "";
            this.packNo.Focus();
        }

        /// <summary>
        /// KeyPreview lets the form's KeyPress handler see Esc before the focused control does.
        /// </summary>
        private void shipPack_Load(object sender, EventArgs e)
        {
            //注意窗体的所属类名为: this.GetType().Name.ToString(),并且KeyPreview设为true
            this.KeyPreview = true;
        }

        private void shipPack_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Esc closes the form whatever control has focus.
            if (e.KeyChar == (char)Keys.Escape)//按了Esc键，触发自动关闭窗体的事件
            {
                this.Close();
            }
        }

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is only disposed when called from Dispose(), not from the finalizer path.
			if (disposing && components != null)
			{
				components.Dispose();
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
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.label1 = new System.Windows.Forms.Label();
			this.packNo = new System.Windows.Forms.TextBox();
			this.snNo = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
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
			this.label1.Location = new System.Drawing.Point(14, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(90, 20);
			this.label1.Text = "发运包装：";
			// 
			// packNo
			// 
			this.packNo.Location = new System.Drawing.Point(87, 13);
			this.packNo.Name = "packNo";
			this.packNo.Size = new System.Drawing.Size(120, 23);
			this.packNo.TabIndex = 2;
			this.packNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.packNo_KeyDown);
			// 
			// snNo
			// 
			this.snNo.Location = new System.Drawing.Point(87, 42);
			this.snNo.Name = "snNo";
			this.snNo.Size = new System.Drawing.Size(120, 23);
			this.snNo.TabIndex = 4;
			this.snNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.snNo_KeyDown);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(14, 45);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(90, 20);
			this.label2.Text = "发运条码：";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label4.ForeColor = System.Drawing.Color.Red;
			this.label4.Location = new System.Drawing.Point(14, 77);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(104, 20);
			this.label4.Text = "产品总个数：";
			// 
			// totalNum
			// 
			this.totalNum.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.totalNum.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
			this.totalNum.Location = new System.Drawing.Point(110, 74);
			this.totalNum.Name = "totalNum";
			this.totalNum.Size = new System.Drawing.Size(68, 20);
			this.totalNum.Text = "0";
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label6.ForeColor = System.Drawing.Color.Red;
			this.label6.Location = new System.Drawing.Point(184, 74);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(23, 20);
			this.label6.Text = "个";
			// 
			// dataGrid1
			// 
			this.dataGrid1.BackgroundColor = System.Drawing.Color.White;
			this.dataGrid1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.dataGrid1.Location = new System.Drawing.Point(14, 100);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(290, 99);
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
			this.clearAll.Location = new System.Drawing.Point(223, 205);
			this.clearAll.Name = "clearAll";
			this.clearAll.Size = new System.Drawing.Size(81, 35);
			this.clearAll.TabIndex = 16;
			this.clearAll.Text = "清空";
			this.clearAll.Click += new System.EventHandler(this.clearAll_Click);
			// 
			// shipPack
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
			this.Controls.Add(this.label2);
			this.Controls.Add(this.packNo);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.statusBar);
			this.Name = "shipPack";
			this.Text = "发运包装";
			this.Load += new System.EventHandler(this.shipPack_Load);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.shipPack_KeyPress);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
