/*
 * A Windows Forms screen for borrowing products. The operator enters a borrow bill number and then
 * scans product serial numbers; each entry is checked through the RalvodorWS web service. Accepted
 * products build up as rows in a DataTable shown in the grid, and a label keeps a running total of
 * their quantities. Upload turns all rows into a hand-built JSON string and commits it in one
 * call. The table's column order, set in initForm, is shared by every method, because rows are
 * read by column position rather than by name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Text;
using Newtonsoft.Json;
namespace WelriBex
{
	/// <summary>
	/// Summary description for BorrowProduct.
	/// </summary>
	public class BorrowProduct : System.Windows.Forms.Form
	{
		#region 定义对象
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Button clearAll;
		private System.Windows.Forms.Button delete;
		private System.Windows.Forms.Button upload;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label totalNum;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox snNo;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox outNo;
		private System.Windows.Forms.Label label1;

		/// <summary>
		/// Service proxy used for the bill check, the product check and the final commit; each call
		/// returns a string array whose first element is a status code.
		/// </summary>
		private RalvodorWS.PDAServiceImplService myservice = new WelriBex.RalvodorWS.PDAServiceImplService();
		private SerializeDataTable serializerdb = new SerializeDataTable();
		private string userNo = String.Empty;
		/// <summary>
		/// Grid row picked by the user, or -1 for none; the grid handlers set it and each
		/// successful delete resets it.
		/// </summary>
		private int index = -1;
		/// <summary>
		/// Backing table for the grid. Other methods rely on column positions: 1 is quantity, 3 is
		/// serial number and 5 is description.
		/// </summary>
		private System.Data.DataTable dt =new System.Data.DataTable();
		private string wareHouse = String.Empty;
        private System.Windows.Forms.StatusBar statusBar;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label2;
        private TextBox expressNumber;
        #endregion
        public BorrowProduct(string userno, string warehouse)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Add any constructor code after InitializeComponent call		
			
			//初始化画面
			initForm(userno,warehouse);
		}

		/// <summary>
		/// Must run once before any row is added, since it creates the table's columns; the
		/// constructor calls it after InitializeComponent so the grid and status bar already exist.
		/// </summary>
		public void initForm(string userno, string warehouse)
		{
			this.userNo = userno;
			this.wareHouse = warehouse;
			statusBar.Text = "当前用户：" + userNo + "|库存组织：" + wareHouse;
			DataColumn styleColumn = new DataColumn("产品类别", typeof(String));
			DataColumn amountColumn = new DataColumn("数量", typeof(String));
			DataColumn productColumn = new DataColumn("产品编码", typeof(String));
			DataColumn snNoColumn = new DataColumn("序列号", typeof(String));  
			DataColumn outNoColumn = new DataColumn("借机单", typeof(String));
			DataColumn descColumn = new DataColumn("物料描述", typeof(String));
			DataColumn expressNumberColumn = new DataColumn("快递单号", typeof(String));
			this.dt.Columns.Add(styleColumn);
			this.dt.Columns.Add(amountColumn);
			this.dt.Columns.Add(productColumn);
			this.dt.Columns.Add(snNoColumn);
			this.dt.Columns.Add(outNoColumn);
			this.dt.Columns.Add(descColumn);
			this.dt.Columns.Add(expressNumberColumn);
			this.dataGrid1.DataSource  = this.dt;
            // Width indexes 0 to 6 follow the order in which the columns were added above.
            DataGridTableStyle tStyle = new DataGridTableStyle();
            this.dataGrid1.TableStyles.Add(tStyle);
            this.dataGrid1.TableStyles[0].GridColumnStyles[0].Width = 70;
            this.dataGrid1.TableStyles[0].GridColumnStyles[1].Width = 30;
            this.dataGrid1.TableStyles[0].GridColumnStyles[2].Width = 90;
            this.dataGrid1.TableStyles[0].GridColumnStyles[3].Width = 80;
            this.dataGrid1.TableStyles[0].GridColumnStyles[4].Width = 60;
            this.dataGrid1.TableStyles[0].GridColumnStyles[5].Width = 100;
            this.dataGrid1.TableStyles[0].GridColumnStyles[6].Width = 100;
		}
        
        /// <summary>
        /// Sends every row in a single commit. Status "W" and "S" both show a message and clear the
        /// form; any other status shows the server text and keeps the rows so the user can try
        /// again.
        /// </summary>
        private void upload_Click(object sender, System.EventArgs e)
        {
            try
            {
                //如果领料单为空，则直接不给提交
                if (this.dt.Rows.Count == 0)
                {
                    MessageBox.Show("无资料可上传！", "提示信息",MessageBoxButtons.OK);
                    return;
                }
                // JSON keys by column position; mySDataTable pairs title[j] with column j for the
                // first 7 columns.
                string[] title = new string[] { "style", "num", "lotNo", "snNo", "outNo", "desr","expressNumber" };
                string json = this.mySDataTable("borrowProduct", this.dt, title, userNo,this.wareHouse,7);
                string[] result = myservice.borrowProductCommit(json);
                // A failure while reading the reply, such as a result too short to have a second
                // element, lands in the inner catch; a failure in serialising or calling the
                // service lands in the outer one.
                try
                {
                    if (result[0] == "W")
                    {
                        MessageBox.Show(result[1].ToString(), "提示信息");
                        this.clearAll_Click(sender, e);
                        return ;
                    }
                    else if (result[0] == "S")
                    {
                        MessageBox.Show("数据提交成功！", "提示信息");
                        this.clearAll_Click(sender, e);
                        return;
                    }
                    else
                    {
                        MessageBox.Show(result[1].ToString(), "提示信息");
                        return;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("服务端返回数据异常！", "提示信息");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("设备网络连接异常！", "提示信息");
            }

        }
        /// <summary>
        /// Removes the chosen row and subtracts its quantity from the total; for example, a total
        /// of 5 minus a row quantity of 2 gives 3. When nothing is chosen and the table has exactly
        /// one row, that row is removed anyway.
        /// </summary>
        private void delete_Click(object sender, System.EventArgs e)
        {
            if (index == -1)
            {
                if (this.dt.Rows.Count == 1)
                {
                    this.totalNum.Text = (int.Parse(this.totalNum.Text) - int.Parse(this.dt.Rows[0][1].ToString())).ToString();
                    this.dt.Rows.RemoveAt(0);
                    this.dataGrid1.DataSource = this.dt;
                    index = -1;
                    return;
                }
                MessageBox.Show("请先选择要删除的行！", "提示信息");
                return;
            }
            // An index at or past the row count does nothing, and index keeps its value.
            if (index < dt.Rows.Count)
            {
                this.totalNum.Text = (int.Parse(this.totalNum.Text) - int.Parse(this.dt.Rows[index][1].ToString())).ToString();
                this.dt.Rows.RemoveAt(index);
                this.dataGrid1.DataSource = this.dt;
                index = -1;
            }
        }

        /// <summary>
        /// Records the current row so delete knows which one to remove, and highlights it only when
        /// the table has rows.
        /// </summary>
        private void dataGrid1_CurrentCellChanged(object sender, System.EventArgs e)
        {
            this.index = ((DataGrid)sender).CurrentCell.RowNumber;
            if (((DataTable)this.dataGrid1.DataSource).Rows.Count > 0)
            {
                ((DataGrid)sender).Select(index);
            }
        }

        /// <summary>
        /// Same as the cell-change handler, so a row counts as chosen as soon as the grid gets
        /// focus.
        /// </summary>
        private void dataGrid1_GotFocus(object sender, System.EventArgs e)
        {
            this.index = ((DataGrid)sender).CurrentCell.RowNumber;
            if (((DataTable)this.dataGrid1.DataSource).Rows.Count > 0)
            {
                ((DataGrid)sender).Select(index);
            }
        }

        /// <summary>
        /// Called with a reply whose status was "S": [1] is the quantity, [2] the product code, [3]
        /// the category and [4] the description. Bill number, serial and express number come from
        /// the text boxes. A serial already in the table is rejected before the total changes.
        /// </summary>
        public void adddata(string[] result)
        {
            bool flag = checkPackNo();
            if (!flag)
            {
                MessageBox.Show("此产品已经在物列表中！", "提示信息");
                this.snNo.Text = "";
                this.snNo.Focus();
                return;
            }
            // The quantity must parse as an int; for example, a total of 0 and a quantity of 1
            // gives 1.
            this.totalNum.Text = (int.Parse(this.totalNum.Text) + int.Parse(result[1].ToString())).ToString();
            DataRow myRow = this.dt.NewRow();
            myRow["借机单"] = this.outNo.Text;
            myRow["序列号"] = this.snNo.Text;
            myRow["数量"] = result[1];
            myRow["产品编码"] = result[2];
            myRow["产品类别"] = result[3];
            myRow["物料描述"] = result[4];
            myRow["快递单号"] = this.expressNumber.Text; 
            // New rows go to the top, so the latest scan shows first.
            this.dt.Rows.InsertAt(myRow, 0);
            // Selects and refocuses the serial box so the next scan overwrites the last one.
            this.snNo.SelectAll();
            this.snNo.Focus();
        }

        /// <summary>
        /// True when no row's column 3 equals the serial box text exactly, with case and spaces
        /// counted and the text not trimmed.
        /// </summary>
        private bool checkPackNo()
        {
            int rows = this.dt.Rows.Count;
            for (int i = 0; i < rows; i++)
            {
                if (this.dt.Rows[i][3].ToString() == this.snNo.Text)
                {
                    return false;
                }
            }
            return true;
        }

        private void outNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // A blank bill number ends the handler before the key is even checked.
                if (this.outNo.Text.Trim() == "")
                {
                    return;
                }
                else
                {
                    if (e.KeyCode == Keys.Enter)
                    {
                        // Sends user, warehouse and bill number. "E" clears the bill so it can be
                        // entered again, "S" moves focus to the serial box, and any other code
                        // leaves the form as it is.
                        string[] str = new string[3] { this.userNo, this.wareHouse, this.outNo.Text };
                        string[] result = myservice.borrowProductCheckBorrowProductBill(str);
                        if (result[0] == "E")
                        {
                            MessageBox.Show(result[1].ToString(), "提示信息");
                            this.outNo.Text = "";
                            this.outNo.Focus();
                            return;
                        }
                        else if (result[0] == "S")
                        {
                            this.snNo.Focus();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("设备网络连接异常！", "提示信息");
            }
        }

        private void expressNumber_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter here only checks that a bill number exists, then moves on to the serial
                // box.
                if (e.KeyCode == Keys.Enter)
                {
                    if (this.outNo.Text.Trim() == "")
                    {
                        MessageBox.Show("借机单号不可为空！", "提示信息");
                        this.outNo.Focus();
                        return;
                    }
                    this.snNo.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "提示信息");
            }
        }

        /// <summary>
        /// Both the bill and the serial must be non-blank. Service status "E" clears only the
        /// serial; "S" adds the row through adddata. Exceptions show their full text.
        /// </summary>
        private void snNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    if (this.outNo.Text.Trim() == "")
                    {
                        MessageBox.Show("借机单号不可为空！", "提示信息");
                        return;
                    }
                    if (this.snNo.Text.Trim() == "")
                    {
                        MessageBox.Show("条码栏位不可为空！", "提示信息");
                        return;
                    }
                    // Request order is user, warehouse, bill number, serial.
                    string[] str = new string[4] { this.userNo, this.wareHouse, this.outNo.Text, this.snNo.Text };
                    string[] result = myservice.borrowProductCheckProduct(str);
                    if (result[0] == "E")
                    {
                        MessageBox.Show(result[1].ToString(), "提示信息");
                        snNo.Text = "";
                        this.snNo.Focus();
                        return;
                    }
                    else if (result[0] == "S")
                    {
                        adddata(result);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "提示信息");
            }
        }

        /// <summary>
        /// Resets inputs, the total and all rows. Upload also calls this after status "W" or "S".
        /// </summary>
        private void clearAll_Click(object sender, System.EventArgs e)
        {
            this.snNo.Text = "";
            this.outNo.Text = "";
            this.expressNumber.Text = "";
            this.totalNum.Text = "0";
            this.dt.Rows.Clear();
            this.dataGrid1.DataSource = this.dt;
            this.outNo.Focus();
        }

        private void borrowProduct_Load(object sender, System.EventArgs e)
        {
            // Lets the form see key presses before the focused control, so Escape closes the form
            // from any field.
            this.KeyPreview = true;
        }

        private void borrowProduct_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)
            {
                this.Close();
            }
        }
        /// <summary>
        /// Builds {"userid":..,"warehouse":..,name:[{..},..]} by hand, with each value escaped by
        /// JsonText. Each row gives num key/value pairs, taking keys from title and values from
        /// columns 0 to num-1. title needs at least num entries, and dt at least num columns.
        /// </summary>
        public string mySDataTable(string name, DataTable dt, string[] title, string userNo, string wareHouse,int num)
        {
            StringBuilder Builder = new StringBuilder();
            Builder.Append("{\"");
            Builder.Append("userid");
            Builder.Append("\":\"");
            Builder.Append(SerializeDataTable.JsonText(userNo));
            Builder.Append("\"");
            Builder.Append(",\"");
            Builder.Append("warehouse");
            Builder.Append("\":\"");
            Builder.Append(SerializeDataTable.JsonText(wareHouse));
            Builder.Append("\"");
            Builder.Append(",\"");
            Builder.Append(SerializeDataTable.JsonText(name));
            Builder.Append("\":[");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Builder.Append("{");
                for (int j = 0; j < num; j++)
                {
                    Builder.Append("\"");
                    Builder.Append(SerializeDataTable.JsonText(title[j]));
                    Builder.Append("\":\"");
                    // Position 5 is always sent as an empty string, whatever the row holds.
                    if (j == 5)
                    {
                        Builder.Append("");
                    }
                    else
                    {
                        Builder.Append(SerializeDataTable.JsonText(dt.Rows[i][j].ToString()));
                    }
                    Builder.Append("\",");
                }
                // Drops the comma after the last field of the row.
                Builder.Remove(Builder.Length - 1, 1);
                Builder.Append("},");
            }
            // Drops the comma after the last row object. With zero rows it would drop the "["
            // instead, so upload calls this only when dt has rows. Example: one row gives
            // {"userid":"u","warehouse":"w","borrowProduct":[{"style":..,"desr":"","expressNumber":..}]}.
            Builder.Remove(Builder.Length - 1, 1);
            Builder.Append("]");
            Builder.Append("}");
            return Builder.ToString();
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only a real dispose releases the components container, and only when it was created.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout: creates the controls, places them and wires the click, key and grid
        /// handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.clearAll = new System.Windows.Forms.Button();
            this.delete = new System.Windows.Forms.Button();
            this.upload = new System.Windows.Forms.Button();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.label6 = new System.Windows.Forms.Label();
            this.totalNum = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.snNo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.outNo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.label2 = new System.Windows.Forms.Label();
            this.expressNumber = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // clearAll
            // 
            this.clearAll.Location = new System.Drawing.Point(222, 211);
            this.clearAll.Name = "clearAll";
            this.clearAll.Size = new System.Drawing.Size(81, 35);
            this.clearAll.TabIndex = 33;
            this.clearAll.Text = "清空";
            this.clearAll.Click += new System.EventHandler(this.clearAll_Click);
            // 
            // delete
            // 
            this.delete.Location = new System.Drawing.Point(15, 211);
            this.delete.Name = "delete";
            this.delete.Size = new System.Drawing.Size(81, 35);
            this.delete.TabIndex = 32;
            this.delete.Text = "删除";
            this.delete.Click += new System.EventHandler(this.delete_Click);
            // 
            // upload
            // 
            this.upload.Location = new System.Drawing.Point(119, 211);
            this.upload.Name = "upload";
            this.upload.Size = new System.Drawing.Size(81, 35);
            this.upload.TabIndex = 31;
            this.upload.Text = "提交";
            this.upload.Click += new System.EventHandler(this.upload_Click);
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.dataGrid1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.dataGrid1.Location = new System.Drawing.Point(3, 104);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(312, 101);
            this.dataGrid1.CurrentCellChanged += new System.EventHandler(this.dataGrid1_CurrentCellChanged);
            this.dataGrid1.GotFocus += new System.EventHandler(this.dataGrid1_GotFocus);
            this.dataGrid1.TabIndex = 30;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label6.ForeColor = System.Drawing.Color.Red;
            this.label6.Location = new System.Drawing.Point(191, 83);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(43, 20);
            this.label6.Text = "个";
            // 
            // totalNum
            // 
            this.totalNum.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.totalNum.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.totalNum.Location = new System.Drawing.Point(113, 81);
            this.totalNum.Name = "totalNum";
            this.totalNum.Size = new System.Drawing.Size(72, 20);
            this.totalNum.Text = "0";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(15, 83);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(104, 20);
            this.label4.Text = "当前成品总个数：";
            // 
            // snNo
            // 
            this.snNo.Location = new System.Drawing.Point(99, 54);
            this.snNo.Name = "snNo";
            this.snNo.Size = new System.Drawing.Size(105, 23);
            this.snNo.TabIndex = 29;
            this.snNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.snNo_KeyDown);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(15, 57);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(81, 20);
            this.label3.Text = "条码：";
            // 
            // outNo
            // 
            this.outNo.Location = new System.Drawing.Point(99, 2);
            this.outNo.Name = "outNo";
            this.outNo.Size = new System.Drawing.Size(105, 23);
            this.outNo.TabIndex = 28;
            this.outNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.outNo_KeyDown);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(15, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 20);
            this.label1.Text = "借机单号：";
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 246);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(318, 24);
            this.statusBar.Text = "statusBar1";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 20);
            this.label2.Text = "快递单：";
            // 
            // expressNumber
            // 
            this.expressNumber.Enabled = false;
            this.expressNumber.Location = new System.Drawing.Point(99, 28);
            this.expressNumber.Name = "expressNumber";
            this.expressNumber.Size = new System.Drawing.Size(105, 23);
            this.expressNumber.TabIndex = 42;
            this.expressNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.expressNumber_KeyDown);
            // 
            // BorrowProduct
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(318, 270);
            this.Controls.Add(this.expressNumber);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.clearAll);
            this.Controls.Add(this.delete);
            this.Controls.Add(this.upload);
            this.Controls.Add(this.dataGrid1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.totalNum);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.snNo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.outNo);
            this.Controls.Add(this.label1);
            this.Name = "BorrowProduct";
            this.Text = "借机";
            this.Load += new System.EventHandler(this.borrowProduct_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.borrowProduct_KeyPress);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
