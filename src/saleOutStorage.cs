/*
 * Provides a picking-confirmation screen. The user enters a picking document number, which the web
 * service checks through pickingCheckNumber. The user then scans barcodes, and pickingScanBarcode
 * validates each one. Each accepted scan becomes a row in the DataTable dt, which is shown in
 * dataGrid1 with the newest row on top. The quantity is also added to the running total kept as
 * text in totalNum. Upload serializes dt through SerializeDataTable and sends it to pickingCommit,
 * and a reply of "S" or "W" clears the screen. initForm must run before any scan because it
 * creates the columns that adddata, checkPackNo and delete_Click reach by name and by position.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace WelriBex
{
	/// <summary>
	/// 产品出库
	/// </summary>
	public class saleOutStorage : System.Windows.Forms.Form
	{
		/// <summary>
		/// Service proxy. Its calls run synchronously on the UI thread, and every calling handler
		/// catches exceptions and shows a message box.
		/// </summary>
		private WelriBex.RalvodorWS.PDAServiceImplService myservice=new WelriBex.RalvodorWS.PDAServiceImplService();
		private SerializeDataTable serializerdb=new SerializeDataTable();
		private string userNo=string.Empty;
		/// <summary>
		/// Holds -1 when there is no selection. It is reset after every delete, so each further
		/// delete needs a fresh selection.
		/// </summary>
		private int index=-1;                                                              //DataGrid当前选中行
		/// <summary>
		/// Six string columns are added in initForm. Other code depends on their position: index 1
		/// is the quantity and index 3 is the serial number.
		/// </summary>
		private System.Data.DataTable dt=new DataTable();
		private string wareHouse=string.Empty;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox outNo;
		private System.Windows.Forms.TextBox snNo;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Its text must always be an integer string, because adds and deletes parse it with
		/// int.Parse. It tracks the sum of the quantity column.
		/// </summary>
		private System.Windows.Forms.Label totalNum;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Button upload;
		private System.Windows.Forms.Button delete;
		private System.Windows.Forms.Button clearAll;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public saleOutStorage(string userno,string warehouse)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Runs after InitializeComponent because it writes to statusBar and dataGrid1, which
			// only exist once that method has run.
			this.initForm(userno,warehouse);
		}

		#region 初始化
		//------------初始化-------------
		public void initForm(string userno,string warehouse)
		{
			userNo=userno;
			wareHouse=warehouse;
			statusBar.Text="当前用户："+userNo+"|"+"库存组织："+wareHouse;
			// This column order sets the positional indexes used elsewhere: [1] is the quantity
			// and [3] is the serial number.
			System.Data.DataColumn col1=new DataColumn("产品类别",typeof(string));
			System.Data.DataColumn col2=new DataColumn("数量",typeof(string));
			System.Data.DataColumn col3=new DataColumn("产品编码",typeof(string));
			System.Data.DataColumn col4=new DataColumn("序列号",typeof(string));
			System.Data.DataColumn col5=new DataColumn("搬运单",typeof(string));
			System.Data.DataColumn col6=new DataColumn("物料描述",typeof(string));			
			dt.Columns.Add(col1);
			dt.Columns.Add(col2);
			dt.Columns.Add(col3);
			dt.Columns.Add(col4);
			dt.Columns.Add(col5);
			dt.Columns.Add(col6);
			this.dataGrid1.DataSource=dt;
			DataGridTableStyle dtStyle=new DataGridTableStyle();
			dataGrid1.TableStyles.Add(dtStyle);
			// Widths are assigned by position and follow the column order above: 70, 30, 90, 80,
			// 60 and 100.
			this.dataGrid1.TableStyles[0].GridColumnStyles[0].Width=70;
			this.dataGrid1.TableStyles[0].GridColumnStyles[1].Width=30;
			this.dataGrid1.TableStyles[0].GridColumnStyles[2].Width=90;
			this.dataGrid1.TableStyles[0].GridColumnStyles[3].Width=80;
			this.dataGrid1.TableStyles[0].GridColumnStyles[4].Width=60;
			this.dataGrid1.TableStyles[0].GridColumnStyles[5].Width=100;
		}
		#endregion
		#region 文件上传
		//挑库单上传
		private void upload_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(dt.Rows.Count==0)
				{
					MessageBox.Show("无资料可上传！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
					return;
				}
				string[] dstStyle={"style","num","lotNo","snNo","outNo"};   //产品类别，数量，批次，产品条码，挑库单
				string json=serializerdb.SDataTable("saleOutStorage",dt,dstStyle,userNo,wareHouse,5);
				// In the reply, element [0] is a status code and element [1] is the message shown
				// for codes other than "S".
				string[] rtnMsg=myservice.pickingCommit(json);
				// A reply too short to index is caught by this inner catch, which reports bad
				// server data rather than a network error.
				try
				{
					// A "W" reply also clears the list, exactly as "S" does, after the server's
					// message is shown.
					if(rtnMsg[0]=="W")    //出现扣帐异常
					{
						MessageBox.Show(rtnMsg[1].ToString(),"提示信息",MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
						this.clearAll_Click(sender, e);
						return;
					}
					if(rtnMsg[0]=="S")    //数据提交执行成功
					{
						MessageBox.Show("数据提交成功！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
						this.clearAll_Click(sender, e);
						return;
					}
					// For any other code the rows are kept, so the user can submit again.
					MessageBox.Show(rtnMsg[1].ToString(),"提示信息",MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);  //其他异常
				}
				catch(Exception) 
				{
					MessageBox.Show("服务端返回数据异常！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
				}
			}
			catch(Exception) 
			{
				// Catches failures from both serialization and the service call.
				MessageBox.Show("设备网络连接异常！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
			}
		}
		#endregion
		#region 删除
		private void delete_Click(object sender, System.EventArgs e)
		{
			// With no selection, a table holding exactly one row is still deleted. With zero rows
			// or several rows, the user is asked to select one.
			if(this.index==-1)
			{				
				if(dt.Rows.Count==1)
				{
					// Subtracts the row's quantity from the total. For example, a total of 12
					// minus a row quantity of 5 gives 7.
					totalNum.Text=(int.Parse(totalNum.Text)-int.Parse(dt.Rows[0][1].ToString())).ToString();
					dt.Rows.RemoveAt(0);
					this.dataGrid1.DataSource=dt;
					index=-1;
				}
				else
				{				
					MessageBox.Show("请先选择要删除的行！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
				}
				return;
			}
			// A stale index at or beyond the row count makes the press do nothing, and index keeps
			// its value.
			if(index<dt.Rows.Count)
			{
				totalNum.Text=(int.Parse(totalNum.Text)-int.Parse(dt.Rows[index][1].ToString())).ToString();
				dt.Rows.RemoveAt(index);
				this.dataGrid1.DataSource=dt;
				index=-1;
			}
		}
		//行改变则保单击事件
		private void dataGrid1_CurrentCellChanged(object sender, System.EventArgs e)
		{
			// Records the row of the current cell, then highlights that whole row when the table
			// has rows.
			this.index=((DataGrid)sender).CurrentCell.RowNumber;
			if(((DataTable)this.dataGrid1.DataSource).Rows.Count>0)
			{
				((DataGrid)sender).Select(this.index);
			}
		}
		/// <summary>
		/// Does the same as CurrentCellChanged, so that focusing the grid also refreshes index.
		/// </summary>
		private void dataGrid1_GotFocus(object sender, System.EventArgs e)
		{
			this.index=((DataGrid)sender).CurrentCell.RowNumber;
			if(((DataTable)this.dataGrid1.DataSource).Rows.Count>0)
			{
				((DataGrid)sender).Select(this.index);
			}
		}
		#endregion
		#region 条码扫描处理
		//将条码增加到DataGrid
		public void adddata(string[] result)
		{
			// Rejects a serial number that is already in the list. Nothing is added and the
			// barcode box is cleared for the next scan.
			bool flag=this.checkPackNo();   //判断是否已经绑定过此产品	
			if(!flag)
			{
				MessageBox.Show("此产品已经在物列表中！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
				this.snNo.Text="";
				this.snNo.Focus();
				return;
			}
			// Quantity comes from result[1]. A non-integer value throws here, before any row is
			// added, and snNo_KeyDown's catch then shows the exception.
			this.totalNum.Text=(int.Parse(this.totalNum.Text)+int.Parse(result[1])).ToString();	   //统计数目			
			System.Data.DataRow rowNew=dt.NewRow();     //生成新行
			rowNew["搬运单"]=this.outNo.Text;
			rowNew["序列号"]=this.snNo.Text;
			rowNew["数量"]=result[1];
			rowNew["产品编码"]=result[2];
			rowNew["产品类别"]=result[3];
			rowNew["物料描述"]=result[4];
			// Inserting at position 0 puts the newest scan on top and shifts every existing row
			// down by one.
			dt.Rows.InsertAt(rowNew,0);
			// Selecting the text lets the next scan overwrite it.
			this.snNo.SelectAll();
			this.snNo.Focus();
		}
		//判断产品条码是否已经有绑定
		private bool checkPackNo()
		{
			// Compares against the serial column exactly as typed, without trimming.
			for(int i=0;i<dt.Rows.Count;i++)
			{
				if(dt.Rows[i][3].ToString()==this.snNo.Text)
				{
					return false;
				}
			}
			return true;
		}
		//挑库单触发
		private void outNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// Acts only on Enter with a non-blank number. An "E" reply clears the field, and
				// any code other than "E" or "S" leaves focus where it is.
				if(this.outNo.Text.Trim()!="" && e.KeyCode == Keys.Enter)
				{
					string[] param={this.userNo,this.wareHouse,this.outNo.Text};  //用户，库存组织，挑库单
					string[] rtnMsg=this.myservice.pickingCheckNumber(param);      //唯一性检验
					if(rtnMsg[0]=="E")    //服务端返回错误
					{
						MessageBox.Show(rtnMsg[1].ToString(),"提示信息",MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
						this.outNo.Text="";
						this.outNo.Focus();
						return;
					}
					if(rtnMsg[0]=="S")    //服务端返回成功
					{
						this.snNo.Focus();
					}
				}
			}
			catch(Exception)
			{
				MessageBox.Show("设备网络连接异常！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
			}
		}
		//产品条码触发
		private void snNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if(e.KeyCode == Keys.Enter)
				{
					// Only checks that the number is not blank here. The number itself is sent to
					// the server along with the barcode.
					if(this.outNo.Text.Trim()=="")
					{
						MessageBox.Show("挑库单号不可为空！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
						return;
					}
					if(this.snNo.Text.Trim()=="")
					{
						MessageBox.Show("条码栏位不可为空！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
						return;
					}
					string[] param={this.userNo,this.wareHouse,this.outNo.Text,this.snNo.Text};  //用户，库存组织，挑库单,条码
					string[] rtnMsg=this.myservice.pickingScanBarcode(param);      //唯一性检验
					if(rtnMsg[0]=="E")    //服务端返回错误
					{
						MessageBox.Show(rtnMsg[1].ToString(),"提示信息",MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
						this.snNo.Text="";
						this.snNo.Focus();
						return;
					}
					if(rtnMsg[0]=="S")    //服务端返回成功
					{
						// Passes the whole reply to adddata, which reads elements 1 through 4.
						this.adddata(rtnMsg);     //增加数据到DataGrid
					}
				}
			}
			catch(Exception ex) 
			{
				// Unlike the other handlers, this one shows the full exception text.
				MessageBox.Show(ex.ToString(),"提示信息",MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
			}
		}
		#endregion
		#region 页面清空
		//清空页面		
		private void clearAll_Click(object sender, System.EventArgs e)
		{
			// Resetting the total to "0" keeps later int.Parse calls valid. index is left
			// unchanged, and delete_Click's range check covers the now-empty table.
			this.snNo.Text="";
			this.outNo.Text="";
			this.totalNum.Text="0";
			this.dt.Rows.Clear();
			this.dataGrid1.DataSource=dt;
			this.outNo.Focus();
		}
		private void saleOutStorage_Load(object sender, System.EventArgs e)
		{
			// Without KeyPreview the form would not get the Escape key while a text box has focus.
			this.KeyPreview=true;
		}

		private void saleOutStorage_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar==(char)Keys.Escape)  
			{
				this.Close();
			}
		}

		#endregion 

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the components container only on an explicit dispose, then always calls the
			// base class.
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
			this.outNo = new System.Windows.Forms.TextBox();
			this.snNo = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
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
			this.label1.Location = new System.Drawing.Point(14, 17);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(131, 20);
			this.label1.Text = "挑库单号：";
			// 
			// outNo
			// 
			this.outNo.Location = new System.Drawing.Point(98, 14);
			this.outNo.Name = "outNo";
			this.outNo.Size = new System.Drawing.Size(105, 23);
			this.outNo.TabIndex = 2;
			this.outNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.outNo_KeyDown);
			// 
			// snNo
			// 
			this.snNo.Location = new System.Drawing.Point(98, 53);
			this.snNo.Name = "snNo";
			this.snNo.Size = new System.Drawing.Size(105, 23);
			this.snNo.TabIndex = 7;
			this.snNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.snNo_KeyDown);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(14, 56);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(81, 20);
			this.label3.Text = "条码：";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label4.ForeColor = System.Drawing.Color.Red;
			this.label4.Location = new System.Drawing.Point(14, 88);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(104, 20);
			this.label4.Text = "当前成品总个数：";
			// 
			// totalNum
			// 
			this.totalNum.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.totalNum.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.totalNum.Location = new System.Drawing.Point(112, 82);
			this.totalNum.Name = "totalNum";
			this.totalNum.Size = new System.Drawing.Size(72, 20);
			this.totalNum.Text = "0";
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label6.ForeColor = System.Drawing.Color.Red;
			this.label6.Location = new System.Drawing.Point(190, 88);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(43, 20);
			this.label6.Text = "个";
			// 
			// dataGrid1
			// 
			this.dataGrid1.BackgroundColor = System.Drawing.Color.White;
			this.dataGrid1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.dataGrid1.Location = new System.Drawing.Point(14, 105);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(288, 94);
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
			this.clearAll.Location = new System.Drawing.Point(221, 205);
			this.clearAll.Name = "clearAll";
			this.clearAll.Size = new System.Drawing.Size(81, 35);
			this.clearAll.TabIndex = 22;
			this.clearAll.Text = "清空";
			this.clearAll.Click += new System.EventHandler(this.clearAll_Click);
			// 
			// saleOutStorage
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
			this.Controls.Add(this.label3);
			this.Controls.Add(this.outNo);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.statusBar);
			this.Name = "saleOutStorage";
			this.Text = "挑库确认";
			this.Load += new System.EventHandler(this.saleOutStorage_Load);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.saleOutStorage_KeyPress);
			this.ResumeLayout(false);
		}
		#endregion

		


	}
}
