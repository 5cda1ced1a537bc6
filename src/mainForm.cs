/*
 * Builds the main menu of a handheld client for one user and one inventory organization. The
 * constructor stores both values, shows them in the status bar, and asks the web service which
 * menu entries the user may open. It then creates a button for each recognized entry and places it
 * in a three-column grid inside panel1. The grid cell comes from the entry's position in the
 * reply. Each button opens a modal form built with the same user number and organization. The
 * layout fields are shared state read by getPoint, so any resizing must happen before the first
 * button is placed. Escape closes the menu because key preview is switched on at load.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WelriBex.RalvodorWS;

namespace WelriBex
{
    public partial class mainForm : Form
    {
        /// <summary>
        /// Web service proxy held for the form's lifetime; initPdaMenu is the only call made on it
        /// here.
        /// </summary>
        WelriBex.RalvodorWS.PDAServiceImplService myservice = new WelriBex.RalvodorWS.PDAServiceImplService();

        /// <summary>
        /// Set once in initForm and passed to the constructor of every child form a menu button
        /// opens, together with wareHouse.
        /// </summary>
        private String userNo = String.Empty;

        private String wareHouse = String.Empty;

        /// <summary>
        /// Default button width; getBtnStatus narrows it to 90 when the reply is long.
        /// </summary>
        private int buttonWidth = 100;

        private int buttonHeight = 35;

        /// <summary>
        /// Horizontal distance between column origins. The gap between buttons is spaceWidth minus
        /// buttonWidth: 106 - 100 = 6 px by default, and 100 - 90 = 10 px after narrowing.
        /// </summary>
        private int spaceWidth = 106;

        /// <summary>
        /// X of the first column. With defaults the third column ends at 3 + 2*106 + 100 = 315,
        /// inside the 318 px panel.
        /// </summary>
        private int spaceWidthTrimming = 3;//左侧偏移量

        /// <summary>
        /// Vertical distance between row origins; a 35 px button leaves a 15 px gap below it.
        /// </summary>
        private int spaceHeight = 50;

        private int spaceHeightTrimming = 15;//顶部偏移量

        /// <summary>
        /// InitializeComponent must run first because initForm writes to statusBar and adds buttons
        /// to panel1, and both are created there.
        /// </summary>
        public mainForm(String userno, String warehouse)
        {
            InitializeComponent();

            initForm(userno, warehouse);
        }

        /// <summary>
        /// Records the session values before building the menu, because every button handler reads
        /// them later.
        /// </summary>
        public void initForm(String userno, String warehouse)
        {
            userNo = userno;
            wareHouse = warehouse;

            // The status bar shows the user number and organization separated by a vertical bar.
            statusBar.Text = "当前用户：" + userNo + "|库存组织：" + wareHouse;
            // Any failure here is caught and shown as a message box, so construction always
            // completes, possibly with an empty or partial menu.
            this.getBtnStatus();
        }

        //从服务端获得菜单参数
        private void getBtnStatus()
        {
            // Every exception ends in the same network message. That includes a failed service
            // call, a null reply (result.Length throws) or an empty array (result[0] throws).
            // Buttons already added before a failure stay on the panel.
            try
            {
                // Reply layout as the code reads it: element 0 is a status flag and elements 1
                // onward are button names. A name's index decides its grid cell.
                String[] result = myservice.initPdaMenu(userNo);
                int x = 0;

                // More than 13 elements means more than 12 names, since element 0 is the flag.
                // Only width and horizontal spacing actually shrink; the height and offset values
                // are reassigned unchanged. For example, 13 names need five rows, and only
                // AutoScroll makes the fifth reachable.
                if (result.Length > 13)
                {
                    buttonWidth = 90;
                    buttonHeight = 35;
                    spaceWidth = 100;
                    spaceWidthTrimming = 3;//左侧偏移量
                    spaceHeight = 50;
                    spaceHeightTrimming = 15;//顶部偏移量
                }

                // Buttons are built only when the flag is exactly "S". Any other value leaves the
                // panel empty and shows no message.
                if (result[0] == "S")
                {
                    //销售退货
                    if (isExsit("backInStorageBtn", result) > 0)
                    {
                        // Second lookup returns the same index as the test above. Names the client
                        // does not recognize still use up their index, so they leave an empty cell
                        // in the grid rather than shifting later buttons.
                        x = isExsit("backInStorageBtn", result);
                        // The button is only referenced by panel1.Controls after this block, so
                        // the panel owns it and disposes it with the form.
                        Button backInStorageBtn = new Button();
                        backInStorageBtn.Text = "销售退货";
                        backInStorageBtn.Click += new System.EventHandler(this.backInStorageBtn_Click);
                        backInStorageBtn.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
                        // Must come after any resizing at the top of the method, since getPoint
                        // reads the spacing fields at call time.
                        backInStorageBtn.Location = this.getPoint(x);
                        panel1.Controls.Add(backInStorageBtn);
                    }

                    //上线返修
                    if (isExsit("onLineRepairBtn", result) > 0)
                    {
                        // A name listed twice in the reply yields one button, at its first index,
                        // because isExsit stops at the first match.
                        x = isExsit("onLineRepairBtn", result);
                        Button onLineRepairBtn = new Button();
                        onLineRepairBtn.Text = "上线返修";
                        onLineRepairBtn.Click += new System.EventHandler(this.onLineRepairBtn_Click);
                        onLineRepairBtn.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
                        onLineRepairBtn.Location = this.getPoint(x);
                        panel1.Controls.Add(onLineRepairBtn);
                    }

                    //挑库
                    if (isExsit("saleOutStorageBtn", result) > 0)
                    {
                        x = isExsit("saleOutStorageBtn", result);
                        Button saleOutStorageBtn = new Button();
                        saleOutStorageBtn.Text = "挑库确认";
                        saleOutStorageBtn.Click += new System.EventHandler(this.saleOutStorageBtn_Click);
                        saleOutStorageBtn.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
                        saleOutStorageBtn.Location = this.getPoint(x);
                        panel1.Controls.Add(saleOutStorageBtn);
                    }

                    //二次包装
                    if (isExsit("spBtn", result) > 0)
                    {
                        // Each block follows the same steps: look up the index, create the button,
                        // wire its click handler, size it, place it by index, and add it to the
                        // panel. The order of these blocks does not affect placement.
                        x = isExsit("spBtn", result);
                        Button spBtn = new Button();
                        spBtn.Text = "二次包装";
                        spBtn.Click += new System.EventHandler(this.spBtn_Click);
                        spBtn.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
                        spBtn.Location = this.getPoint(x);
                        panel1.Controls.Add(spBtn);
                    }

                    //发运确认
                    if (isExsit("shipConfirmBtn", result) > 0)
                    {
                        x = isExsit("shipConfirmBtn", result);
                        Button shipConfirmBtn = new Button();
                        shipConfirmBtn.Text = "发运确认";
                        shipConfirmBtn.Click += new System.EventHandler(this.shipConfirmBtn_Click);
                        shipConfirmBtn.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
                        shipConfirmBtn.Location = this.getPoint(x);
                        panel1.Controls.Add(shipConfirmBtn);
                    }

                    //发运包装
                    if (isExsit("shipPackBtn", result) > 0)
                    {
                        x = isExsit("shipPackBtn", result);
                        Button shipPackBtn = new Button();
                        shipPackBtn.Text = "发运包装";
                        shipPackBtn.Click += new System.EventHandler(this.shipPackBtn_Click);
                        shipPackBtn.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
                        shipPackBtn.Location = this.getPoint(x);
                        panel1.Controls.Add(shipPackBtn);
                    }

                    //SN查询
                    if (isExsit("snQueryBtn", result) > 0)
                    {
                        x = isExsit("snQueryBtn", result);
                        Button snQueryBtn = new Button();
                        // The visible label need not match the entry name; this entry is known to
                        // the service as snQueryBtn.
                        snQueryBtn.Text = "产品信息查询";
                        snQueryBtn.Click += new System.EventHandler(this.snQueryBtn_Click);
                        snQueryBtn.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
                        snQueryBtn.Location = this.getPoint(x);
                        panel1.Controls.Add(snQueryBtn);
                    }

                    //库存盘点
                    if (isExsit("stockTakingBtn", result) > 0)
                    {
                        x = isExsit("stockTakingBtn", result);
                        Button stockTakingBtn = new Button();
                        stockTakingBtn.Text = "库存盘点";
                        stockTakingBtn.Click += new System.EventHandler(this.stockTakingBtn_Click);
                        stockTakingBtn.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
                        stockTakingBtn.Location = this.getPoint(x);
                        panel1.Controls.Add(stockTakingBtn);
                    }

                    //完工入库
                    if (isExsit("woInStorageBtn", result) > 0)
                    {
                        x = isExsit("woInStorageBtn", result);
                        Button woInStorageBtn = new Button();
                        woInStorageBtn.Text = "工单完工入库";
                        woInStorageBtn.Click += new System.EventHandler(this.woInStorageBtn_Click);
                        woInStorageBtn.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
                        woInStorageBtn.Location = this.getPoint(x);
                        panel1.Controls.Add(woInStorageBtn);
                    }

                    //子库转移
                    if (isExsit("storageTransferBtn", result) > 0)
                    {
                        x = isExsit("storageTransferBtn", result);
                        Button storageTransferBtn = new Button();
                        storageTransferBtn.Text = "子库转移";
                        storageTransferBtn.Click += new System.EventHandler(this.storageTransferBtn_Click);
                        storageTransferBtn.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
                        storageTransferBtn.Location = this.getPoint(x);
                        panel1.Controls.Add(storageTransferBtn);
                    }

                    //拆包
                    if (isExsit("unPackBtn", result) > 0)
                    {
                        x = isExsit("unPackBtn", result);
                        Button unPackBtn = new Button();
                        unPackBtn.Text = "拆包";
                        unPackBtn.Click += new System.EventHandler(this.unPackBtn_Click);
                        unPackBtn.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
                        unPackBtn.Location = this.getPoint(x);
                        panel1.Controls.Add(unPackBtn);
                    }

                    //售后退货
                    if (isExsit("afterSaleReturnBtn", result) > 0)
                    {
                        x = isExsit("afterSaleReturnBtn", result);
                        Button afterSaleReturnBtn = new Button();
                        afterSaleReturnBtn.Text = "售后退货";
                        afterSaleReturnBtn.Click += new System.EventHandler(this.afterSaleReturnBtn_Click);
                        afterSaleReturnBtn.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
                        afterSaleReturnBtn.Location = this.getPoint(x);
                        panel1.Controls.Add(afterSaleReturnBtn);
                    }

                    //售后发货
                    if (isExsit("afterSaleDeliverBtn", result) > 0)
                    {
                        x = isExsit("afterSaleDeliverBtn", result);
                        Button afterSaleDeliverBtn = new Button();
                        afterSaleDeliverBtn.Text = "售后发货";
                        afterSaleDeliverBtn.Click += new System.EventHandler(this.afterSaleDeliverBtn_Click);
                        afterSaleDeliverBtn.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
                        afterSaleDeliverBtn.Location = this.getPoint(x);
                        panel1.Controls.Add(afterSaleDeliverBtn);
                    }
                   
                    //包装箱查询
                    if (isExsit("PackQueryBtn", result) > 0)
                    {
                        // Lookup is case-sensitive, so the service must send this name with its
                        // leading capital P.
                        x = isExsit("PackQueryBtn", result);
                        Button PackQueryBtn = new Button();
                        PackQueryBtn.Text = "包装箱查询";
                        PackQueryBtn.Click += new System.EventHandler(this.PackQueryBtn_Click);
                        PackQueryBtn.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
                        PackQueryBtn.Location = this.getPoint(x);
                        panel1.Controls.Add(PackQueryBtn);
                    }

                    //入库单检查
                    if (isExsit("checkStockStatusBtn", result) > 0)
                    {
                        x = isExsit("checkStockStatusBtn", result);
                        Button checkStockStatusBtn = new Button();
                        checkStockStatusBtn.Text = "入库单检查";
                        checkStockStatusBtn.Click += new System.EventHandler(this.checkStockStatusBtn_Click);
                        checkStockStatusBtn.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
                        checkStockStatusBtn.Location = this.getPoint(x);
                        panel1.Controls.Add(checkStockStatusBtn);
                    }

                    //备货
                    if (isExsit("stockUpBtn", result) > 0)
                    {
                        x = isExsit("stockUpBtn", result);
                        Button stockUpBtn = new Button();
                        stockUpBtn.Text = "入库单备货";
                        stockUpBtn.Click += new System.EventHandler(this.stockUpBtn_Click);
                        stockUpBtn.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
                        stockUpBtn.Location = this.getPoint(x);
                        panel1.Controls.Add(stockUpBtn);
                    }

                    //借机
                    if (isExsit("borrowProductBtn", result) > 0)
                    {
                        x = isExsit("borrowProductBtn", result);
                        Button borrowProductBtn = new Button();
                        borrowProductBtn.Text = "借机";
                        borrowProductBtn.Click += new System.EventHandler(this.borrowProductBtn_Click);
                        borrowProductBtn.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
                        borrowProductBtn.Location = this.getPoint(x);
                        panel1.Controls.Add(borrowProductBtn);
                    }
                    //外购机拼箱
                    if (isExsit("outsourcingPackBtn", result) > 0)
                    {
                        // Last recognized entry. A name the service adds beyond these is ignored
                        // apart from the cell it reserves.
                        x = isExsit("outsourcingPackBtn", result);
                        Button outsourcingPackBtn = new Button();
                        outsourcingPackBtn.Text = "外购机拼箱";
                        outsourcingPackBtn.Click += new System.EventHandler(this.outsourcingPackBtn_Click);
                        outsourcingPackBtn.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
                        outsourcingPackBtn.Location = this.getPoint(x);
                        panel1.Controls.Add(outsourcingPackBtn);
                    }
                }
            }
            catch (Exception)
            {
                // Shown on any exception in the method, not only network errors, with a single OK
                // button.
                MessageBox.Show("设备网络连接异常！", "提示信息", MessageBoxButtons.OK, 
                    MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }
        }

        //获得坐标
        private Point getPoint(int i)
        {
            // Turns a 1-based reply index into a cell: column (i-1)%3 and row (i-1)/3. With
            // defaults, i=1 gives (3,15), i=4 gives (3,65) and i=5 gives (109,65). Callers pass
            // only values above 0; i=0 would give a column of -1 and a negative x.
            return new Point(this.spaceWidthTrimming + ((i - 1) % 3) * this.spaceWidth, this.spaceHeightTrimming + ((i - 1) / 3) * this.spaceHeight);
        }

        //是否存在
        private int isExsit(String name, String[] result)
        {
            // Starts at 1 so the status flag in element 0 is never matched as a name.
            for (int i = 1; i < result.Length; i++)
            {
                if (name == result[i])
                {
                    // Returns the first matching index, which always lies between 1 and Length-1.
                    return i;
                }
            }
            // 0 means the name is absent, which is why every caller tests for a result greater
            // than 0.
            return 0;
        }

        /// <summary>
        /// Opens the child form modally with the current session values. The menu is blocked until
        /// the child closes, and using disposes the child right after ShowDialog returns.
        /// </summary>
        private void spBtn_Click(object sender, EventArgs e)
        {
            using (secondaryPack secondaryPack = new secondaryPack(userNo, wareHouse))
            {
                secondaryPack.ShowDialog();
            }
        }

        /// <summary>
        /// Same modal pattern as the other handlers: a new child form is created on each click and
        /// disposed after it closes.
        /// </summary>
        private void unPackBtn_Click(object sender, EventArgs e)
        {
            using (unPack unPack = new unPack(userNo, wareHouse))
            {
                unPack.ShowDialog();
            }
        }

        /// <summary>
        /// A fresh child form is created on every click, so no state carries over between two
        /// openings.
        /// </summary>
        private void woInStorageBtn_Click(object sender, EventArgs e)
        {
            using (woInStorage woInStorage = new woInStorage(userNo, wareHouse))
            {
                woInStorage.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the repair form modally for the current user and organization.
        /// </summary>
        private void onLineRepairBtn_Click(object sender, EventArgs e)
        {
            using (onLineRepair onLineRepair = new onLineRepair(userNo, wareHouse))
            {
                onLineRepair.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the pick-confirmation form modally; the label on its button differs from its class
        /// name.
        /// </summary>
        private void saleOutStorageBtn_Click(object sender, EventArgs e)
        {
            using (saleOutStorage saleOutStorage = new saleOutStorage(userNo, wareHouse))
            {
                saleOutStorage.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the return form modally.
        /// </summary>
        private void backInStorageBtn_Click(object sender, EventArgs e)
        {
            using (backInStorage backInStorage = new backInStorage(userNo, wareHouse))
            {
                backInStorage.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the shipping pack form modally.
        /// </summary>
        private void shipPackBtn_Click(object sender, EventArgs e)
        {
            using (shipPack shipPack = new shipPack(userNo, wareHouse))
            {
                shipPack.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the ship confirmation form modally.
        /// </summary>
        private void shipConfirmBtn_Click(object sender, EventArgs e)
        {
            using (shipConfirm shipConfirm = new shipConfirm(userNo, wareHouse))
            {
                shipConfirm.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the transfer form modally.
        /// </summary>
        private void storageTransferBtn_Click(object sender, EventArgs e)
        {
            using (storageTransfer storageTransfer = new storageTransfer(userNo, wareHouse))
            {
                storageTransfer.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the stock-taking form modally.
        /// </summary>
        private void stockTakingBtn_Click(object sender, EventArgs e)
        {
            using (stockTaking stockTaking = new stockTaking(userNo, wareHouse))
            {
                stockTaking.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the query form linked to the snQueryBtn entry.
        /// </summary>
        private void snQueryBtn_Click(object sender, EventArgs e)
        {
            using (snQuery snQuery = new snQuery(userNo, wareHouse))
            {
                snQuery.ShowDialog();
            }
        }

        /// <summary>
        /// With KeyPreview on, the form receives key presses before the focused control. This lets
        /// Escape close the menu even while one of the dynamically added buttons has focus.
        /// </summary>
        private void mainForm_Load(object sender, EventArgs e)
        {
            this.KeyPreview = true;
        }

        private void mainForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keys.Escape has the value 27, the same code as the ESC character reported in
            // KeyChar, so the cast compares correctly.
            if (e.KeyChar == ((char)(System.Windows.Forms.Keys.Escape)))
            {
                // Closes only this menu form; child forms are modal, so none can be open at this
                // point.
                this.Close();
            }
        }

        /// <summary>
        /// Opens the after-sales return form modally.
        /// </summary>
        private void afterSaleReturnBtn_Click(object sender, EventArgs e)
        {
            using (AfterSaleReturn afterSaleReturn = new AfterSaleReturn(userNo, wareHouse))
            {
                afterSaleReturn.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the after-sales delivery form modally.
        /// </summary>
        private void afterSaleDeliverBtn_Click(object sender, EventArgs e)
        {
            using (AfterSaleDeliver afterSaleDeliver = new AfterSaleDeliver(userNo, wareHouse))
            {
                afterSaleDeliver.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the box query form modally.
        /// </summary>
        private void PackQueryBtn_Click(object sender, EventArgs e)
        {
            using (PackQuery PackQuery = new PackQuery(userNo, wareHouse))
            {
                PackQuery.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the receipt check form modally.
        /// </summary>
        private void checkStockStatusBtn_Click(object sender, EventArgs e)
        {
            using (checkStockStatus checkStockStatus = new checkStockStatus(userNo, wareHouse))
            {
                checkStockStatus.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the receipt stock-up form modally.
        /// </summary>
        private void stockUpBtn_Click(object sender, EventArgs e)
        {
            using (stockUp stockUp = new stockUp(userNo, wareHouse))
            {
                stockUp.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the borrow form modally.
        /// </summary>
        private void borrowProductBtn_Click(object sender, EventArgs e)
        {
            using (BorrowProduct borrowProduct = new BorrowProduct(userNo, wareHouse))
            {
                borrowProduct.ShowDialog();
            }
        }
        //外购拼箱
        private void outsourcingPackBtn_Click(object sender, EventArgs e)
        {
            // Opens the form for the last menu entry, with the same modal open-and-dispose pattern
            // as the other handlers.
            using (OutsourcingPack outsourcingPack = new OutsourcingPack(userNo, wareHouse))
            {
                outsourcingPack.ShowDialog();
            }
        }
    }
}
