/*
 * A scanning form for after-sale returns. Pressing Enter in the barcode box rejects empty or
 * already-listed codes and asks the web service for the product. The returned MesAfterSale is
 * added to list, to the top of the grid's table and to the on-screen counter. Delete removes the
 * selected row from all three. Submit sends list as JSON with the user number and clears
 * everything when the reply code is "200". The table and list hold the same items in reverse
 * order, and index carries the grid's selected row from the grid handlers to delete.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using WelriBex;
using WelriBex.RalvodorWS;
using WelriBex.Model;
using Newtonsoft.Json;
namespace WelriBex {
	public class AfterSaleReturn : Form {
		private IContainer components;
		private MainMenu mainMenu1;
		private StatusBar statusBar1;
		private Button delete;
		private Button upload;
		private DataGrid dataGrid1;
		private TextBox snNo;
		private Label label3;
		private string userNo = string.Empty;
		private string wareHouse = string.Empty;
		/// <summary>
		/// Rows are newest first, because adddata inserts each new row at position 0.
		/// </summary>
		private DataTable dt = new DataTable();
		/// <summary>
		/// -1 means no row is selected. The grid handlers set it, and delete puts it back to -1.
		/// </summary>
		private int index = -1;
		private PDAServiceImplService myservice = new PDAServiceImplService();
		/// <summary>
		/// Same entries as dt but oldest first, so dt row i matches list[list.Count - 1 - i].
		/// Submit sends this list, not the table.
		/// </summary>
		private List<MesAfterSale> list = new List<MesAfterSale>();
		private Label label6;
		private Label totalNumber;
		private Label label4;

		public AfterSaleReturn(string userno, string warehouse) {
			InitializeComponent();
			initForm(userno, warehouse);
		}

		/// <summary>
		/// Adds the columns, so it must run only once per form: a second call would add columns
		/// with names already in dt, which DataTable rejects.
		/// </summary>
		public void initForm(string userno, string warehouse) {
			this.wareHouse = warehouse;
			this.userNo = userno;
			this.statusBar1.Text = "当前用户：" + this.userNo + "|库存组织：" + wareHouse;
			DataColumn dcSN_CODE = new DataColumn("序列号", System.Type.GetType("System.String"));
			DataColumn dcMATERIAL_ID = new DataColumn("装配件", Type.GetType("System.String"));
			DataColumn dcPRODUCT_CATEGORY = new DataColumn("产品类别", Type.GetType("System.String"));
			DataColumn dcDESCRIPTION = new DataColumn("物料描述", Type.GetType("System.String"));

			dt.Columns.Add(dcSN_CODE);
			dt.Columns.Add(dcMATERIAL_ID);
			dt.Columns.Add(dcPRODUCT_CATEGORY);
			dt.Columns.Add(dcDESCRIPTION);

			dataGrid1.DataSource = dt;
			DataGridTableStyle ts = new DataGridTableStyle();
			dataGrid1.TableStyles.Add(ts);
			// The four widths of 78 add up to 312, the grid's width set in InitializeComponent.
			dataGrid1.TableStyles[0].GridColumnStyles[0].Width = 78;
			dataGrid1.TableStyles[0].GridColumnStyles[1].Width = 78;
			dataGrid1.TableStyles[0].GridColumnStyles[2].Width = 78;
			dataGrid1.TableStyles[0].GridColumnStyles[3].Width = 78;
		}

		private void upload_Click(object sender, EventArgs e) {
			#region
			// The check uses the table, while the upload sends list; both are kept in step by the
			// scan and delete handlers.
			if(this.dt.Rows.Count == 0) {
				MessageBox.Show("无资料可上传！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
				return;
			}

			string json = JsonConvert.SerializeObject(list);
			string[] keys = new string[] {
				userNo,json
			};
			try
			{
				string[] res = myservice.afterSaleReturnCommit(keys);
				// Only "200" clears the list, the box, the counter and the table. Any other code
				// shows res[1] and keeps the data, so the same items can be submitted again.
				if (res[0] == "200") {
					list.Clear();
					clearData();
					totalNumber.Text = "0";
					this.dt.Rows.Clear();
					this.dataGrid1.DataSource = this.dt;
				} else {
					MessageBox.Show(res[1], "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
				}
			}
			catch (Exception)
			{
				// An exception from the call or from reading its reply lands here, and the scanned
				// items stay on the form.
				MessageBox.Show("设备网络连接异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
			}
			#endregion
		}

		private void delete_Click(object sender, EventArgs e) {
			#region
			// With nothing selected, a lone row is deleted directly. With zero rows or more than
			// one, the user is asked to select a row first.
			if (index == -1) {
				if(this.dt.Rows.Count == 1) {
					this.dt.Rows.RemoveAt(0);
					this.dataGrid1.DataSource = dt;
					index = -1;
					// The counter lives only as label text, so it is parsed, changed and written
					// back.
					totalNumber.Text = (int.Parse(totalNumber.Text) - 1).ToString();
					list.RemoveAt(0);
				} else {
					MessageBox.Show("请先选择要删除的行！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
				}
			}else if(index < dt.Rows.Count) {
				this.dt.Rows.RemoveAt(index);
				this.dataGrid1.DataSource = this.dt;
				totalNumber.Text = (int.Parse(totalNumber.Text) - 1).ToString();
				// Converts the table position to the list position. For example, after scanning A,
				// B, C the list is [A, B, C] and the table is [C, B, A]. Deleting table row 0
				// removes list[3 - 1 - 0], which is C.
				list.RemoveAt(list.Count - 1 - index);
				index = -1;
			}
			#endregion
		}

		private void dataGrid1_CurrentCellChanged(object sender, EventArgs e) {
			#region
			// Records the row and highlights it whole. Select runs only when the table has rows.
			index = ((DataGrid)sender).CurrentCell.RowNumber;
			if(((DataTable)dataGrid1.DataSource).Rows.Count > 0) {
				((DataGrid)sender).Select(index);
			}
			#endregion
		}

		private void dataGrid1_GotFocus(object sender, EventArgs e) {
			#region
			// Does the same on focus, so returning to the grid restores index to the current row.
			index = ((DataGrid)sender).CurrentCell.RowNumber;
			if(((DataTable)dataGrid1.DataSource).Rows.Count > 0) {
				((DataGrid)sender).Select(index);
			}
			#endregion
		}
		/// <summary>
		/// Fills only the table. The caller updates list and the counter, and must do both to keep
		/// the reverse-order match.
		/// </summary>
		public void adddata(MesAfterSale afterSale) {
			#region
			DataRow dr = this.dt.NewRow();
			dr["序列号"] = afterSale.getProductBarcode();
			dr["装配件"] = afterSale.getMaterialId();
			dr["产品类别"] = afterSale.getProductCategory();
			dr["物料描述"] = afterSale.getDescription();
			this.dt.Rows.InsertAt(dr, 0);
			#endregion
		}
		/// <summary>
		/// Empties the box and puts focus back for the next scan.
		/// </summary>
		private void clearData() {
			#region
			this.snNo.Text = "";
			this.snNo.Focus();
			#endregion
		}

		private void snNo_KeyDown(object sender, KeyEventArgs e) {
			#region
			try {
				if (e.KeyCode == Keys.Enter) {
					if (this.snNo.Text.Trim() == "") {
						MessageBox.Show("条码栏位不可为空！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
						return;
					}
					// A false result means the trimmed text already matches the first column of
					// some row, which holds each entry's product barcode.
					if(!checkPackNo()) {
						MessageBox.Show("此产品已经在列表中！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
						clearData();
						return;
					}

					string[] keys = new string[] {
						this.snNo.Text.Trim()
					};

					// On "200", result[2] holds the entry as JSON. It is appended to list,
					// counted, then inserted into the table.
					string[] result = myservice.afterSaleReturnGetProductInfo(keys);
					if (result[0] == "200")
					{
						MesAfterSale afterSale = (MesAfterSale)JsonConvert.DeserializeObject(result[2], typeof(MesAfterSale));
						list.Add(afterSale);
						totalNumber.Text = (int.Parse(totalNumber.Text) + 1).ToString();
						this.adddata(afterSale);
						this.clearData();
					}
					else
					{
						MessageBox.Show(result[1], "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
						this.clearData();
					}
				}
			} catch (Exception) {
				// Any exception in the Enter handling ends here, and the scanned text stays in the
				// box.
				MessageBox.Show("设备网络连接异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
			}
			#endregion
		}

		private bool checkPackNo() {
			#region
			// A linear scan over every row for each new scan.
			for(int i = 0;i < dt.Rows.Count;i ++) {
				if(dt.Rows[i][0].ToString() == snNo.Text.Trim()) {
					return false;
				}
			}
			return true;
			#endregion
		}

		private void afterSaleReturn_Load(object sender, EventArgs e)
		{
			// Lets the form see key presses before its controls do, so Escape closes it from any
			// control.
			this.KeyPreview = true;
		}

		private void afterSaleReturn_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)Keys.Escape)
			{
				this.Close();
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. It also connects the grid's CurrentCellChanged and GotFocus, the box's
		/// KeyDown, and the form's Load and KeyPress to the handlers above.
		/// </summary>
		private void InitializeComponent() {
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.delete = new System.Windows.Forms.Button();
			this.upload = new System.Windows.Forms.Button();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.snNo = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.totalNumber = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 246);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Size = new System.Drawing.Size(318, 24);
			this.statusBar1.Text = "statusBar1";
			// 
			// delete
			// 
			this.delete.Location = new System.Drawing.Point(67, 211);
			this.delete.Name = "delete";
			this.delete.Size = new System.Drawing.Size(81, 35);
			this.delete.TabIndex = 27;
			this.delete.Text = "删除";
			this.delete.Click += new System.EventHandler(this.delete_Click);
			// 
			// upload
			// 
			this.upload.Location = new System.Drawing.Point(177, 211);
			this.upload.Name = "upload";
			this.upload.Size = new System.Drawing.Size(81, 35);
			this.upload.TabIndex = 26;
			this.upload.Text = "提交";
			this.upload.Click += new System.EventHandler(this.upload_Click);
			// 
			// dataGrid1
			// 
			this.dataGrid1.BackgroundColor = System.Drawing.Color.White;
			this.dataGrid1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.dataGrid1.Location = new System.Drawing.Point(3, 91);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(312, 116);
			this.dataGrid1.TabIndex = 25;
			this.dataGrid1.CurrentCellChanged += new System.EventHandler(this.dataGrid1_CurrentCellChanged);
			this.dataGrid1.GotFocus += new System.EventHandler(this.dataGrid1_GotFocus);
			// 
			// snNo
			// 
			this.snNo.Location = new System.Drawing.Point(130, 38);
			this.snNo.Name = "snNo";
			this.snNo.Size = new System.Drawing.Size(105, 23);
			this.snNo.TabIndex = 24;
			this.snNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.snNo_KeyDown);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(21, 39);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(81, 20);
			this.label3.Text = "条码：";
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label6.ForeColor = System.Drawing.Color.Red;
			this.label6.Location = new System.Drawing.Point(205, 68);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(23, 20);
			this.label6.Text = "个";
			// 
			// totalNumber
			// 
			this.totalNumber.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
			this.totalNumber.Location = new System.Drawing.Point(137, 68);
			this.totalNumber.Name = "totalNumber";
			this.totalNumber.Size = new System.Drawing.Size(62, 20);
			this.totalNumber.Text = "0";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label4.ForeColor = System.Drawing.Color.Red;
			this.label4.Location = new System.Drawing.Point(20, 69);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(104, 20);
			this.label4.Text = "当前成品总个数：";
			// 
			// AfterSaleReturn
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(318, 270);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.totalNumber);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.delete);
			this.Controls.Add(this.upload);
			this.Controls.Add(this.dataGrid1);
			this.Controls.Add(this.snNo);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.statusBar1);
			this.Name = "AfterSaleReturn";
			this.Text = "售后退货";
			this.Load += new System.EventHandler(this.afterSaleReturn_Load);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.afterSaleReturn_KeyPress);
			this.ResumeLayout(false);
		}

	}
}
