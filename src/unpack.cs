/*
 * Lets a user unpack items from a package on a small form: the package barcode is entered, each
 * product barcode is checked through the packagingUnpack web service call, and each accepted
 * product becomes a row in an in-memory DataTable shown in the grid. The whole table is then
 * serialized and sent through packagingUnpackCommit. The table dt, the running total label, the
 * selected row index and the per-scan values snID and snNum are shared by the key handlers,
 * adddata, delete and clear. Entry goes in order: package barcode, then product barcode, then a
 * quantity only when the service reply asks for one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using WelriBex.RalvodorWS;


namespace WelriBex
{
	public class unPack : System.Windows.Forms.Form
	{
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox packNo;
		private System.Windows.Forms.TextBox snNo;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox num;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Button upload;
		private System.Windows.Forms.Button delete;
		private System.Windows.Forms.Button clearAll;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label totalNum;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// One web service proxy, used both for the per-scan check and for the final commit.
		/// </summary>
		private RalvodorWS.PDAServiceImplService myservice = new RalvodorWS.PDAServiceImplService();
		private SerializeDataTable serializerdb = new SerializeDataTable();
		private string userNo = string.Empty;
		/// <summary>
		/// Row of dt picked in the grid, or -1 when none; set by the grid handlers and reset to -1
		/// after each delete.
		/// </summary>
		private int index=-1;
		/// <summary>
		/// Product code from the last successful check; adddata writes it into the row and then
		/// clears it.
		/// </summary>
		private string snID=string.Empty;
		/// <summary>
		/// Quantity the service returned for the barcode type that needs manual entry; 0 means none
		/// was fetched, which num_KeyDown rejects.
		/// </summary>
		private int snNum=0;
		/// <summary>
		/// Holds every row to upload; rows are added only by adddata and sent all at once by
		/// upload_Click.
		/// </summary>
		private DataTable dt = new DataTable();
		private string wareHouse=string.Empty;
		public unPack(string userno,string warehouse)
		{
			InitializeComponent();
			initForm(userno,warehouse);
		}
		/// <summary>
		/// 初始化控件信息,userno代表获取到的user号
		/// </summary>
		public void initForm(string userno,string warehouse)
		{
			userNo=userno;
			wareHouse=warehouse;
			this.statusBar.Text="当前用户："+ userNo+"|库存组织："+wareHouse;
			// Four string columns in order: package barcode, product serial, product code,
			// quantity. Other methods read them by position (1 for the duplicate check, 3 for the
			// quantity), so reordering them would break those lookups.
			DataColumn column1 = new DataColumn("包装条码",typeof(string));               //栏位1
			DataColumn column2 = new DataColumn("产品序列号",typeof(string));                         //栏位2
			DataColumn column3 = new DataColumn("产品编码",typeof(string));  //栏位3
			DataColumn column4 = new DataColumn("数量",typeof(string));  //栏位4

			dt.Columns.Add(column1);
			dt.Columns.Add(column2);
			dt.Columns.Add(column3);
			dt.Columns.Add(column4);
			dataGrid1.DataSource = dt;
			DataGridTableStyle ds1= new DataGridTableStyle();
			this.dataGrid1.TableStyles.Add(ds1);
			// Widths are set by position, so they follow the column order added above.
			dataGrid1.TableStyles[0].GridColumnStyles[0].Width = 100;
			dataGrid1.TableStyles[0].GridColumnStyles[1].Width = 100;
			dataGrid1.TableStyles[0].GridColumnStyles[2].Width = 100;
			dataGrid1.TableStyles[0].GridColumnStyles[3].Width = 40;
		}
		private void upload_Click(object sender, System.EventArgs e)
		{
			try
			{
				
				// An empty table is never sent; focus goes back to the product field instead.
				if (dt.Rows.Count==0)
				{
					System.Windows.Forms.MessageBox.Show("无资料可上传！","提示信息" ,MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
					snNo.Focus();
					return;
				}

				string[] bindCoumns = {"packNo","snNo","snID","num"};
				// All rows are turned into one string together with the user and warehouse; the
				// four bind names are given in the same order as dt's columns.
				string data = serializerdb.SDataTable("secondaryPack",dt,bindCoumns,userNo,wareHouse,4);
				string[] returnInfo = myservice.packagingUnpackCommit(data);
				// This inner try catches a malformed reply, such as an array with fewer than two
				// entries. The outer catch covers a failure of the service call itself.
				try
				{
					// Both "W" and "S" clear the whole form because the server took the data. Any
					// other code keeps the rows so the user can correct them and retry.
					if (returnInfo[0]=="W")
					{
						System.Windows.Forms.MessageBox.Show(returnInfo[1].ToString(),"提示信息" ,MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
						clearAll_Click(sender,e);
						return;
					}
					else if (returnInfo[0]=="S")
					{
						System.Windows.Forms.MessageBox.Show("数据提交成功！","提示信息" ,MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
						clearAll_Click(sender,e);
						return;
					}
					else
					{
						System.Windows.Forms.MessageBox.Show(returnInfo[1].ToString(),"提示信息" ,MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
						return;
					}
				}
				catch(System.Exception ex)
				{
					System.Windows.Forms.MessageBox.Show("服务端返回数据异常！","提示信息" ,MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
				}
			}
			catch(System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("设备网络连接异常！","提示信息" ,MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
			}						
		}

		private void delete_Click(object sender, System.EventArgs e)
		{
			// With no row picked, a single remaining row is deleted anyway; with more rows the
			// user must pick one first.
			if(index==-1)
			{
				if(dt.Rows.Count==1)
				{									
					// The row's quantity is taken off the running total; for example, a total of 5
					// minus a row quantity of 2 shows 3.
					totalNum.Text=(int.Parse(totalNum.Text)-int.Parse(dt.Rows[0][3].ToString())).ToString();
					dt.Rows.RemoveAt(0);
					dataGrid1.DataSource=dt;		
					index=-1;
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("请先选择要删除的行！","提示信息" ,MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
				}				
			}
			else
			{
				// Guards against an index that no longer fits the table.
				if (index< dt.Rows.Count)
				{					
					totalNum.Text=(int.Parse(totalNum.Text)-int.Parse(dt.Rows[index][3].ToString())).ToString();
					dt.Rows.RemoveAt(index);
					dataGrid1.DataSource=dt;	
					index=-1;
				}
			}			
		}

		private void dataGrid1_CurrentCellChanged(object sender, System.EventArgs e)
		{
			// Both this handler and GotFocus record the row, so delete works whether the user
			// clicks a cell or just moves into the grid.
			index = ((DataGrid)sender).CurrentCell.RowNumber;
			if (((DataTable)this.dataGrid1.DataSource).Rows.Count >0)
			{
				((DataGrid)sender).Select(index);
			}
		}

		private void dataGrid1_GotFocus(object sender, System.EventArgs e)
		{
			index = ((DataGrid)sender).CurrentCell.RowNumber;
			if (((DataTable)this.dataGrid1.DataSource).Rows.Count >0)
			{
				((DataGrid)sender).Select(index);
			}
		}

		public void adddata()
		{
			// A serial already in the table is refused, and no total or row changes.
			bool flag=checkPackNo();				 
			if(flag==false)
			{
				System.Windows.Forms.MessageBox.Show("此产品已经在物列表中！","提示信息" ,MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
				snNo.Text="";
				snNo.Focus();
				return;
			}
			
			// If num.Text does not parse, the exception goes to the caller's catch: the "server
			// data" message from snNo_KeyDown, or the "quantity format" message from num_KeyDown.
			totalNum.Text=(int.Parse(totalNum.Text)+int.Parse(num.Text)).ToString();
			DataRow newRow = dt.NewRow();
			newRow["包装条码"] = packNo.Text;
			newRow["产品序列号"] = snNo.Text;
			newRow["产品编码"] = snID;
			newRow["数量"] = num.Text;
			// The newest row is placed at the top of the grid.
			dt.Rows.InsertAt(newRow,0);				//数据插入第一行
			num.Text="";
			// Clears the per-scan values so the next product needs a fresh service check.
			snNum=0;
			snID="";
			snNo.SelectAll();
			snNo.Focus();
			
		}
		/// <summary>
		/// 检验产品是否已在数据表中
		/// </summary>
		private bool checkPackNo()
		{
			// Compares the serial column with the untrimmed field text; the first match returns
			// false.
			for (int i=0;i<dt.Rows.Count;i++)
			{
				if(dt.Rows[i][1].ToString()==this.snNo.Text)
				{
					return false;
				}				
			}			
			return true;
		}

		private void packNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				
				// Enter in a non-blank package field moves on to the product field.
				if (packNo.Text.Trim()!="" && e.KeyCode == Keys.Enter)
				{
					snNo.Focus();
				}
			}
			catch(System.Exception ex)
			{
			}	
		}

		private void snNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == Keys.Enter)
				{
					if (packNo.Text.Trim()!="" && snNo.Text.Trim()!="")
					{
						// The same barcode in both fields is refused before any service call.
						if(snNo.Text.Trim()==packNo.Text.Trim())
						{
							System.Windows.Forms.MessageBox.Show("包装条码和产品条码不可为同一条码！","提示信息" ,MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
							return;
						}			
						//将产品序列号+包装箱号+user+wareHouse传WEBSERVICE进行产品校验
						string[] data = {userNo,wareHouse,packNo.Text,snNo.Text};
						// The request array holds user, warehouse, package barcode and product
						// barcode, in that order.
						string[] returnInfo = myservice.packagingUnpack(data);

						try
						{
							// Reply layout as used here: [0] status, [1] message or product code,
							// [2] quantity, [3] barcode type.
							if (returnInfo[0]=="E")   //产品异常情况处理
							{
								System.Windows.Forms.MessageBox.Show(returnInfo[1].ToString(),"提示信息" ,MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
								snNo.Text="";
								snNo.Focus();
								return;			

							}
							else if (returnInfo[0]=="S")
							{
								snID = returnInfo[1].ToString();
								// First barcode type: a single unit, so quantity 1 is added at
								// once.
								if(returnInfo[3]=='N'+"X"+"_"+'B'+"A"+"R"+"C"+"O"+"D"+"E")  //1-1不用输入数量直接插入
								{
									num.Text="1";
									adddata();
								}
								else if(returnInfo[3]=='W'+"X"+"_"+'B'+"A"+"R"+"C"+"O"+"D"+"E")   //外销条码，需输入数量
								{
									snNum = int.Parse(returnInfo[2].ToString());
									num.Focus();
								}
								else
								{
									// Any other barcode type uses the returned quantity unchanged.
									num.Text=returnInfo[2].ToString();
									adddata();
								
								}

							}
						}
						catch(System.Exception ex)
						{
							System.Windows.Forms.MessageBox.Show("服务端返回数据异常！","提示信息" ,MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
						}
						// A status other than "E" or "S" adds nothing and shows nothing.
						return;
					}	
					System.Windows.Forms.MessageBox.Show("包装条码和产品条码均不可为空！","提示信息" ,MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);						
				}
			}
			catch(System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("设备网络连接异常！","提示信息" ,MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
			}	
		}

		/// <summary>
		/// 清除数据
		/// </summary>
		private void clearData()
		{
			this.snNo.Text="";
			this.num.Text="";
			this.snNo.Focus();			
		}


		private void num_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == Keys.Enter)
				{
					if(packNo.Text.Trim()=="")
					{
						System.Windows.Forms.MessageBox.Show("包装条码不可为空！","提示信息" ,MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
						return;
					}
					if(snNo.Text.Trim()=="")
					{
						System.Windows.Forms.MessageBox.Show("产品条码不可为空！","提示信息" ,MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
						return;
					}
					// snNum is still 0 unless the last check took the manual-quantity branch.
					if(snNum==0)
					{
						System.Windows.Forms.MessageBox.Show("未获取到外销条码的数量，请确认操作是否正确！","提示信息" ,MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
						return;
					}

					if(num.Text.Trim()=="")
					{
						System.Windows.Forms.MessageBox.Show("数量栏位不可为空！","提示信息" ,MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
						return;
					}
					// The entry is checked against the available quantity: with snNum 10, an entry
					// of 12 is refused and 10 is accepted. Text that does not parse goes to the
					// format message below.
					if(int.Parse(num.Text)>snNum)
					{
						System.Windows.Forms.MessageBox.Show("拆包数量超过了产品数量！","提示信息" ,MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
						num.Text="";
						num.Focus();
						return;
					}
					adddata();
				}
			}
			catch(System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("录入的数量格式不正确！","提示信息" ,MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
			}	
		}

		private void clearAll_Click(object sender, System.EventArgs e)
		{
			// Resets everything, including the package barcode and the total; upload_Click calls
			// this after the server accepts a commit.
			this.snNo.Text = "";
			this.packNo.Text = "";
			this.totalNum.Text = "0";
			this.num.Text = "";
			snID="";
			snNum=0;
			dt.Rows.Clear();
			dataGrid1.DataSource = dt;	
			packNo.Focus();
		}

		private void unPack_Load(object sender, System.EventArgs e)
		{
			// KeyPreview lets the form see Escape before the focused control does.
			this.KeyPreview = true;
		}

		private void unPack_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Escape closes the form, and any rows that were not uploaded are lost.
			if(e.KeyChar == (char)Keys.Escape)
			{
				this.Close();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.label1 = new System.Windows.Forms.Label();
			this.packNo = new System.Windows.Forms.TextBox();
			this.snNo = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.num = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.upload = new System.Windows.Forms.Button();
			this.delete = new System.Windows.Forms.Button();
			this.clearAll = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.totalNum = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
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
			this.label1.Location = new System.Drawing.Point(15, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(90, 20);
			this.label1.Text = "包装条码：";	
			// 
			// packNo
			// 
			this.packNo.Location = new System.Drawing.Point(88, 7);
			this.packNo.Name = "packNo";
			this.packNo.Size = new System.Drawing.Size(105, 23);
			this.packNo.TabIndex = 2;			
			this.packNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.packNo_KeyDown);
			// 
			// snNo
			// 
			this.snNo.Location = new System.Drawing.Point(88, 36);
			this.snNo.Name = "snNo";
			this.snNo.Size = new System.Drawing.Size(105, 23);
			this.snNo.TabIndex = 4;			
			this.snNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.snNo_KeyDown);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(15, 39);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(90, 20);
			this.label2.Text = "产品条码：";	
			// 
			// num
			// 
			this.num.Location = new System.Drawing.Point(249, 36);
			this.num.Name = "num";
			this.num.Size = new System.Drawing.Size(43, 23);
			this.num.TabIndex = 7;			
			this.num.KeyDown += new System.Windows.Forms.KeyEventHandler(this.num_KeyDown);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(208, 39);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(81, 20);
			this.label3.Text = "数量：";		
			// 
			// dataGrid1
			// 
			this.dataGrid1.BackgroundColor = Color.White;
			this.dataGrid1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.dataGrid1.Location = new System.Drawing.Point(14, 84);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(288, 121);
			this.dataGrid1.TabIndex = 13;
			this.dataGrid1.CurrentCellChanged += new System.EventHandler(this.dataGrid1_CurrentCellChanged);
			this.dataGrid1.GotFocus += new System.EventHandler(this.dataGrid1_GotFocus);
			// 
			// upload
			// 
			this.upload.Location = new System.Drawing.Point(118, 211);
			this.upload.Name = "upload";
			this.upload.Size = new System.Drawing.Size(81, 35);
			this.upload.TabIndex = 14;
			this.upload.Text = "拆包";
			this.upload.Click += new System.EventHandler(this.upload_Click);
			// 
			// delete
			// 
			this.delete.Location = new System.Drawing.Point(14, 211);
			this.delete.Name = "delete";
			this.delete.Size = new System.Drawing.Size(81, 35);
			this.delete.TabIndex = 15;
			this.delete.Text = "删除";
			this.delete.Click += new System.EventHandler(this.delete_Click);
			// 
			// clearAll
			// 
			this.clearAll.Location = new System.Drawing.Point(221, 211);
			this.clearAll.Name = "clearAll";
			this.clearAll.Size = new System.Drawing.Size(81, 35);
			this.clearAll.TabIndex = 23;
			this.clearAll.Text = "清空";
			this.clearAll.Click += new System.EventHandler(this.clearAll_Click);
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label6.ForeColor = System.Drawing.Color.Red;
			this.label6.Location = new System.Drawing.Point(170, 63);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(23, 20);
			this.label6.Text = "个";
			// 
			// totalNum
			// 
			this.totalNum.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.totalNum.ForeColor = System.Drawing.Color.FromArgb(0,0,192);
			this.totalNum.Location = new System.Drawing.Point(115, 60);
			this.totalNum.Name = "totalNum";
			this.totalNum.Size = new System.Drawing.Size(56, 20);
			this.totalNum.Text = "0";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label4.ForeColor = System.Drawing.Color.Red;
			this.label4.Location = new System.Drawing.Point(16, 63);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(104, 20);
			this.label4.Text = "当前已拆包总数：";			
			// 
			// unPack
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(318, 270);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.totalNum);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.clearAll);
			this.Controls.Add(this.delete);
			this.Controls.Add(this.upload);
			this.Controls.Add(this.dataGrid1);
			this.Controls.Add(this.num);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.snNo);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.packNo);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.statusBar);			
			this.Name = "unPack";
			this.Text = "拆包";
			this.Load += new System.EventHandler(this.unPack_Load);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.unPack_KeyPress);
			this.ResumeLayout(false);
		}
		#endregion

	}
}
