/*
 * Drives each packing, repair, query and stock screen from a main menu for ADMIN in HC01. Each
 * test scans barcodes against the fixture server's seed data and checks the grid rows, the totals
 * and the recorded message boxes. Ui.Messages collects every message box of a Run in order, across
 * screens, so each assertion on it also pins down which scans were refused and where a success
 * message falls. Uploads change the shared server's data, so several tests follow an upload with
 * Ui.Query on a query screen to read back what the server now holds.
 */
using System.Windows.Forms;
using Xunit;

namespace WelriBex.Tests
{
    // packing and query screens (secondaryPack, shipPack, unPack, OutsourcingPack, onLineRepair,
    // snQuery, PackQuery, checkStockStatus, stockUp) against the stand-in's seed data
    public class PackingTests : IClassFixture<Server>
    {
        [Fact]
        public void SecondaryPackingPutsTheProductsIntoTheSpPack()
        {
            Ui.Run(() =>
            {
                Ui.FromMenu("二次包装", f =>
                {
                    Assert.Equal("当前用户：ADMIN|库存组织：HC01", Ui.Text(f, "statusBar"));
                    // Scanning the pack loads its capacity of 3 before any product can be scanned.
                    Ui.Scan(f, "packNo", "SP001");
                    Assert.Equal("3", Ui.Text(f, "canPackNum"));
                    Ui.Scan(f, "snNo", "SN1001");
                    Ui.Scan(f, "snNo", "SN1002");
                    // New rows go on top, so the later scan SN1002 is listed first.
                    Assert.Equal(new[] { "SN1002", "SN1001" }, Ui.Column(f, "产品序列号"));
                    Assert.Equal(new[] { "P-100", "P-100" }, Ui.Column(f, "产品编码"));
                    Assert.Equal("2", Ui.Text(f, "totalNum"));
                    Ui.Click(f, "upload");
                    Assert.Equal(new[] { "数据提交成功！" }, Ui.Messages);
                    // After a successful upload, the grid is emptied and the pack box is ready for
                    // the next pack.
                    Assert.Empty(Ui.Grid(f).Rows);
                    Assert.True(Ui.Get<Control>(f, "packNo").Enabled);
                });
                // The query screens read back the upload: SN1001 now belongs to SP001, which holds
                // the 2 products.
                Assert.Equal("SP001", Ui.Query("产品信息查询", "SN1001", "packNo_result"));
                Assert.Equal("2", Ui.Query("包装箱查询", "SP001", "quantity_result"));
            });
        }

        [Fact]
        public void SecondaryPackingRefusesMoreThanThePackHoldsUnlessUnlimited()
        {
            Ui.Run(() =>
            {
                Ui.FromMenu("二次包装", f =>
                {
                    Ui.Scan(f, "packNo", "SP002");
                    // SP002 has room for one product, so the second scan is refused and only one
                    // row remains.
                    Ui.Scan(f, "snNo", "SN1005");
                    Ui.Scan(f, "snNo", "SN1006");
                    Assert.Equal(new[] { "产品数量已超出可包装数量！" }, Ui.Messages);
                    Assert.Single(Ui.Grid(f).Rows);
                    // The unfreeze box lifts the limit, so the same barcode is then accepted,
                    // giving a total of 2. Messages[1] is the upload message because the refusal
                    // is index 0.
                    Ui.Get<CheckBox>(f, "unfreeze").Checked = true;
                    Ui.Scan(f, "snNo", "SN1006");
                    Assert.Equal("2", Ui.Text(f, "totalNum"));
                    Ui.Click(f, "upload");
                    Assert.Equal("数据提交成功！", Ui.Messages[1]);
                });
            });
        }

        [Fact]
        public void SecondaryPackingAsksTheQuantityOfAnExportBarcodeAndRefusesRepeatsAndDeletesWithTheTotal()
        {
            Ui.Run(() =>
            {
                Ui.FromMenu("二次包装", f =>
                {
                    // A product scanned before any pack is refused because no capacity is known
                    // yet; the pack's own barcode is refused as a product. SN1003 adds no row and
                    // instead shows a suggested quantity of 5.
                    Ui.Scan(f, "snNo", "SN1004");
                    Ui.Scan(f, "packNo", "SP003");
                    Ui.Scan(f, "snNo", "SP003");
                    Ui.Scan(f, "snNo", "SN1003");
                    Assert.Empty(Ui.Grid(f).Rows);
                    Assert.Equal("5", Ui.Text(f, "defaultNum"));
                    // The entered quantity 3 adds SN1003's row. SN1004 then comes in with 1 on top
                    // of it, so the column reads 1, 3 and the total is 4.
                    Ui.Scan(f, "num", "3");
                    Ui.Scan(f, "snNo", "SN1004");
                    Ui.Scan(f, "snNo", "SN1004");
                    Assert.Equal(new[] { "系统还未获取到可包装数量，请确认是否已录入包装箱号并按‘Enter’键确认！",
                        "包装条码和产品条码不可为同一条码！", "此产品已经在物列表中！" }, Ui.Messages);
                    Assert.Equal(new[] { "1", "3" }, Ui.Column(f, "数量"));
                    Assert.Equal("4", Ui.Text(f, "totalNum"));
                    // Row 1 is SN1003 with 3, so deleting it leaves SN1004 and a total of 1.
                    Ui.Select(f, 1);
                    Ui.Click(f, "delete");
                    Assert.Equal(new[] { "SN1004" }, Ui.Column(f, "产品序列号"));
                    Assert.Equal("1", Ui.Text(f, "totalNum"));
                });
            });
        }

        [Fact]
        public void ShipPackingPutsAnSpPackAndAProductIntoTheShipPack()
        {
            Ui.Run(() =>
            {
                Ui.FromMenu("发运包装", f =>
                {
                    // SP001 is refused as a ship pack by its type, while SH001 is accepted.
                    Ui.Scan(f, "packNo", "SP001");
                    Ui.Scan(f, "packNo", "SH001");
                    Ui.Scan(f, "snNo", "SP020");
                    Ui.Scan(f, "snNo", "SN3003");
                    Assert.Equal(new[] { "SN3003", "SP020" }, Ui.Column(f, "发运条码"));
                    // The SP pack counts with its 2 products and the single product with 1, so the
                    // total is 3, which the pack query later shows for SH001.
                    Assert.Equal(new[] { "1", "2" }, Ui.Column(f, "数量"));
                    Assert.Equal("3", Ui.Text(f, "totalNum"));
                    Ui.Click(f, "upload");
                    Assert.Equal(new[] { "包装条码SP001不是有效的SH包装！", "数据提交成功！" }, Ui.Messages);
                });
                Assert.Equal("3", Ui.Query("包装箱查询", "SH001", "quantity_result"));
            });
        }

        [Fact]
        public void UnpackingTakesTheScannedQuantityOutOfThePack()
        {
            Ui.Run(() =>
            {
                Ui.FromMenu("拆包", f =>
                {
                    Ui.Scan(f, "packNo", "SP010");
                    Ui.Scan(f, "snNo", "SN2001");
                    Ui.Scan(f, "snNo", "SN2002");
                    // 5 is refused as more than the product holds; 2 is accepted, so the rows read
                    // 2 and 1 and the total is 3.
                    Ui.Scan(f, "num", "5");
                    Ui.Scan(f, "num", "2");
                    // A product outside the scanned pack is refused by name. Messages[2] is the
                    // upload message after these two refusals.
                    Ui.Scan(f, "snNo", "SN1001");
                    Assert.Equal(new[] { "拆包数量超过了产品数量！", "产品SN1001不在包装SP010中！" }, Ui.Messages);
                    Assert.Equal(new[] { "2", "1" }, Ui.Column(f, "数量"));
                    Assert.Equal("3", Ui.Text(f, "totalNum"));
                    Ui.Click(f, "upload");
                    Assert.Equal("数据提交成功！", Ui.Messages[2]);
                });
                // The pack is left with 4 once the 3 taken out are uploaded, and SN2001 no longer
                // belongs to any pack.
                Assert.Equal("4", Ui.Query("包装箱查询", "SP010", "quantity_result"));
                Assert.Equal("", Ui.Query("产品信息查询", "SN2001", "packNo_result"));
            });
        }

        [Fact]
        public void BoughtInProductsArePackedUpToThePacksRoom()
        {
            Ui.Run(() =>
            {
                Ui.FromMenu("外购机拼箱", f =>
                {
                    Ui.Scan(f, "packNo", "SP030");
                    // SN1001 is refused as not bought in. WG4001 and WG4002 fill SP030's room of
                    // 2, so WG4003 is refused.
                    Ui.Scan(f, "snNo", "SN1001");
                    Ui.Scan(f, "snNo", "WG4001");
                    Ui.Scan(f, "snNo", "WG4002");
                    Ui.Scan(f, "snNo", "WG4003");
                    Assert.Equal(new[] { "条码SN1001不是外购机！", "产品数量已超出可包装数量！" }, Ui.Messages);
                    Assert.Equal(new[] { "DH-20", "DH-20" }, Ui.Column(f, "型号"));
                    Assert.Equal(new[] { "WO4001", "WO4001" }, Ui.Column(f, "工单号"));
                    // Row 0 is the newest, WG4002, so deleting it leaves WG4001 with a total of 1.
                    Ui.Select(f, 0);
                    Ui.Click(f, "delete");
                    Assert.Equal(new[] { "WG4001" }, Ui.Column(f, "产品条码"));
                    Assert.Equal("1", Ui.Text(f, "totalNum"));
                    Ui.Click(f, "upload");
                    Assert.Equal("数据提交成功！", Ui.Messages[2]);
                });
                Assert.Equal("SP030", Ui.Query("产品信息查询", "WG4001", "packNo_result"));
            });
        }

        [Fact]
        public void OnLineRepairSendsEachProductOfAPackToRepair()
        {
            Ui.Run(() =>
            {
                Ui.FromMenu("上线返修", f =>
                {
                    // The pack barcode adds one row per product in the pack, both under barcode
                    // SP050, while a single product adds one row of its own.
                    Ui.Scan(f, "snPackNo", "SP050");
                    Ui.Scan(f, "snPackNo", "SN5001");
                    Ui.Scan(f, "snPackNo", "SN5001");
                    // The repeated product and the unknown barcode are each refused, and the total
                    // stays 3.
                    Ui.Scan(f, "snPackNo", "NOSUCH");
                    Assert.Equal(new[] { "此产品已经在物列表中！", "条码NOSUCH不存在！" }, Ui.Messages);
                    Assert.Equal(new[] { "SN5001", "SP050", "SP050" }, Ui.Column(f, "条码"));
                    Assert.Equal(new[] { "P-100", "P-300", "P-200" }, Ui.Column(f, "产品编码"));
                    Assert.Equal("3", Ui.Text(f, "totalNum"));
                    Ui.Click(f, "upload");
                    Assert.Equal("数据提交成功！", Ui.Messages[2]);
                });
                // SN5003 was never scanned itself, so its repair status comes from the scan of
                // pack SP050.
                Assert.Equal("返修", Ui.Query("产品信息查询", "SN5003", "product_status_result"));
            });
        }

        [Fact]
        public void TheProductQueryShowsTheProductOfTheOrganisationOnly()
        {
            Ui.Run(() =>
            {
                Ui.FromMenu("产品信息查询", f =>
                {
                    Ui.Scan(f, "snNo", "SN2003");
                    Assert.Equal(new[] { "SN2003", "P-300", "风管机 FGR-7.2", "FGR-7.2", "WO2001", "L1", "SP010", "在制" }, new[] {
                        Ui.Text(f, "snNo_result"), Ui.Text(f, "snID_result"), Ui.Text(f, "lotDesr_result"), Ui.Text(f, "style_result"),
                        Ui.Text(f, "mo_result"), Ui.Text(f, "line_result"), Ui.Text(f, "packNo_result"), Ui.Text(f, "product_status_result") });
                    // A barcode outside organisation HC01 is refused with the organisation named
                    // in the message, and the earlier result fields are cleared.
                    Ui.Scan(f, "snNo", "SN9901");
                    Assert.Equal(new[] { "库存组织HC01下无条码SN9901！" }, Ui.Messages);
                    Assert.Equal("", Ui.Text(f, "snID_result"));
                });
            });
        }

        [Fact]
        public void ThePackQueryShowsWhatThePackHoldsAndWhere()
        {
            Ui.Run(() =>
            {
                Ui.FromMenu("包装箱查询", f =>
                {
                    Ui.Scan(f, "snNo", "SP060");
                    Assert.Equal(new[] { "SP060", "P-100", "KFR-35GW", "WO5101", "2", "A01" }, new[] {
                        Ui.Text(f, "snNo_result"), Ui.Text(f, "snID_result"), Ui.Text(f, "style_result"),
                        Ui.Text(f, "mo_result"), Ui.Text(f, "quantity_result"), Ui.Text(f, "locationNo_result") });
                    // An unknown pack is refused and the earlier results are cleared.
                    Ui.Scan(f, "snNo", "SP099");
                    Assert.Equal(new[] { "包装条码SP099不存在！" }, Ui.Messages);
                    Assert.Equal("", Ui.Text(f, "quantity_result"));
                });
            });
        }

        [Fact]
        public void TheInStockBillCheckListsTheBillsPacksNotYetInStock()
        {
            Ui.Run(() =>
            {
                Ui.FromMenu("入库单检查", f =>
                {
                    Ui.Scan(f, "stockNumber", "IN001");
                    // totalNumber counts the packs, 2 here, not their products (2 + 1 = 3).
                    Assert.Equal("2", Ui.Text(f, "totalNumber"));
                    Assert.Equal(new[] { "SP070", "SP071" }, Ui.Column(f, "包装条码"));
                    Assert.Equal(new[] { "2", "1" }, Ui.Column(f, "包装数量"));
                });
                // Putting SP070 into stock at location A02 takes it off the bill's list. Its
                // success message is the first entry in Messages, which collects across screens
                // within one Run.
                Ui.FromMenu("工单完工入库", f =>
                {
                    Ui.Scan(f, "wareLoca", "A02");
                    Ui.Scan(f, "snPackNo", "SP070");
                    Ui.Click(f, "upload");
                });
                Ui.FromMenu("入库单检查", f =>
                {
                    Ui.Scan(f, "stockNumber", "IN001");
                    Assert.Equal("1", Ui.Text(f, "totalNumber"));
                    Assert.Equal(new[] { "SP071" }, Ui.Column(f, "包装条码"));
                    // An unknown bill is refused and resets the list and the count to 0.
                    Ui.Scan(f, "stockNumber", "IN999");
                    Assert.Equal(new[] { "数据提交成功！", "入库单IN999不存在！" }, Ui.Messages);
                    Assert.Equal("0", Ui.Text(f, "totalNumber"));
                    Assert.Empty(Ui.Grid(f).Rows);
                });
            });
        }

        [Fact]
        public void StockPreparationAcceptsOnlyPacksOfTheBillOnce()
        {
            Ui.Run(() =>
            {
                Ui.FromMenu("入库单备货", f =>
                {
                    Ui.Scan(f, "stockNumber", "IN009");
                    // The barcode box stays disabled until a known bill is scanned.
                    Assert.False(Ui.Get<Control>(f, "barcodeText").Enabled);
                    Ui.Scan(f, "stockNumber", "IN001");
                    Assert.True(Ui.Get<Control>(f, "barcodeText").Enabled);
                    Ui.Scan(f, "barcodeText", "SP061");
                    Ui.Scan(f, "barcodeText", "SP062");
                    // A pack outside the bill and a repeat of a pack already accepted are each
                    // refused, so only SP061's row counts.
                    Ui.Scan(f, "barcodeText", "SP061");
                    Assert.Equal(new[] { "入库单IN009不存在！", "包装SP062不属于入库单IN001！", "此产品已经在物列表中！" }, Ui.Messages);
                    Assert.Equal(new[] { "P-200" }, Ui.Column(f, "产品编码"));
                    Assert.Equal("1", Ui.Text(f, "totalNumber"));
                });
            });
        }
    }
}
