/*
 * A handheld packing form that fills one package with scanned products and then commits it through
 * a web service. The operator first enters a package barcode; the service returns how many units
 * fit, and the package field is disabled. Each product barcode is then checked by the service and
 * added as a row to a local DataTable, and a running total is kept in the totalNum label. Upload
 * serializes the table and commits it. Clear All resets everything and re-enables the package
 * field, so the next package must be looked up before any product scan.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace WelriBex
{
	public class secondaryPack : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Service proxy for three calls: package lookup, product lookup and commit. Each returns a
		/// string array whose first element is a status code and whose second element is a message
		/// or a value.
		/// </summary>
		private WelriBex.RalvodorWS.PDAServiceImplService myservice = new WelriBex.RalvodorWS.PDAServiceImplService();
		private SerializeDataTable serializerdb = new SerializeDataTable();
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox packNo;
		private System.Windows.Forms.TextBox snNo;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox num;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Its text is the running sum of the quantities in dt and is re-read with int.Parse each
		/// time: adddata adds to it, delete subtracts from it, and clearAll sets it to "0".
		/// </summary>
		private System.Windows.Forms.Label totalNum;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Button upload;
		private System.Windows.Forms.Button delete;
		private System.Windows.Forms.Button clearAll;
		private string userNo = String.Empty;
		/// <summary>
		/// Grid row last made current; -1 means none, and every delete sets it back to -1.
		/// </summary>
		int index = -1;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label defaultNum;
		/// <summary>
		/// Rows not yet committed. Other methods read serial and quantity by position (columns 1
		/// and 3), so the column order set in initForm matters.
		/// </summary>
		private System.Data.DataTable dt = new System.Data.DataTable();
		/// <summary>
		/// Product code from the last successful product lookup; adddata copies it into the next
		/// row.
		/// </summary>
		private string snID = String.Empty;
		private string wareHouse = String.Empty;
		private System.Windows.Forms.CheckBox unfreeze;
		private System.Windows.Forms.Label label5;
		/// <summary>
		/// Capacity returned by the package lookup; adddata compares totalNum plus the new quantity
		/// against it.
		/// </summary>
		private System.Windows.Forms.Label canPackNum;
		private System.Windows.Forms.Label label9;

		public secondaryPack(string userno,string warehouse)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// Must run after InitializeComponent, because it writes to the status bar and grid
			// created there.
			this.initForm(userno,warehouse);
		}
		/// <summary>
		/// Adds the four named columns to dt, so call it once per instance; a second call would add
		/// names dt already holds, which DataTable rejects.
		/// </summary>
		public void initForm(string userno,string warehouse)
		{
			userNo = userno;
			wareHouse = warehouse;
			statusBar.Text = "当前用户："+userNo+"|库存组织："+wareHouse;

			System.Data.DataColumn dc1=new System.Data.DataColumn("包装条码",typeof(System.String));
			System.Data.DataColumn dc2=new System.Data.DataColumn("产品序列号",typeof(System.String));
			System.Data.DataColumn dc3=new System.Data.DataColumn("产品编码",typeof(System.String));
			System.Data.DataColumn dc4=new System.Data.DataColumn("数量",typeof(System.String));

			this.dt.Columns.Add(dc1);
			this.dt.Columns.Add(dc2);
			this.dt.Columns.Add(dc3);
			this.dt.Columns.Add(dc4);

			dataGrid1.DataSource = dt;

			System.Windows.Forms.DataGridTableStyle tableStyle = new System.Windows.Forms.DataGridTableStyle();
			this.dataGrid1.TableStyles.Add(tableStyle);

			// Pixel widths for the package barcode, serial, product code and quantity columns, in
			// that order.
			dataGrid1.TableStyles[0].GridColumnStyles[0].Width = 100;
			dataGrid1.TableStyles[0].GridColumnStyles[1].Width = 100;
			dataGrid1.TableStyles[0].GridColumnStyles[2].Width = 100;
			dataGrid1.TableStyles[0].GridColumnStyles[3].Width = 40;

		}

		private void upload_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(dt.Rows.Count == 0)
				{
					MessageBox.Show("无资料可上传！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
					snNo.Focus();
					return;
				}
				
				// Field names for dt's four columns, matched by position.
				string[] head = new string[]{"packNo","snNo","snID","num"};
				string enc = serializerdb.SDataTable("secondaryPack",dt,head,userNo,wareHouse,4);
				
				string[] result = myservice.packagingCommit(enc,this.getFreezeStatus());

				try
				{
					// "W" shows the server's message but clears the form like "S". Any other code
					// only shows the message and keeps the rows so the upload can be retried.
					if(result[0] == "W")
					{
						MessageBox.Show(result[1].ToString(),"提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
						this.clearAll_Click(sender,e);
					}
					else if(result[0] == "S")
					{
						MessageBox.Show("数据提交成功！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
						this.clearAll_Click(sender,e);
					}
					else
					{
						MessageBox.Show(result[1].ToString(),"提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
					}
				}
				catch(Exception ex)
				{
					ex.ToString();
					MessageBox.Show("服务端返回数据异常！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
				}
			}
			catch(Exception ex)
			{
				ex.ToString();
				MessageBox.Show("设备网络连接异常！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
			}
		}
		/// <summary>
		/// If no row is selected, a lone row is removed without asking; for example, one row of
		/// quantity 5 turns a total of 5 into 0. If a row is selected, its quantity is subtracted
		/// and the row removed. A stale index at or beyond the row count does nothing.
		/// </summary>
		private void delete_Click(object sender, System.EventArgs e)
		{
			if(this.index == -1)
			{
				if(this.dt.Rows.Count == 1)
				{
					totalNum.Text = (int.Parse(totalNum.Text) - int.Parse(this.dt.Rows[0][3].ToString())).ToString();
					this.dt.Rows.RemoveAt(0);
					this.dataGrid1.DataSource = dt;
					this.index = -1;
				}
				else
				{
					MessageBox.Show("请先选择要删除的行！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
				}
			}
			else
			{
				if(this.index < this.dt.Rows.Count)
				{
					totalNum.Text = (int.Parse(totalNum.Text) - int.Parse(this.dt.Rows[index][3].ToString())).ToString();
					this.dt.Rows.RemoveAt(index);
					this.dataGrid1.DataSource = dt;
					this.index = -1;
				}
			}
		}

		private void dataGrid1_CurrentCellChanged(object sender, System.EventArgs e)
		{
			// Keeps the current grid row number so delete_Click knows which dt row to remove, and
			// highlights that row when the table has rows.
			index = ((DataGrid)sender).CurrentCell.RowNumber;
			if(((DataTable)dataGrid1.DataSource).Rows.Count > 0)
			{
				((DataGrid)sender).Select(index);
			}
		}

		private void dataGrid1_GotFocus(object sender, System.EventArgs e)
		{
			index = ((DataGrid)sender).CurrentCell.RowNumber;
			if(((DataTable)dataGrid1.DataSource).Rows.Count > 0)
			{
				((DataGrid)sender).Select(index);
			}
		}

		/// <summary>
		/// Checks run in order: duplicate serial, then capacity, then the row is added. An isFlag
		/// of "Y" skips the capacity check. Example: total 8, quantity 3, capacity 10 gives 11 &gt;
		/// 10, so the row is rejected unless isFlag is "Y". A non-numeric quantity or total reaches
		/// the format-error message.
		/// </summary>
		public void adddata(string isFlag)
		{
			//校验序列号是否为重复录入
			bool flag = this.checkPackNo();

			if(!flag)
			{
				MessageBox.Show("此产品已经在物列表中！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
				snNo.Text = "";
				snNo.Focus();
				return;
			}
			try
			{
				if((int.Parse(totalNum.Text) + int.Parse(num.Text)) > int.Parse(canPackNum.Text) && isFlag != "Y")
				{
					MessageBox.Show("产品数量已超出可包装数量！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
					return;
				}
			}
			catch(Exception ex)
			{
				ex.ToString();
				MessageBox.Show("录入的数量格式不正确！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
				return;
			}
			// These values were already parsed above, so these parses do not fail.
			totalNum.Text = (int.Parse(totalNum.Text) + int.Parse(num.Text)).ToString();
			
			DataRow dr_new = dt.NewRow();

			dr_new["包装条码"] = this.packNo.Text;
			dr_new["产品序列号"] = this.snNo.Text;
			dr_new["产品编码"] = this.snID;
			dr_new["数量"] = this.num.Text;
						
			// Newest row goes first; delete_Click treats grid row numbers as dt positions.
			dt.Rows.InsertAt(dr_new,0);


			num.Text = "";
			snNo.SelectAll();
			snNo.Focus();
		}

		/// <summary>
		/// Returns false when snNo's text exactly equals the serial column of any row. The
		/// comparison is case-sensitive and untrimmed.
		/// </summary>
		private bool checkPackNo()
		{
			for(int i = 0;i < this.dt.Rows.Count;i++)
			{
				if(this.dt.Rows[i][1].ToString() == this.snNo.Text)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Enter with a non-blank package barcode looks it up. On "S" the capacity is stored and
		/// packNo is disabled, which snNo_KeyDown treats as proof the lookup succeeded. On "E" the
		/// field is cleared. Other codes do nothing.
		/// </summary>
		private void packNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if((packNo.Text.Trim() != "") && (e.KeyCode == Keys.Enter))
				{
					string[] str = new string[]{userNo,wareHouse,this.packNo.Text,"SP"};
					string[] rstr = myservice.packagingPackBarcode(str);
					
					try
					{
						if(rstr[0] == "E")
						{
							MessageBox.Show(rstr[1].ToString(),"提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
							this.packNo.Text = "";
							this.packNo.Focus();
							return;
						}
						if(rstr[0] == "S")
						{
							this.canPackNum.Text = rstr[1].ToString();
							this.packNo.Enabled = false;
							this.snNo.Focus();
						}
					}
					catch(Exception ex)
					{
						ex.ToString();
						MessageBox.Show("服务端返回数据异常！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
					}

				}
			}
			catch(Exception ex)
			{
				ex.ToString();
				MessageBox.Show("设备网络连接异常！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
			}

		}

		private void snNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if((snNo.Text.Trim() != "") && (e.KeyCode == Keys.Enter))
				{
					if(packNo.Enabled)
					{
						MessageBox.Show("系统还未获取到可包装数量，请确认是否已录入包装箱号并按‘Enter’键确认！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
						return;
					}
					// A package barcode scanned again into the product field is refused before any
					// service call.
					if(snNo.Text.Trim() == packNo.Text.Trim())
					{
						MessageBox.Show("包装条码和产品条码不可为同一条码！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
						return;
					}
					string[] str = new string[]{userNo,wareHouse,this.packNo.Text,this.snNo.Text,this.getFreezeStatus()};

					string[] rstr = myservice.packagingWIPBarcode(str);

					try
					{
						if(rstr[0] == "E")
						{
							MessageBox.Show(rstr[1].ToString(),"提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
							this.snNo.Text = "";
							this.snNo.Focus();
							return;
						}
						// On success, elements 1 to 4 are the product code, the default quantity,
						// the barcode type, and the flag passed to adddata as isFlag. "WX_BARCODE"
						// waits for a typed quantity; any other type is added at once with the
						// default quantity.
						if(rstr[0] == "S")
						{
							snID = rstr[1];
							defaultNum.Text = rstr[2];
							if(rstr[3] == "NX_BARCODE")
							{
								num.Text = rstr[2];
								adddata(rstr[4]);
							}
							else if(rstr[3] == "WX_BARCODE")
							{
								num.Focus();
							}
							else
							{
								num.Text = rstr[2];
								adddata(rstr[4]);
							}
						}
					}
					catch(Exception ex)
					{
						ex.ToString();
						MessageBox.Show("服务端返回数据异常！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
					}

				}
			}
			catch(Exception ex)
			{
				ex.ToString();
				MessageBox.Show("设备网络连接异常！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
			}
		}
		/// <summary>
		/// The unfreeze checkbox as "Y" or "N". It is sent with the product lookup and the commit,
		/// and num_KeyDown uses it as isFlag, so checking it lifts the capacity limit for typed
		/// quantities.
		/// </summary>
		private string getFreezeStatus()
		{
			string freeze = String.Empty;
			if(unfreeze.Checked)
			{
				freeze = "Y";
			}
			else
			{
				freeze = "N";
			}
			return freeze;
		}
		/// <summary>
		/// Clears only the entry fields and the checkbox; rows, totals and the package barcode
		/// stay.
		/// </summary>
		private void clearData()
		{
			snNo.Text = "";
			num.Text = "";
			snNo.Focus();
			unfreeze.Checked = false;
		}
		/// <summary>
		/// Needs all three fields non-blank before adding; any exception here is swallowed without
		/// a message.
		/// </summary>
		private void num_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if(e.KeyCode == Keys.Enter)
				{
					if(packNo.Text.Trim() == "")
					{
						MessageBox.Show("包装条码不可为空！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
						return;
					}
					if(snNo.Text.Trim() == "")
					{
						MessageBox.Show("产品条码不可为空！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
						return;
					}
					if(num.Text.Trim() == "")
					{
						MessageBox.Show("数量栏位不可为空！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
						return;
					}
					this.adddata(this.getFreezeStatus());
				}
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
		}

		/// <summary>
		/// Restores the starting state after a commit or on request; re-enabling packNo forces a
		/// new package lookup before product scans are accepted.
		/// </summary>
		private void clearAll_Click(object sender, System.EventArgs e)
		{
			this.clearData();
			defaultNum.Text = "1";
			totalNum.Text = "0";
			this.canPackNum.Text = "0";
			packNo.Enabled = true;
			this.dt.Rows.Clear();
			this.dataGrid1.DataSource = dt;
			snID = "";
			this.packNo.Text = "";
			this.packNo.Focus();
		}

		private void secondaryPack_Load(object sender, System.EventArgs e)
		{
			// Lets the form see key presses before the focused control, so Escape closes it from
			// any field.
			this.KeyPreview = true;
		}

		private void secondaryPack_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar == (char)Keys.Escape)
			{
				this.Close();
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// True when called through Dispose(), which also disposes the contained components;
			// false leaves only the base cleanup.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Creates and positions the controls and wires the handlers: KeyDown for the three text
		/// boxes, CurrentCellChanged and GotFocus for the grid, Click for the three buttons, and
		/// Load and KeyPress for the form.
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
			this.label4 = new System.Windows.Forms.Label();
			this.totalNum = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.upload = new System.Windows.Forms.Button();
			this.delete = new System.Windows.Forms.Button();
			this.clearAll = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.defaultNum = new System.Windows.Forms.Label();
			this.unfreeze = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.canPackNum = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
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
			this.label1.Location = new System.Drawing.Point(14, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(90, 20);
			this.label1.Text = "包装条码：";
			// 
			// packNo
			// 
			this.packNo.Location = new System.Drawing.Point(87, 4);
			this.packNo.Name = "packNo";
			this.packNo.Size = new System.Drawing.Size(98, 23);
			this.packNo.TabIndex = 2;
			this.packNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.packNo_KeyDown);
			// 
			// snNo
			// 
			this.snNo.Location = new System.Drawing.Point(87, 33);
			this.snNo.Name = "snNo";
			this.snNo.Size = new System.Drawing.Size(98, 23);
			this.snNo.TabIndex = 4;
			this.snNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.snNo_KeyDown);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(14, 36);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(90, 20);
			this.label2.Text = "产品条码：";
			// 
			// num
			// 
			this.num.Location = new System.Drawing.Point(263, 33);
			this.num.Name = "num";
			this.num.Size = new System.Drawing.Size(28, 23);
			this.num.TabIndex = 7;
			this.num.KeyDown += new System.Windows.Forms.KeyEventHandler(this.num_KeyDown);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(189, 36);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(81, 20);
			this.label3.Text = "实际数量：";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label4.ForeColor = System.Drawing.Color.Red;
			this.label4.Location = new System.Drawing.Point(14, 61);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(104, 20);
			this.label4.Text = "当前已包装总数：";
			// 
			// totalNum
			// 
			this.totalNum.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.totalNum.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.totalNum.Location = new System.Drawing.Point(110, 58);
			this.totalNum.Name = "totalNum";
			this.totalNum.Size = new System.Drawing.Size(42, 20);
			this.totalNum.Text = "0";
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label6.ForeColor = System.Drawing.Color.Red;
			this.label6.Location = new System.Drawing.Point(158, 61);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(20, 20);
			this.label6.Text = "个";
			// 
			// dataGrid1
			// 
			this.dataGrid1.BackgroundColor = System.Drawing.Color.White;
			this.dataGrid1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.dataGrid1.Location = new System.Drawing.Point(14, 104);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(289, 101);
			this.dataGrid1.TabIndex = 13;
			this.dataGrid1.CurrentCellChanged += new System.EventHandler(this.dataGrid1_CurrentCellChanged);
			this.dataGrid1.GotFocus += new System.EventHandler(this.dataGrid1_GotFocus);
			// 
			// upload
			// 
			this.upload.Location = new System.Drawing.Point(119, 211);
			this.upload.Name = "upload";
			this.upload.Size = new System.Drawing.Size(81, 35);
			this.upload.TabIndex = 14;
			this.upload.Text = "提交";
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
			this.clearAll.Location = new System.Drawing.Point(222, 211);
			this.clearAll.Name = "clearAll";
			this.clearAll.Size = new System.Drawing.Size(81, 35);
			this.clearAll.TabIndex = 16;
			this.clearAll.Text = "清空";
			this.clearAll.Click += new System.EventHandler(this.clearAll_Click);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(190, 7);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(80, 20);
			this.label7.Text = "默认数量：";
			// 
			// defaultNum
			// 
			this.defaultNum.Location = new System.Drawing.Point(263, 4);
			this.defaultNum.Name = "defaultNum";
			this.defaultNum.Size = new System.Drawing.Size(30, 20);
			this.defaultNum.Text = "1";
			// 
			// unfreeze
			// 
			this.unfreeze.Location = new System.Drawing.Point(190, 78);
			this.unfreeze.Name = "unfreeze";
			this.unfreeze.Size = new System.Drawing.Size(91, 20);
			this.unfreeze.TabIndex = 26;
			this.unfreeze.Text = "解除限制";
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label5.ForeColor = System.Drawing.Color.Red;
			this.label5.Location = new System.Drawing.Point(14, 81);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(90, 20);
			this.label5.Text = "可包装总数：";
			// 
			// canPackNum
			// 
			this.canPackNum.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.canPackNum.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.canPackNum.Location = new System.Drawing.Point(110, 76);
			this.canPackNum.Name = "canPackNum";
			this.canPackNum.Size = new System.Drawing.Size(42, 20);
			this.canPackNum.Text = "0";
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label9.ForeColor = System.Drawing.Color.Red;
			this.label9.Location = new System.Drawing.Point(157, 81);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(17, 20);
			this.label9.Text = "个";
			// 
			// secondaryPack
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(318, 270);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.canPackNum);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.unfreeze);
			this.Controls.Add(this.defaultNum);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.clearAll);
			this.Controls.Add(this.delete);
			this.Controls.Add(this.upload);
			this.Controls.Add(this.dataGrid1);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.totalNum);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.num);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.snNo);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.packNo);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.statusBar);
			this.Name = "secondaryPack";
			this.Text = "二次包装";
			this.Load += new System.EventHandler(this.secondaryPack_Load);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.secondaryPack_KeyPress);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
