/*
 * Runs a barcode-scanning screen for a repair step. Each Enter in the barcode box sends the user,
 * the warehouse and the barcode to a web service. The JSON reply is deserialized, and its items
 * are added as rows to a DataTable that is bound to the grid, while their quantities are summed in
 * a label. Upload serializes the whole table, together with the user and the warehouse, into XML
 * and commits it through a second service call. The table, the grid binding and the total label
 * are shared state, and initForm must build the columns before any scan, because adddata writes to
 * them by name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;


namespace WelriBex
{
	/// <summary>
	/// Summary description for onLineRepair.
	/// </summary>
	public class onLineRepair : System.Windows.Forms.Form
	{      
       /// <summary>
       /// Service proxy shared by the scan call and the commit call.
       /// </summary>
       WelriBex.RalvodorWS.PDAServiceImplService myservice = new WelriBex.RalvodorWS.PDAServiceImplService();
       private SerializeDataTable serializerdb= new SerializeDataTable();  //序列化对象
       private string userNo=string.Empty; //保存传过来的用户

       /// <summary>
       /// Row number of the grid's current cell, refreshed by both grid handlers so the whole row
       /// is highlighted.
       /// </summary>
       private int index=-1;
       /// <summary>
       /// The single table bound to the grid; clearAll_Click empties it rather than replacing it,
       /// so the binding stays valid.
       /// </summary>
       private System.Data.DataTable dt=new System.Data.DataTable();//保存扫描进来的数据

       private string wareHouse=string.Empty;//保存条码的库存组织
       private onLineRepairData onLineRepairData=new onLineRepairData();//保存扫描后返回的数据
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox snPackNo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label totalNum;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.Button upload;
        private System.Windows.Forms.Button clearAll;

        public onLineRepair(string userno,string warehouse)
		{
			InitializeComponent();      
            
            // Needs the controls created by InitializeComponent, because it writes to the status
            // bar and the grid.
            initForm(userno,warehouse);
		}

        /// <summary>
        /// 初始化界面,参数为传过了用户名
        /// </summary>
        /// <param name="userno"></param>
        public void initForm(string userno,string warehouse)
        {
            userNo=userno;  //将用户名保存当前对象中（形参userno传过来的用户名）

            wareHouse=warehouse;//将仓库信息保存当前对象中

            statusBar.Text="当前用户："+userNo+"|库存组织："+wareHouse; //将当前的用户和库存组织显示在状态栏中

            System.Data.DataColumn dc0= new System.Data.DataColumn("条码",typeof(System.String));//定义第一列为小包条码
            System.Data.DataColumn dc1= new System.Data.DataColumn("产品编码",typeof(System.String));//定义第二列为产品编码
            System.Data.DataColumn dc2= new System.Data.DataColumn("型号",typeof(System.String));//定义第三列为型号
            System.Data.DataColumn dc3= new System.Data.DataColumn("数量",typeof(System.String));//定义第四列为数量

            dt.Columns.Add(dc0);//添加小包条码
            dt.Columns.Add(dc1);//添加产品编码
            dt.Columns.Add(dc2);//添加型号
            dt.Columns.Add(dc3);//添加数量
            
            dataGrid1.DataSource=dt;
            DataGridTableStyle dgts = new DataGridTableStyle();//创建样式的对象
			// The width lines below index four column styles, one for each column added above, so
			// adding or removing a column needs a matching change here.
			dataGrid1.TableStyles.Add(dgts);
            //可以单独指定每一列的宽度
	        dataGrid1.TableStyles[0].GridColumnStyles[0].Width=100;
            dataGrid1.TableStyles[0].GridColumnStyles[1].Width=100;
            dataGrid1.TableStyles[0].GridColumnStyles[2].Width=100;
            dataGrid1.TableStyles[0].GridColumnStyles[3].Width=40;         
         
        }
        

        /// <summary>
        /// 提交按钮，将序列化之后的数据传给后台DAO处理保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void upload_Click(object sender, System.EventArgs e)
        {
            // Any failure not caught below, including in serialization or the commit call, is
            // reported as a network error.
            try
            {
                //判断是否有数据
                if(dt.Rows.Count==0)
                {
                    MessageBox.Show("无资料可上传！","提示信息");
                    snPackNo.SelectAll();
                    snPackNo.Focus();
                    return;
                }
                //声明一个字段名数组
                string[] nameArr={"snPackNo","lotNo","styleNo","num"};

                //调用WebService提交数据
                string dataXml=serializerdb.SDataTable("onLineRepair",dt,nameArr,userNo,wareHouse,4);//要序列化的传递的DataTable的XML数据字符串
                // The reply is read as a code at index 0 and a message at index 1; nameArr lists
                // field names in the same order as the table columns.
                string[] resultInfo=myservice.onLinerepairCommit(dataXml);//调用WS返回返回数组

                //解析返回的数据
                try
                {
                    // "W" shows the server message and still clears the batch, just as "S" does;
                    // any other code shows the message but keeps the rows so they can be submitted
                    // again.
                    if(resultInfo[0]=="W")//提交失败
                    {
                        MessageBox.Show( resultInfo[1].ToString(),"提示信息");
                        clearAll_Click(sender,e);//清空表格数据，保证一批数据只能提交一次
                        return;
                    }
                    else if(resultInfo[0]=="S")//提交成功
                    {
                        MessageBox.Show("数据提交成功！","提示信息");
                        clearAll_Click(sender,e);//清空表格数据，保证一批数据只能提交一次
                        return;
                    }
                    else
                    {
                        MessageBox.Show( resultInfo[1].ToString(),"提示信息");
                        return;
                    }
                }
                catch(Exception)
                {
                    // Reached when the reply array is null or too short for the index being read.
                    MessageBox.Show("服务端返回数据异常！","提示信息");
                    return;
                }      

            }
            catch(Exception)
            {
                MessageBox.Show("设备网络连接异常！","提示信息");
                return;
            }

        }


        private void dataGrid1_CurrentCellChanged(object sender, System.EventArgs e)
        {
            // Highlights the whole row of the current cell; the row-count check skips selection
            // while the table is empty.
            index=((DataGrid)sender).CurrentCell.RowNumber;
            if(((System.Data.DataTable)dataGrid1.DataSource).Rows.Count>0)
            {
                ((DataGrid)sender).Select(index);


            }

        }

        /// <summary>
        /// Mirrors the cell-changed handler so that focusing the grid also highlights the current
        /// row.
        /// </summary>
        private void dataGrid1_GotFocus(object sender, System.EventArgs e)
        {
            index=((DataGrid)sender).CurrentCell.RowNumber;
            if(((System.Data.DataTable)dataGrid1.DataSource).Rows.Count>0)
            {
                ((DataGrid)sender).Select(index);
            }
        }

        /// <summary>
        /// 成功扫描条码之后向Datatable中添加数据  adddata
        /// </summary>
        public void adddata(onLineRepairData resultInfo)
        {
            // The duplicate check runs after the scan service has already answered, so a repeated
            // barcode still costs a service call but adds no rows.
            bool checkReslut=checkPackNo();
             if(!checkReslut)
             {
                MessageBox.Show("此产品已经在物列表中！","提示信息");
                snPackNo.Text="";
                snPackNo.Focus();
                return;
             }

            // Every returned item becomes its own row carrying the same barcode. For example,
            // items with num "3" and "5" raise the total from 0 to 8. A num that is not a valid
            // integer throws, and the caller reports that as a format error.
            for(int i=0;i<resultInfo.resultData.Count;i++)
            {
                totalNum.Text=(int.Parse(totalNum.Text)+int.Parse(resultInfo.resultData[i].num)).ToString();
                //将记录添加进记录集中
                DataRow dr=dt.NewRow();
                dr["条码"]=snPackNo.Text;//保存条码
                dr["产品编码"]=resultInfo.resultData[i].lotNo;//批次号
                dr["型号"]=resultInfo.resultData[i].styleNo;//型号
                dr["数量"]=resultInfo.resultData[i].num;//数量
                // Inserting at index 0 puts the newest row first, so the items of one reply appear
                // in reverse order.
                dt.Rows.InsertAt(dr,0);
                dataGrid1.DataSource=dt;//新记录显示在列表第一行
            }
            
        }

        /// <summary>
        /// 检查条码的唯一性
        /// </summary>
        private bool checkPackNo()
        {
            // Compares the untrimmed box text with the first column of each row, so values that
            // differ only in spaces count as different barcodes.
            int countIndex=dt.Rows.Count;
            for(int j=0;j<countIndex;j++)
            {
                if(dt.Rows[j][0].ToString()==snPackNo.Text)
                {
                    return false;
                }
            }
            return true;
        }

        private void snPackNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {

                // Only Enter with non-blank text triggers a scan; the service receives user,
                // warehouse and barcode in that order.
                if(snPackNo.Text.Trim()!="" && e.KeyCode == Keys.Enter)
                {

                    String[] strTemp = {userNo,wareHouse,snPackNo.Text};
                    string reJson=myservice.onLinerepairScan(strTemp);

                    try
                    {
                        // Invalid JSON, or a failure inside adddata, falls to the inner catch; a
                        // code other than "E" or "S" leaves the form unchanged.
                        onLineRepairData scanData = (onLineRepairData)Newtonsoft.Json.JsonConvert.DeserializeObject(reJson, typeof(onLineRepairData));
                        if(scanData.resultCode=="E")
                        {
                            MessageBox.Show(scanData.resultMsg.ToString(),"提示信息");
                            snPackNo.Text="";
                            snPackNo.Focus();
                            return;
                        }
                        else if(scanData.resultCode=="S")
                        {
                            adddata(scanData);
                            // Keeps the text selected so that the next scan overwrites it.
                            snPackNo.SelectAll();
                            snPackNo.Focus();
                        }
                    }
                    catch(Exception)
                    {
                        MessageBox.Show("服务器返回数据格式异常！","提示信息");
                    }

                }
            }
            catch(Exception)
            {
                MessageBox.Show("设备网络连接异常！","提示信息");
            }
        }

        private void clearAll_Click(object sender, System.EventArgs e)
        {
            // Resets the total to "0", the starting value that adddata parses and adds to.
            totalNum.Text="0";
            dt.Rows.Clear();
            dataGrid1.DataSource=dt;

            snPackNo.Text="";
            snPackNo.Focus(); 
        }

        private void onLineRepair_Load(object sender, System.EventArgs e)
        {
            // Lets the form's KeyPress handler see Escape even while the text box or the grid has
            // focus.
            this.KeyPreview=true;
        }

        private void onLineRepair_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {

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
            // Designer components are disposed only on an explicit dispose, not during
            // finalization.
            if( disposing )
            {
                if(components != null)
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
            this.snPackNo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.totalNum = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.upload = new System.Windows.Forms.Button();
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
            this.label1.Location = new System.Drawing.Point(14, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 20);
            this.label1.Text = "条码：";
            //
            // snPackNo
            //
            this.snPackNo.Location = new System.Drawing.Point(72, 21);
            this.snPackNo.Name = "snPackNo";
            this.snPackNo.Size = new System.Drawing.Size(168, 23);
            this.snPackNo.TabIndex = 2;
            this.snPackNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.snPackNo_KeyDown);
            //
            // label4
            //
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(14, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(104, 20);
            this.label4.Text = "当前成品总个数：";
            //
            // totalNum
            //
            this.totalNum.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.totalNum.Location = new System.Drawing.Point(112, 58);
            this.totalNum.Name = "totalNum";
            this.totalNum.Size = new System.Drawing.Size(65, 20);
            this.totalNum.Text = "0";
            //
            // label6
            //
            this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label6.ForeColor = System.Drawing.Color.Red;
            this.label6.Location = new System.Drawing.Point(202, 58);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(19, 20);
            this.label6.Text = "个";
            //
            // dataGrid1
            //
            this.dataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.dataGrid1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.dataGrid1.Location = new System.Drawing.Point(14, 81);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(290, 118);
            this.dataGrid1.TabIndex = 13;
            this.dataGrid1.CurrentCellChanged += new System.EventHandler(this.dataGrid1_CurrentCellChanged);
            this.dataGrid1.GotFocus += new System.EventHandler(this.dataGrid1_GotFocus);
            //
            // upload
            //
            this.upload.Location = new System.Drawing.Point(37, 205);
            this.upload.Name = "upload";
            this.upload.Size = new System.Drawing.Size(81, 35);
            this.upload.TabIndex = 14;
            this.upload.Text = "提交";
            this.upload.Click += new System.EventHandler(this.upload_Click);
            //
            // clearAll
            //
            this.clearAll.Location = new System.Drawing.Point(188, 205);
            this.clearAll.Name = "clearAll";
            this.clearAll.Size = new System.Drawing.Size(81, 35);
            this.clearAll.TabIndex = 23;
            this.clearAll.Text = "清空";
            this.clearAll.Click += new System.EventHandler(this.clearAll_Click);
            //
            // onLineRepair
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(318, 270);
            this.Controls.Add(this.clearAll);
            this.Controls.Add(this.upload);
            this.Controls.Add(this.dataGrid1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.totalNum);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.snPackNo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.statusBar);
            this.Name = "onLineRepair";
            this.Text = "上线返修";
            this.Load += new System.EventHandler(this.onLineRepair_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.onLineRepair_KeyPress);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
