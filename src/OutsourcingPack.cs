/*
 * Runs a handheld packing screen that collects product barcodes under one pack barcode and submits
 * them to a remote service. Entering a pack barcode and pressing Enter asks the service how many
 * items that pack may hold, then locks the pack field. Each product barcode entered after that is
 * checked by the service and, if accepted, is added to the top of the in-memory table shown in the
 * grid. The 'index' field is set by the grid's focus and cell events, and the delete button uses
 * it. Submitting serializes the whole table into XML and sends it in one call; success clears the
 * screen for the next pack.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace WelriBex
{
	public class OutsourcingPack : System.Windows.Forms.Form
	{
		#region 画面构造函数
		/// <summary>
		/// Service proxy used for all three server calls; every call returns a string array whose
		/// element 0 is a status code and element 1 is a message or a value.
		/// </summary>
		WelriBex.RalvodorWS.PDAServiceImplService myservice= new WelriBex.RalvodorWS.PDAServiceImplService();
		SerializeDataTable serializerdb = new SerializeDataTable();
		string userNo = string.Empty;
		/// <summary>
		/// Row number last selected in the grid; -1 means no selection, and it is reset to -1 after
		/// every delete.
		/// </summary>
		int index = -1;
		/// <summary>
		/// Scanned items for the current pack; it is bound to the grid, and the upload serializes
		/// it whole.
		/// </summary>
		DataTable dt = new DataTable();
		string snID = string.Empty;
		string wareHouse = string.Empty;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		#endregion

		public OutsourcingPack(string userno,string warehouse)
		{
			InitializeComponent();
			this.initForm(userno,warehouse);
		}

		/// <summary>
		/// Builds the table's seven columns in a fixed order, which the width settings and adddata
		/// both depend on; it is called once, from the constructor.
		/// </summary>
		public void initForm(string userno,string warehouse)
		{
			this.userNo = userno;
			this.wareHouse = warehouse;
			this.statusBar.Text = "当前用户：" + this.userNo + "|库存组织：" + this.wareHouse;
			DataColumn dc1 = new DataColumn("包装条码",typeof(string));
			DataColumn dc2 = new DataColumn("产品条码",typeof(string));
			DataColumn dc3 = new DataColumn("型号",typeof(string));
			DataColumn dc4 = new DataColumn("产品编码",typeof(string));
			DataColumn dc5 = new DataColumn("数量",typeof(string));
			DataColumn dc6 = new DataColumn("工单号",typeof(string));
			DataColumn dc7 = new DataColumn("描述",typeof(string));
			this.dt.Columns.Add(dc1);
			this.dt.Columns.Add(dc2);
			this.dt.Columns.Add(dc3);
			this.dt.Columns.Add(dc4);
			this.dt.Columns.Add(dc5);
			this.dt.Columns.Add(dc6);
			this.dt.Columns.Add(dc7);

			this.dataGrid1.DataSource = this.dt;
			DataGridTableStyle dts=new DataGridTableStyle();
			this.dataGrid1.TableStyles.Add(dts);
			// Widths are set by position, so they assume the column styles follow the order in
			// which the columns were added above.
			this.dataGrid1.TableStyles[0].GridColumnStyles[0].Width = 80;
			this.dataGrid1.TableStyles[0].GridColumnStyles[1].Width = 80;
			this.dataGrid1.TableStyles[0].GridColumnStyles[2].Width = 50;
			this.dataGrid1.TableStyles[0].GridColumnStyles[3].Width = 80;
			this.dataGrid1.TableStyles[0].GridColumnStyles[4].Width = 20;
			this.dataGrid1.TableStyles[0].GridColumnStyles[5].Width = 100;
			this.dataGrid1.TableStyles[0].GridColumnStyles[6].Width = 100;
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.label9 = new System.Windows.Forms.Label();
			this.canPackNum = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.clearAll = new System.Windows.Forms.Button();
			this.delete = new System.Windows.Forms.Button();
			this.upload = new System.Windows.Forms.Button();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.label6 = new System.Windows.Forms.Label();
			this.totalNum = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.snNo = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.packNo = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.SuspendLayout();
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label9.ForeColor = System.Drawing.Color.Red;
			this.label9.Location = new System.Drawing.Point(157, 73);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(17, 20);
			this.label9.Text = "个";
			// 
			// canPackNum
			// 
			this.canPackNum.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.canPackNum.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.canPackNum.Location = new System.Drawing.Point(110, 68);
			this.canPackNum.Name = "canPackNum";
			this.canPackNum.Size = new System.Drawing.Size(42, 20);
			this.canPackNum.Text = "0";
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label5.ForeColor = System.Drawing.Color.Red;
			this.label5.Location = new System.Drawing.Point(14, 73);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(90, 20);
			this.label5.Text = "可包装总数：";
			// 
			// clearAll
			// 
			this.clearAll.Location = new System.Drawing.Point(222, 211);
			this.clearAll.Name = "clearAll";
			this.clearAll.Size = new System.Drawing.Size(81, 35);
			this.clearAll.TabIndex = 45;
			this.clearAll.Text = "清空";
			this.clearAll.Click += new System.EventHandler(this.clearAll_Click);
			// 
			// delete
			// 
			this.delete.Location = new System.Drawing.Point(14, 211);
			this.delete.Name = "delete";
			this.delete.Size = new System.Drawing.Size(81, 35);
			this.delete.TabIndex = 44;
			this.delete.Text = "删除";
			this.delete.Click += new System.EventHandler(this.delete_Click);
			// 
			// upload
			// 
			this.upload.Location = new System.Drawing.Point(119, 211);
			this.upload.Name = "upload";
			this.upload.Size = new System.Drawing.Size(81, 35);
			this.upload.TabIndex = 43;
			this.upload.Text = "提交";
			this.upload.Click += new System.EventHandler(this.upload_Click);
			// 
			// dataGrid1
			// 
			this.dataGrid1.BackgroundColor = System.Drawing.Color.White;
			this.dataGrid1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.dataGrid1.Location = new System.Drawing.Point(3, 93);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(312, 116);
			this.dataGrid1.CurrentCellChanged += new System.EventHandler(this.dataGrid1_CurrentCellChanged);
			this.dataGrid1.GotFocus += new System.EventHandler(this.dataGrid1_GotFocus);
			this.dataGrid1.TabIndex = 42;
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label6.ForeColor = System.Drawing.Color.Red;
			this.label6.Location = new System.Drawing.Point(158, 53);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(20, 20);
			this.label6.Text = "个";
			// 
			// totalNum
			// 
			this.totalNum.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.totalNum.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.totalNum.Location = new System.Drawing.Point(110, 50);
			this.totalNum.Name = "totalNum";
			this.totalNum.Size = new System.Drawing.Size(42, 20);
			this.totalNum.Text = "0";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label4.ForeColor = System.Drawing.Color.Red;
			this.label4.Location = new System.Drawing.Point(14, 53);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(104, 20);
			this.label4.Text = "当前已包装总数：";
			// 
			// snNo
			// 
			this.snNo.Location = new System.Drawing.Point(87, 27);
			this.snNo.Name = "snNo";
			this.snNo.Size = new System.Drawing.Size(98, 23);
			this.snNo.TabIndex = 40;
			this.snNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.snNo_KeyDown);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(14, 30);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(90, 20);
			this.label2.Text = "产品条码：";
			// 
			// packNo
			// 
			this.packNo.Location = new System.Drawing.Point(87, 2);
			this.packNo.Name = "packNo";
			this.packNo.Size = new System.Drawing.Size(98, 23);
			this.packNo.TabIndex = 38;
			this.packNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.packNo_KeyDown);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(14, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(90, 20);
			this.label1.Text = "包装条码：";
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 246);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(318, 24);
			this.statusBar.Text = "statusBar1";
			// 
			// OutsourcingPack
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(318, 270);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.canPackNum);
			this.Controls.Add(this.label5);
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
			this.Name = "OutsourcingPack";
			this.Text = "外购机拼箱";
			this.Load += new System.EventHandler(this.outsourcingPack_Load);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.outsourcingPack_KeyPress);
			this.ResumeLayout(false);

		}
		#endregion


		#region 界面描述变量定义
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label canPackNum;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button clearAll;
		private System.Windows.Forms.Button delete;
		private System.Windows.Forms.Button upload;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label totalNum;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox snNo;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox packNo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.StatusBar statusBar;
		#endregion

		/// <summary>
		/// Refuses an empty table, serializes the rows and commits them. The outer catch covers
		/// failures of the service call, and the inner catch covers a malformed reply.
		/// </summary>
		private void upload_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(this.dt.Rows.Count == 0)
				{
					MessageBox.Show("无资料可上传！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
					this.snNo.Focus();
					return;
				}
				string[] nodeList = {"packNo","snNo"};
				string xml = this.serializerdb.SDataTable("secondaryPack",this.dt,nodeList,this.userNo,this.wareHouse,2);
				string[] revalue = myservice.outsourcingPackCommit(xml);
				try
				{
					// Both "W" and "S" clear the screen after the message, so a warning still
					// counts as a completed submission; any other code keeps the rows so the user
					// can retry.
					if(revalue[0] == "W")
					{
						MessageBox.Show(revalue[1].ToString(),"提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
						this.clearAll_Click(sender,e);
					}
					else if(revalue[0] == "S")
					{
						MessageBox.Show("数据提交成功！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
						this.clearAll_Click(sender,e);
					}
					else
					{
						MessageBox.Show(revalue[1].ToString(),"提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
					}
				}
				catch(Exception err)
				{
					MessageBox.Show("服务端返回数据异常！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
				}
			}
			catch(Exception err)
			{
				MessageBox.Show("设备网络连接异常！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// With no selection, a delete only works when the table holds exactly one row; otherwise
		/// it removes the selected row. Each removal lowers the packed count by one, and an index
		/// past the end does nothing.
		/// </summary>
		private void delete_Click(object sender, System.EventArgs e)
		{
			if(this.index == -1)
			{
				if(this.dt.Rows.Count == 1)
				{
					this.totalNum.Text = (int.Parse(this.totalNum.Text) - 1).ToString();
					this.dt.Rows.RemoveAt(0);
					this.dataGrid1.DataSource = this.dt;
					this.index = -1;
				}
				else
				{
					MessageBox.Show("请先选择要删除的行！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
				}
			}
			else if(this.index < this.dt.Rows.Count)
			{
				this.totalNum.Text = (int.Parse(this.totalNum.Text) - 1).ToString();
				this.dt.Rows.RemoveAt(this.index);
				this.dataGrid1.DataSource = this.dt;
				this.index = -1;
			}
		}

		private void dataGrid1_CurrentCellChanged(object sender, System.EventArgs e)
		{
			// Records the current row and highlights it so the delete button knows which row to
			// remove.
			this.index = ((DataGrid)sender).CurrentCell.RowNumber;
			if(((DataTable)dataGrid1.DataSource).Rows.Count>0)
			{
				((DataGrid)sender).Select(this.index);
			}
		}

		private void dataGrid1_GotFocus(object sender, System.EventArgs e)
		{
			this.index = ((DataGrid)sender).CurrentCell.RowNumber;
			if(((DataTable)dataGrid1.DataSource).Rows.Count>0)
			{
				((DataGrid)sender).Select(this.index);
			}
		}

		/// <summary>
		/// Called only after the service accepts a product. It rejects duplicates and rejects an
		/// item that would exceed the pack limit, then inserts the row at position 0 so the newest
		/// scan shows first.
		/// </summary>
		public void adddata(string[] row_data)
		{
			bool flag = this.checkPackNo();
			if(!flag)
			{
				MessageBox.Show("此产品已经在物列表中！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
				this.snNo.Text = "";
				this.snNo.Focus();
				return;
			}
			try
			{
				// Example: with totalNum 5 and canPackNum 5, 5 + 1 > 5 and the scan is refused;
				// with canPackNum 6 it is accepted and totalNum becomes 6.
				if(int.Parse(this.totalNum.Text) + 1 > int.Parse(this.canPackNum.Text))
				{
					MessageBox.Show("产品数量已超出可包装数量！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
					return;
				}
			}
			catch(Exception err)
			{
				MessageBox.Show("录入的数量格式不正确！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
			}
			this.totalNum.Text = (int.Parse(this.totalNum.Text) + 1).ToString();
			DataRow dr = this.dt.NewRow();
			dr["包装条码"] = this.packNo.Text;
			dr["产品条码"] = this.snNo.Text;
			// The reply's element 0 is the status code, so product details start at element 1 and
			// map in order to the last five columns.
			dr["型号"] = row_data[1];
			dr["产品编码"] = row_data[2];
			dr["数量"] = row_data[3];
			dr["工单号"] = row_data[4];
			dr["描述"] = row_data[5];
			this.dt.Rows.InsertAt(dr,0);
			this.snNo.SelectAll();
			this.snNo.Focus();
		}
		
		/// <summary>
		/// Returns false when the current product barcode text already appears in the product
		/// barcode column (index 1), comparing the text exactly, without trimming.
		/// </summary>
		private bool checkPackNo()
		{
			for(int i=0;i<this.dt.Rows.Count;i++)
			{
				if(this.dt.Rows[i][1].ToString() == this.snNo.Text)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// On Enter with a non-blank pack barcode, asks the service to validate the pack. On "E" it
		/// clears the field for a rescan; other unknown codes leave the screen unchanged.
		/// </summary>
		private void packNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if(this.packNo.Text.Trim() != "" && e.KeyCode == Keys.Enter)
				{
					string[] checkPackNo = {this.userNo,this.wareHouse,this.packNo.Text,"SP"};
					string[] revalue = myservice.outsourcingPackCheckPack(checkPackNo);
					try
					{
						if(revalue[0] == "E")
						{
							MessageBox.Show(revalue[1].ToString(),"提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
							this.packNo.Text = "";
							this.packNo.Focus();
						}
						else if(revalue[0] == "S")
						{
							this.canPackNum.Text = revalue[1].ToString();
							// Disabling the pack field is the signal snNo_KeyDown checks to know
							// that a pack limit has been loaded.
							this.packNo.Enabled = false;
							this.snNo.Focus();
						}
					}
					catch(Exception err)
					{
						MessageBox.Show("服务端返回数据异常！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
					}
				}
			}
			catch(Exception err)
			{
				MessageBox.Show("设备网络连接异常！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// On Enter, requires a validated pack and a product barcode that differs from the pack
		/// barcode before asking the service about the product.
		/// </summary>
		private void snNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if(this.snNo.Text.Trim() != "" && e.KeyCode == Keys.Enter)
				{
					if(this.packNo.Enabled == true)
					{
						MessageBox.Show("系统还未获取到可包装数量，请确认是否已录入包装箱号并按‘Enter’键确认！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
						return;
					}
					else if(this.snNo.Text.Trim() == this.packNo.Text.Trim())
					{
						MessageBox.Show("包装条码和产品条码不可为同一条码！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
						return;
					}
					else if(this.snNo.Text.Trim() == "")
					{
						MessageBox.Show("产品条码不可为空！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
						return;
					}
					else
					{
						string[] checkProductNo = {this.userNo,this.wareHouse,this.packNo.Text,this.snNo.Text};
						string[] revalue = myservice.outsourcingPackCheckProduct(checkProductNo);
						try
						{
							if(revalue[0] == "E")
							{
								MessageBox.Show(revalue[1].ToString(),"提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
								this.snNo.Text = "";
								this.snNo.Focus();
							}
							else if(revalue[0] == "S")
							{
								this.adddata(revalue);
							}
						}
						catch(Exception err)
						{
							MessageBox.Show("服务端返回数据异常！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
						}
					}
				}
			}
			catch(Exception err)
			{
				MessageBox.Show("设备网络连接异常！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
			}
		}

		private void clearData()
		{
			this.snNo.Text = "";
			this.snNo.Focus();
		}

		/// <summary>
		/// Resets counts, limit and rows and re-enables the pack field, returning the form to its
		/// initial state for a new pack.
		/// </summary>
		private void clearAll_Click(object sender, System.EventArgs e)
		{
			this.clearData();
			this.totalNum.Text = "0";
			this.canPackNum.Text = "0";
			this.packNo.Enabled = true;
			this.dt.Rows.Clear();
			this.dataGrid1.DataSource = this.dt;
			this.packNo.Text = "";
			this.packNo.Focus();
		}

		private void outsourcingPack_Load(object sender, System.EventArgs e)
		{
			// Lets the form see key presses before its controls do, so Escape closes the form from
			// any field.
			this.KeyPreview = true;
		}

		private void outsourcingPack_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar == (char)Keys.Escape)
			{
				this.Close();
			}
		}	

	}
}
