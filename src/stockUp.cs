/*
 * Drives a two-step inbound stocking screen. The user first enters an inbound bill number, and the
 * PDAServiceImplService proxy must accept it before the barcode box is enabled. Each pack barcode
 * is then checked against that bill and the warehouse. If the pack is accepted and not already
 * listed, it is inserted into a DataTable bound to the grid. The table, the count label and the
 * enabled state of both text boxes are shared state that clearAll_Click returns to the first step.
 */
using System;
using System.Windows.Forms;
using WelriBex.Model;
using WelriBex.RalvodorWS;

namespace WelriBex
{
    public partial class stockUp : Form
    {
        private string userNo = string.Empty;
        private string wareHouse = string.Empty;
        /// <summary>
        /// Backs dataGrid1; rows are added only by addData and removed only by clearAll_Click, so
        /// its row count stays equal to totalNumber.
        /// </summary>
        System.Data.DataTable dt = new System.Data.DataTable();
        WelriBex.RalvodorWS.PDAServiceImplService myservice = new PDAServiceImplService();

        public stockUp(string userno,string warehouse)
        {
            InitializeComponent();
            initForm(userno, warehouse);
        }

        /// <summary>
        /// Must run once per instance: a second call would add the three column names again, which
        /// DataTable rejects as duplicates.
        /// </summary>
        public void initForm(string userno, string warehouse)
        {
            wareHouse = warehouse;
            userNo = userno;
            statusBar1.Text = "当前用户：" + userNo + "|库存组织：" + wareHouse;
            System.Data.DataColumn dc1 = new System.Data.DataColumn("包装条码", typeof(string));
            System.Data.DataColumn dc2 = new System.Data.DataColumn("产品编码", typeof(string));
            System.Data.DataColumn dc3 = new System.Data.DataColumn("包装数量", typeof(string));

            dt.Columns.Add(dc1);
            dt.Columns.Add(dc2);
            dt.Columns.Add(dc3);

            dataGrid1.DataSource = dt;
            DataGridTableStyle gridStyle = new DataGridTableStyle();
            dataGrid1.TableStyles.Add(gridStyle);
            // Width indexes 0 to 2 follow the order in which the three columns were added above.
            dataGrid1.TableStyles[0].GridColumnStyles[0].Width = 100;
            dataGrid1.TableStyles[0].GridColumnStyles[1].Width = 100;
            dataGrid1.TableStyles[0].GridColumnStyles[2].Width = 100;

            // Starts in the bill-number step; barcode entry stays disabled until the service
            // accepts a bill.
            stockNumber.Enabled = true;
            stockNumber.Focus();
            barcodeText.Enabled = false;

        }

        private void clearAll_Click(object sender, EventArgs e)
        {
            stockNumber.Text = "";
            barcodeText.Text = "";
            totalNumber.Text = "0";
            dt.Rows.Clear();
            dataGrid1.DataSource = dt;
            stockNumber.Enabled = true;
            stockNumber.Focus();
            barcodeText.Enabled = false;
        }

        private void stockNumber_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
            {
                return;
            }
            if (stockNumber.Text.Trim()=="")
            {
                MessageBox.Show("入库单号不可为空！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                return;
            }
            string billNumber = stockNumber.Text.Trim();

            // The service takes and returns string arrays; element 0 of the reply is a status, "S"
            // accepting the bill and "E" carrying a message in element 1; any other status leaves
            // both boxes unchanged.
            string[] para = { billNumber };
            string[] return_val = myservice.checkIsHaveInStockBill(para);
            if (return_val[0] == "S")
            {
                stockNumber.Enabled = false;
                barcodeText.Enabled = true;
                barcodeText.Focus();
            }else if (return_val[0] == "E")
            {
                MessageBox.Show(return_val[1], "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                stockNumber.Text = "";
            }
        }

        private void barcodeText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
            {
                return;
            }
            if (barcodeText.Text.Trim() == "")
            {
                MessageBox.Show("包装条码不可为空！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                return;
            }
            // Keeps the barcode text selected, so the next typed or scanned input replaces it when
            // the pack is accepted.
            barcodeText.SelectAll();
            string barcodeno = barcodeText.Text.Trim();
            // Sends bill number, barcode and warehouse in that order.
            string[] para = { stockNumber.Text, barcodeno, wareHouse };
            string[] return_val = myservice.checkPackIsBelongInStockBill(para);

            if (return_val[0] == "S")
            {
                // On "S", elements 1 to 3 of the reply hold barcode, product code and pack
                // quantity, in that order.
                checkStock stock = new checkStock();
                stock.setBarcodeText(return_val[1]);
                stock.setSegment1(return_val[2]);
                stock.setPackQuantity(return_val[3]);
                addData(stock);
            }else if (return_val[0] == "E")
            {
                barcodeText.Text = "";
                MessageBox.Show(return_val[1], "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);

            }

        }

        private bool checkPackNo(checkStock checkStock)
        {
            // Linear scan comparing column 0 with exact, case-sensitive string equality; an empty
            // table yields true.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i][0].ToString() == checkStock.getBarcodeText())
                {
                    return false;
                }
            }
            return true;
        }

        private void addData(checkStock checkStock)
        {
            // A barcode already in the grid is rejected, so each pack appears at most once until
            // the list is cleared.
            bool flag = checkPackNo(checkStock);
            if (!flag)
            {
                MessageBox.Show("此产品已经在物列表中！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                
                barcodeText.Text = "";
                barcodeText.Focus();
                return;
            }

            System.Data.DataRow row = dt.NewRow();
            row["包装条码"] = checkStock.getBarcodeText();
            row["产品编码"] = checkStock.getSegment1();
            row["包装数量"] = checkStock.getPackQuantity();
            // Inserting at index 0 keeps the newest scan at the top of the grid.
            dt.Rows.InsertAt(row, 0);
            dataGrid1.DataSource = dt;
            // Parses the label instead of counting rows; this works because the label starts at
            // "0" and only this line and clearAll_Click change it.
            totalNumber.Text = (int.Parse(totalNumber.Text) + 1).ToString();
        }

        private void label1_ParentChanged(object sender, EventArgs e)
        {

        }

        private void stockUp_Load(object sender, EventArgs e)
        {
            // Lets the form see key presses before the focused text box, so stockUp_KeyPress can
            // catch Escape from any field.
            this.KeyPreview = true;
        }

        private void stockUp_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)
            {
                this.Close();
            }
        }

    }
}
