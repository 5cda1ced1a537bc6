namespace WelriBex
{
	partial class storageTransfer
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.label1 = new System.Windows.Forms.Label();
			this.oldWareLoca = new System.Windows.Forms.TextBox();
			this.snNo = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.upload = new System.Windows.Forms.Button();
			this.delete = new System.Windows.Forms.Button();
			this.newWareLoca = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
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
			this.label1.Location = new System.Drawing.Point(14, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(131, 20);
			this.label1.Text = "原库位：";
			// 
			// oldWareLoca
			// 
			this.oldWareLoca.Location = new System.Drawing.Point(110, 12);
			this.oldWareLoca.Name = "oldWareLoca";
			this.oldWareLoca.Size = new System.Drawing.Size(118, 23);
			this.oldWareLoca.TabIndex = 2;
			this.oldWareLoca.KeyDown += new System.Windows.Forms.KeyEventHandler(this.oldWareLoca_KeyDown);
			// 
			// snNo
			// 
			this.snNo.Location = new System.Drawing.Point(110, 70);
			this.snNo.Name = "snNo";
			this.snNo.Size = new System.Drawing.Size(118, 23);
			this.snNo.TabIndex = 7;
			this.snNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.snNo_KeyDown);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(14, 70);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(119, 20);
			this.label3.Text = "产品条码：";
			// 
			// dataGrid1
			// 
			this.dataGrid1.BackgroundColor = System.Drawing.Color.White;
			this.dataGrid1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.dataGrid1.Location = new System.Drawing.Point(14, 99);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(289, 100);
			this.dataGrid1.TabIndex = 13;
			this.dataGrid1.CurrentCellChanged += new System.EventHandler(this.dataGrid1_CurrentCellChanged);
			this.dataGrid1.GotFocus += new System.EventHandler(this.dataGrid1_GotFocus);
			// 
			// upload
			// 
			this.upload.Location = new System.Drawing.Point(120, 205);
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
			// newWareLoca
			// 
			this.newWareLoca.Location = new System.Drawing.Point(110, 41);
			this.newWareLoca.Name = "newWareLoca";
			this.newWareLoca.Size = new System.Drawing.Size(118, 23);
			this.newWareLoca.TabIndex = 23;
			this.newWareLoca.KeyDown += new System.Windows.Forms.KeyEventHandler(this.newWareLoca_KeyDown);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(14, 44);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(119, 20);
			this.label2.Text = "新库位：";
			// 
			// clearAll
			// 
			this.clearAll.Location = new System.Drawing.Point(222, 205);
			this.clearAll.Name = "clearAll";
			this.clearAll.Size = new System.Drawing.Size(81, 35);
			this.clearAll.TabIndex = 28;
			this.clearAll.Text = "清空";
			this.clearAll.Click += new System.EventHandler(this.clearAll_Click);
			// 
			// storageTransfer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(318, 270);
			this.Controls.Add(this.clearAll);
			this.Controls.Add(this.newWareLoca);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.delete);
			this.Controls.Add(this.upload);
			this.Controls.Add(this.dataGrid1);
			this.Controls.Add(this.snNo);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.oldWareLoca);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.statusBar);
			this.Name = "storageTransfer";
			this.Text = "子库转移";
			this.Load += new System.EventHandler(this.storageTransfer_Load);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.storageTransfer_KeyPress);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
