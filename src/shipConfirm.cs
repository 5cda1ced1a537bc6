/*
 * A form for confirming the shipment of packing boxes. Each scanned box number goes to the web
 * service's dispatchScan, and on an "S" reply its quantity is added as a new top row of an
 * in-memory DataTable bound to the grid, with a running total in totalNum. The user can delete the
 * selected row, or the only row, and the total drops by that row's quantity; the grid's focus and
 * cell-change handlers keep index on the selected row. Submitting serializes the whole table with
 * the user and warehouse and calls dispatchCommit; a "W" or "S" reply clears the table.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using WelriBex.RalvodorWS;

namespace WelriBex
{
	/// <summary>
	/// shipConfirm 的摘要说明
	/// </summary>
	public class shipConfirm : System.Windows.Forms.Form
	{
	    private System.ComponentModel.IContainer components;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox packNo;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Button upload;
		private System.Windows.Forms.Button delete;
		private System.Windows.Forms.Button clearAll;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label totalNum;
		private System.Windows.Forms.Label label4;
        //PDA调用web服务
		private RalvodorWS.PDAServiceImplService myservice = new RalvodorWS.PDAServiceImplService();
		//序列化datatable类
		private SerializeDataTable serializerdb = new SerializeDataTable();
		//用户账号
		private string userNo = String.Empty;
		//组织名称
		private string wareHouse = String.Empty;
		/// <summary>
		/// Selected grid row, where -1 means none; each delete resets it to -1 so a removed row's
		/// position is not used again.
		/// </summary>
		private int index=-1;
		/// <summary>
		/// Shared table that every handler changes: column 0 is the box number and column 1 the
		/// quantity, both stored as strings.
		/// </summary>
		System.Data.DataTable dt=new DataTable();
		
		public shipConfirm(string userno,string warehouse)
		{
			
			InitializeComponent();
			// initForm must run after InitializeComponent because it uses statusBar, dataGrid1 and
			// packNo.
			initForm(userno,warehouse);
			
		}

		//加载界面数据初始化

		public void initForm(string userno,string warehouse)
		{
			userNo = userno;
			wareHouse = warehouse;
			statusBar.Text = "当前用户：" + userNo + "|库存组织：" + wareHouse;
			// Quantities are stored as strings, so the totals code parses them with Int32.Parse.
			DataColumn col0 = new DataColumn("发运包装",System.Type.GetType("System.String"));
			DataColumn col1 = new DataColumn("数量",System.Type.GetType("System.String"));
			dt.Columns.Add(col0);
			dt.Columns.Add(col1);
			dataGrid1.DataSource=dt;
			DataGridTableStyle tableSty = new DataGridTableStyle();
			dataGrid1.TableStyles.Add(tableSty);
			dataGrid1.TableStyles[0].GridColumnStyles[0].Width =100;
			dataGrid1.TableStyles[0].GridColumnStyles[1].Width = 100;
			packNo.Focus();

		}

		
		//释放资源

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.label1 = new System.Windows.Forms.Label();
            this.packNo = new System.Windows.Forms.TextBox();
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
            this.label1.Location = new System.Drawing.Point(16, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 20);
            this.label1.Text = "包装箱：";
            // 
            // packNo
            // 
            this.packNo.Location = new System.Drawing.Point(93, 8);
            this.packNo.Name = "packNo";
            this.packNo.Size = new System.Drawing.Size(137, 23);
            this.packNo.TabIndex = 2;
            this.packNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.packNo_KeyDown);
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.dataGrid1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.dataGrid1.Location = new System.Drawing.Point(14, 59);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(287, 140);
            this.dataGrid1.TabIndex = 13;
            this.dataGrid1.CurrentCellChanged += new System.EventHandler(this.dataGrid1_CurrentCellChanged);
            this.dataGrid1.GotFocus += new System.EventHandler(this.dataGrid1_GotFocus);
            // 
            // upload
            // 
            this.upload.Location = new System.Drawing.Point(117, 205);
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
            this.clearAll.TabIndex = 28;
            this.clearAll.Text = "清空";
            this.clearAll.Click += new System.EventHandler(this.clearAll_Click);
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label6.ForeColor = System.Drawing.Color.Red;
            this.label6.Location = new System.Drawing.Point(203, 38);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(43, 20);
            this.label6.Text = "个";
            // 
            // totalNum
            // 
            this.totalNum.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.totalNum.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
            this.totalNum.Location = new System.Drawing.Point(117, 35);
            this.totalNum.Name = "totalNum";
            this.totalNum.Size = new System.Drawing.Size(81, 20);
            this.totalNum.Text = "0";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(19, 38);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(104, 20);
            this.label4.Text = "当前成品总个数：";
            // 
            // shipConfirm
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
            this.Controls.Add(this.packNo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.statusBar);
            this.Name = "shipConfirm";
            this.Text = "发运确认";
            this.Load += new System.EventHandler(this.shipConfirm_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.shipConfirm_KeyPress);
            this.ResumeLayout(false);

        }
		#endregion

		private void upload_Click(object sender, System.EventArgs e)
		{
			//提交
			try
			{
                // An empty table is rejected before any network call.
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("无资料可上传！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    packNo.Focus();
                    return;
                }
                // Gives the names for dt's two columns, in column order, when the table is
                // serialized for upload.
                String[] Colsarray = { "packNo", "num"};
                          string sdbtable = serializerdb.SDataTable("shipConfirm",dt,Colsarray,userNo,wareHouse,2);
                          // result[0] is a status code and result[1] a message. The inner catch
                          // reports a null or too-short reply; the outer catch reports a failed
                          // serialization or service call as a network error.
                          string[] result = myservice.dispatchCommit(sdbtable);
                          try
                          {
                              if (result[0] == "W")
                              {
                                  MessageBox.Show(result[1].ToString(), "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                  // A "W" reply shows the server's message but still clears the
                                  // table, the same as "S".
                                  clearAll_Click(sender,e);
                              }
                              else if (result[0] == "S")
                              {
                                  
                                  MessageBox.Show("数据提交成功！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                  clearAll_Click(sender,e);
                              }
                              else
                              {
                                  // Any other code leaves the rows in place, so the user can
                                  // submit again.
                                  MessageBox.Show(result[1].ToString(), "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                              }
                          }
                          catch (Exception ex)
                          {
                              MessageBox.Show("服务端返回数据异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                          }
                      }
                       catch (Exception ex)
                      {
                       MessageBox.Show("设备网络连接异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                      }
                 }

		private void delete_Click(object sender, System.EventArgs e)
										// 删除发运包装，如果有多个箱 根据选中删除
		{
			// With nothing selected, only a one-row table can be deleted, as row 0; with two or
			// more rows the user must pick one first.
			if(index == -1)
			{
				if(dt.Rows.Count == 1)
				{
					// The quantity is read before the row is removed; for example, a total of 15
					// minus a row quantity of 5 gives 10.
					totalNum.Text = (Int32.Parse(totalNum.Text)-Int32.Parse(dt.Rows[0][1].ToString())).ToString();
					dt.Rows.RemoveAt(0);
					dataGrid1.DataSource = dt;
					index = -1;
				}
				else
				{
					MessageBox.Show("请先选择要删除的行！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
				}
			}
			else
			{
				// An index past the last row, for example after the table was cleared, is ignored
				// without a message.
				if(index < dt.Rows.Count)
				{
					totalNum.Text = (Int32.Parse(totalNum.Text)-Int32.Parse(dt.Rows[index][1].ToString())).ToString();
					dt.Rows.RemoveAt(index);
					dataGrid1.DataSource = dt;
					index = -1;
				}
			}
		}

        
        public void adddata(string[] result)// 界面增加数据
        {
            // The duplicate check compares against packNo.Text, which still holds the scanned box
            // number.
            bool flag = checkPackNo(); // 通过函数来检查数据
            if (flag == false)
            {
                MessageBox.Show("此产品已经在物列表中！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                packNo.Text = "";
                packNo.Focus();
                return;
            }

            //合计产品个数
            totalNum.Text = (Int32.Parse(totalNum.Text) + Int32.Parse(result[1])).ToString();
            DataRow dr = dt.NewRow();
            dr["发运包装"] = packNo.Text;
            dr["数量"] = result[1];
            // New rows go to the top, so the latest scan is listed first.
            dt.Rows.InsertAt(dr, 0);
        }

		private void dataGrid1_CurrentCellChanged(object sender, System.EventArgs e)//当前单元格产生改变
		{
			// The current row number is saved, and the whole row is highlighted only when the
			// table has rows.
			index = ((DataGrid)sender).CurrentCell.RowNumber;
			if (((DataTable)this.dataGrid1.DataSource).Rows.Count>0)
			{
				((DataGrid)sender).Select(index);
			}
			
		}

		private void dataGrid1_GotFocus(object sender, System.EventArgs e)							//获得焦点事件
		{
			// Gaining focus syncs index the same way as a cell change, so a delete straight after
			// tapping into the grid uses the row under the cursor.
			index = ((DataGrid)sender).CurrentCell.RowNumber;
			if (((DataTable)this.dataGrid1.DataSource).Rows.Count>0)
			{
				((DataGrid)sender).Select(index);
			}
		}
		
								//判断发运包装是否重复
		private bool checkPackNo()
		{
			// A linear scan with an exact, case-sensitive comparison; the text is not trimmed on
			// either side.
			for(int i = 0; i < dt.Rows.Count; i++)
			{
				//遍历检测此包装明细条码是否在物料列表中已存在
				if(dt.Rows[i][0].ToString() == packNo.Text)
				{
					return false;				
				}
			}
				return true;
			
		}

		private void packNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            //扫描发运包装
            try
            {
                // Only Enter with non-blank text starts a scan; the untrimmed text is still what
                // gets sent and stored.
                if ((packNo.Text.Trim() != "") && (e.KeyCode == Keys.Enter))
                {
                    if (packNo.Text.Trim() == "")
                    {
                        MessageBox.Show("包装箱栏位不可为空！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    // Parameter order is user, warehouse, an empty third value, then the box
                    // number.
                    string[] param = { userNo, wareHouse, "", packNo.Text };
                    string[] result = myservice.dispatchScan(param);
                    try
                    {
                        // "E" clears the input for a rescan; "S" adds the row and selects the text
                        // so the next scan overwrites it; any other code changes nothing.
                        if (result[0] == "E")
                        {
                            MessageBox.Show(result[1].ToString(), "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                            packNo.Text = "";
                            packNo.Focus();
                        }
                        else if (result[0] == "S")
                        {
                            adddata(result);
                            packNo.SelectAll();
                            packNo.Focus();
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("服务端返回数据异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("设备网络连接异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
		}

		/// <summary>
		/// Also called after a successful or "W" submit; resets the total to "0" to match the
		/// now-empty table.
		/// </summary>
		private void clearAll_Click(object sender,System.EventArgs e)
		{
			//清除
			dt.Rows.Clear();
			dataGrid1.DataSource = dt;
			packNo.Text = "";
			totalNum.Text = 0.ToString();
			packNo.Focus();
		}

		private void shipConfirm_Load(object sender,System.EventArgs e)
		{
			// With KeyPreview set, the form sees key presses before the focused control, so Escape
			// closes it even while the text box has focus.
			KeyPreview=true;
		}

		private void shipConfirm_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			//按Esc 退出程序
			if(e.KeyChar == (char)Keys.Escape)
			{
                Close();
			}
			
		}
		

	}
    
}
