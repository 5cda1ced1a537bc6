/*
 * Builds a batch of serial-number moves from one location to another and submits it to a web
 * service. The operator enters the old location, the new location and a serial, and Enter moves
 * focus along that chain. On a serial's Enter, the inputs are checked and inventoryTransferScan is
 * called. An "S" reply adds a row to the shared table `dt`, which the grid displays. Delete
 * removes the row whose number the grid events store in `index`. Upload serializes `dt` and calls
 * inventoryTransferCommit, and Escape closes the form.
 */
using WelriBex.RalvodorWS;
using System;
using System.Data;
using System.Windows.Forms;

namespace WelriBex
{
	public partial class storageTransfer : System.Windows.Forms.Form
	{
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox oldWareLoca;
		private System.Windows.Forms.TextBox snNo;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Button upload;
		private System.Windows.Forms.Button delete;
		private System.Windows.Forms.TextBox newWareLoca;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button clearAll;
		private WelriBex.RalvodorWS.PDAServiceImplService myservice = new WelriBex.RalvodorWS.PDAServiceImplService();
		private SerializeDataTable serializerdb = new SerializeDataTable();
		private string userNo = string.Empty;
		/// <summary>
		/// Grid row chosen for deletion, with -1 meaning none. The two grid handlers set it, and a
		/// successful delete resets it to -1.
		/// </summary>
		private int index = -1;
		/// <summary>
		/// Rows added by adddata, removed by delete_Click, emptied by clearAll_Click and serialized
		/// by upload_Click. Column 0 holds the serial that checkPackNo searches.
		/// </summary>
		private DataTable dt = new DataTable();
		private string wareHouse = string.Empty;

		public storageTransfer(string userno,string warehouse)
		{
			InitializeComponent();
			initForm(userno,warehouse);            
		}
		/// <summary>
		/// Sets the user and warehouse shown in the status bar, then builds five string columns and
		/// binds them to the grid. The widths 100, 30, 30, 100 and 100 go by column position:
		/// serial, old location, new location, product code, description.
		/// </summary>
		public void initForm(string userno,string warehouse)
		{
			userNo = userno;
			wareHouse = warehouse;            
			statusBar.Text = "当前用户：" + userNo + "|库存组织：" + wareHouse;							

			DataColumn c1 = new DataColumn("序列号", typeof(string));
			DataColumn c2 = new DataColumn("原货位", typeof(string));
			DataColumn c3 = new DataColumn("新货位", typeof(string));
			DataColumn c4 = new DataColumn("产品编码", typeof(string));
			DataColumn c5 = new DataColumn("描述", typeof(string));

			dt.Columns.Add(c1);
			dt.Columns.Add(c2);
			dt.Columns.Add(c3);
			dt.Columns.Add(c4);
			dt.Columns.Add(c5);
			
			dataGrid1.DataSource = dt;            
			
			DataGridTableStyle myGridTableStyle = new DataGridTableStyle();
			dataGrid1.TableStyles.Add(myGridTableStyle);

			dataGrid1.TableStyles[0].GridColumnStyles[0].Width = 100;
			dataGrid1.TableStyles[0].GridColumnStyles[1].Width = 30;
			dataGrid1.TableStyles[0].GridColumnStyles[2].Width = 30;
			dataGrid1.TableStyles[0].GridColumnStyles[3].Width = 100;
			dataGrid1.TableStyles[0].GridColumnStyles[4].Width = 100;

		}


		private void upload_Click(object sender, System.EventArgs e)
		{

			try
			{                

				// An empty table is never sent; focus returns to the serial box instead.
				if(dt.Rows.Count == 0)
				{
					MessageBox.Show("无资料可上传！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
					snNo.Focus();
					return;
				}

				// These four keys are passed with the table, user, warehouse and 4 to SDataTable.
				// The string it returns is the whole payload of the commit call.
				string[] keyarr = {"snNo","oldWareLoca","newWareLoca","lotNo"};

				string postdt = serializerdb.SDataTable("storageTransfer",dt,keyarr,userNo,wareHouse,4);
                string[] result = myservice.inventoryTransferCommit( postdt );

				// Failures while reading the reply, such as an array shorter than two elements,
				// show the server-data message rather than the network message of the outer catch.
				try
				{
					// A "W" reply shows the server's text and then clears the batch, as a success
					// does.
					if (result[0] == "W")
					{
						MessageBox.Show(result[1].ToString(),"提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
						clearAll_Click(sender,e);
						return;
					}


					if (result[0] == "S")
					{
						MessageBox.Show("数据提交成功！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);						
						clearAll_Click(sender,e);
						return;
					}
					else
					{
						// For any code other than "W" or "S", the rows are kept so the batch can
						// be submitted again.
						MessageBox.Show(result[1].ToString(),"提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);					
						return;                    
					}
				}
				catch (Exception)
				{
					MessageBox.Show("服务端返回数据异常！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
				}
			}
			catch (Exception)
			{
				MessageBox.Show("设备网络连接异常！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
			}
		}

		private void delete_Click(object sender, System.EventArgs e)
		{
			// With nothing selected and exactly one row, that row is removed without asking. With
			// two or more rows, a selection is required.
			if (index == -1)
			{
				if(dt.Rows.Count == 1)
				{
					dt.Rows.RemoveAt(0);
					dataGrid1.DataSource = dt;
					index = -1;
					return ;
				}
				MessageBox.Show("请先选择要删除的行！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
				return;
			}

			// Removal is skipped when the stored row number is not below the current row count. In
			// that case `index` keeps its value.
			if (index < dt.Rows.Count)
			{
				dt.Rows.RemoveAt(index);
				dataGrid1.DataSource = dt;
				index = -1;
			}
		}

		/// <summary>
		/// Records the current row and highlights it. GotFocus does the same, so `index` is set
		/// whether the user clicks a cell or tabs into the grid.
		/// </summary>
		private void dataGrid1_CurrentCellChanged(object sender, System.EventArgs e)
		{
			index = ((DataGrid)sender).CurrentCell.RowNumber;
			if (((DataTable)dataGrid1.DataSource).Rows.Count > 0)
			{
				((DataGrid)sender).Select(index);
			}        
		}

		private void dataGrid1_GotFocus(object sender, System.EventArgs e)
		{
			index = ((DataGrid)sender).CurrentCell.RowNumber;
			if (((DataTable)dataGrid1.DataSource).Rows.Count > 0)
			{
				((DataGrid)sender).Select(index);
			}
		}
		/// <summary>
		/// Rejects a serial already in the list. Otherwise it stores result[1] and result[2] as the
		/// code and description and inserts the row at position 0. Scanning A then B leaves B in
		/// row 0.
		/// </summary>
		public void adddata(string[] result)
		{
            bool flag = checkPackNo();

			if (!flag)
			{				
				MessageBox.Show("此产品已经在物列表中！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
				snNo.Text = "";
				snNo.Focus();
				return;
			}			
			DataRow importRow = this.dt.NewRow();
			importRow["序列号"] = snNo.Text;
			importRow["原货位"] = oldWareLoca.Text;
			importRow["新货位"] = newWareLoca.Text;			
			importRow["产品编码"] = result[1];
			importRow["描述"] =  result[2];			
			dt.Rows.InsertAt(importRow,0);
			snNo.SelectAll();
			snNo.Focus();
		}
		/// <summary>
		/// Checks every row and returns false if any column-0 value exactly equals the untrimmed
		/// serial text.
		/// </summary>
		private bool checkPackNo()
		{
			bool flag = true;
			for(int i = 0;i<dt.Rows.Count;i++)
			{
				if (dt.Rows[i][0].ToString() == snNo.Text )
				{
					flag = false;
				}
			}
			return flag;
		}

		private void oldWareLoca_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// Focus advances only on Enter with a non-blank field, giving the order old
				// location, new location, serial.
				if (oldWareLoca.Text.Trim() != "" && e.KeyCode == Keys.Enter )
				{
					newWareLoca.Focus();
				}
			}
			catch(Exception )
			{
			}
		}

		private void newWareLoca_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (newWareLoca.Text.Trim() != "" && e.KeyCode == Keys.Enter )
				{
					snNo.Focus();
				}
			}
			catch(Exception )
			{
			}
		}

		private void snNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (snNo.Text.Trim() != "" && e.KeyCode == Keys.Enter )
				{
					if (oldWareLoca.Text.Trim() == "")
					{
						MessageBox.Show("原库位不可为空！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
						return;
					}

					if (newWareLoca.Text.Trim() == "")
					{
						MessageBox.Show("新库位不可为空！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
						return;
					}

					// Locations are compared trimmed, so "A1 " and "A1" count as the same.
					if (oldWareLoca.Text.Trim() == newWareLoca.Text.Trim())
					{
						MessageBox.Show("新库位不可和原库位一样！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
						return;
					}
					
					// The untrimmed texts are sent in this order: user, warehouse, old location,
					// new location, serial.
					string[] parms = {userNo,wareHouse,oldWareLoca.Text,newWareLoca.Text,snNo.Text};
					string[] result = myservice.inventoryTransferScan(parms);

					try
					{
						// An "E" reply clears the serial for a rescan. A reply code other than "E"
						// or "S" changes nothing.
						if (result[0] == "E")
						{
							MessageBox.Show(result[1].ToString(),"提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
							snNo.Text = "";
							snNo.Focus();
							return;
						}
						else if (result[0] == "S")
						{										
							adddata(result);
						}
					}
					catch (Exception)
					{
						MessageBox.Show("服务端返回数据异常！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
					}
				}
			}
			catch(Exception )
			{
				MessageBox.Show("设备网络连接异常！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Also called by upload_Click after a commit, so focus goes back to the old-location box
		/// to start the next batch.
		/// </summary>
		private void clearAll_Click(object sender, System.EventArgs e)
		{
			oldWareLoca.Text = "";
			newWareLoca.Text = "";
			snNo.Text = "";
			dt.Rows.Clear();
			dataGrid1.DataSource = dt;
			oldWareLoca.Focus();
		}

		private void storageTransfer_Load(object sender, System.EventArgs e)
		{
			// The form sees key presses before the focused control, so Escape closes it from any
			// field.
			this.KeyPreview = true;
		}

		private void storageTransfer_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)Keys.Escape)
			{
				this.Close();
			}
		}
	}
}
