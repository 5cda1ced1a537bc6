/*
 * Drives the warehouse and after-sale screens end to end and checks their scan validation, row
 * lists, totals and submitted results. Each test opens one or more screens by menu caption inside
 * one run, scans barcodes into named fields, then asserts on the messages, grid columns and
 * counters. Some tests reopen a screen or query a product afterwards to check what the upload
 * stored. xUnit creates one Server for the class and shares it with every test in it.
 */
using System.Windows.Forms;
using Xunit;

namespace WelriBex.Tests
{
    // warehouse and after-sale screens (backInStorage, saleOutStorage, shipConfirm, stockTaking,
    // woInStorage, storageTransfer, BorrowProduct, AfterSaleReturn, AfterSaleDeliver)
    public class WarehouseTests : IClassFixture<Server>
    {
        [Fact]
        public void ASaleReturnPutsShippedProductsBackIntoStock()
        {
            Ui.Run(() =>
            {
                Ui.FromMenu("销售退货", f =>
                {
                    // The serial is scanned before any location is set, so it is rejected and adds
                    // no row.
                    Ui.Scan(f, "snNo", "SN6001");
                    Ui.Scan(f, "wareLoca", "A02");
                    Ui.Scan(f, "snNo", "SN6001");
                    Ui.Scan(f, "snNo", "SN6002");
                    Ui.Scan(f, "snNo", "SN6001");
                    Ui.Scan(f, "snNo", "SN6101");
                    Assert.Equal(new[] { "货位不可为空！", "此产品已经在物列表中！", "产品SN6101未发运，不可退货！" }, Ui.Messages);
                    // The newest row is expected first: SN6002 at row 0 and SN6001 at row 1. The
                    // second SN6001 is refused as a duplicate, and SN6101 is refused as unshipped.
                    Assert.Equal(new[] { "SN6002", "SN6001" }, Ui.Column(f, "序列号"));
                    Assert.Equal("2", Ui.Text(f, "totalNum"));
                    // Row 1 is SN6001, so only SN6002 is submitted. That is why SN6001 still reads
                    // as shipped afterwards.
                    Ui.Select(f, 1);
                    Ui.Click(f, "delete");
                    Assert.Equal("1", Ui.Text(f, "totalNum"));
                    Ui.Click(f, "upload");
                    // Index 3 follows the three validation messages above.
                    Assert.Equal("数据提交成功！", Ui.Messages[3]);
                });
                Assert.Equal("在库", Ui.Query("产品信息查询", "SN6002", "product_status_result"));
                Assert.Equal("已发运", Ui.Query("产品信息查询", "SN6001", "product_status_result"));
            });
        }

        [Fact]
        public void PickingConfirmsInStockProductsOfTheBillOnlyOnce()
        {
            Ui.Run(() =>
            {
                Ui.FromMenu("挑库确认", f =>
                {
                    Ui.Scan(f, "outNo", "PK002");
                    Ui.Scan(f, "outNo", "PK001");
                    // The bill is valid but this serial's product code P-200 is not on it. SN6101
                    // is then the one accepted row.
                    Ui.Scan(f, "snNo", "SN6103");
                    Ui.Scan(f, "snNo", "SN6101");
                    Assert.Equal(new[] { "挑库单PK002无效！", "产品编码P-200不在挑库单上！" }, Ui.Messages);
                    Assert.Equal(new[] { "家用空调" }, Ui.Column(f, "产品类别"));
                    Assert.Equal("1", Ui.Text(f, "totalNum"));
                    Ui.Click(f, "upload");
                    Assert.Equal("数据提交成功！", Ui.Messages[2]);
                });
                Ui.FromMenu("挑库确认", f =>
                {
                    Ui.Scan(f, "outNo", "PK001");
                    Ui.Scan(f, "snNo", "SN6101");
                    // Index 3 counts the three messages of the first screen, so messages are
                    // expected to carry over between screens in one run. SN6101 was picked by the
                    // first upload and no longer counts as in stock.
                    Assert.Equal("产品SN6101不在库！", Ui.Messages[3]);
                });
            });
        }

        [Fact]
        public void ShippingConfirmationShipsThePackAndWhatItHolds()
        {
            Ui.Run(() =>
            {
                Ui.FromMenu("发运确认", f =>
                {
                    Ui.Scan(f, "packNo", "SH091");
                    Ui.Scan(f, "packNo", "SH090");
                    // Rescanning the accepted pack counts as a duplicate. The total of 2 is what
                    // the SH090 pack holds.
                    Ui.Scan(f, "packNo", "SH090");
                    Assert.Equal(new[] { "发运包装SH091不存在或为空！", "此产品已经在物列表中！" }, Ui.Messages);
                    Assert.Equal("2", Ui.Text(f, "totalNum"));
                    Ui.Click(f, "upload");
                    Assert.Equal("数据提交成功！", Ui.Messages[2]);
                    Ui.Scan(f, "packNo", "SH090");
                    // After the upload the same pack is refused as already shipped.
                    Assert.Equal("发运包装SH090已发运！", Ui.Messages[3]);
                });
                Ui.FromMenu("销售退货", f =>
                {
                    Ui.Scan(f, "wareLoca", "A01");
                    Ui.Scan(f, "snNo", "SN9101");
                    // Sales return accepts only shipped products, so SN9101 being accepted shows
                    // that the pack's contents were shipped.
                    Assert.Equal(new[] { "SN9101" }, Ui.Column(f, "序列号"));
                });
            });
        }

        [Fact]
        public void StockTakingRecordsTheCountUnderANewNumber()
        {
            Ui.Run(() =>
            {
                Ui.FromMenu("库存盘点", f =>
                {
                    string number = Ui.Text(f, "checkNo");
                    Assert.StartsWith("PD", number);
                    Ui.Scan(f, "snNo", "SN8003");
                    Ui.Scan(f, "wareLoca", "Z99");
                    Ui.Scan(f, "wareLoca", "B01");
                    Ui.Scan(f, "snNo", "SN8003");
                    // A pack barcode is accepted in the serial field alongside a single product.
                    Ui.Scan(f, "snNo", "SP080");
                    Ui.Scan(f, "snNo", "SN8003");
                    Assert.Equal(new[] { "货位不可为空！", "货位Z99不存在！", "此产品已经在物列表中！" }, Ui.Messages);
                    Assert.Equal(new[] { "SP080", "SN8003" }, Ui.Column(f, "序列号"));
                    Assert.Equal(new[] { "家用空调", "商用空调" }, Ui.Column(f, "产品类型"));
                    Ui.Click(f, "upload");
                    Assert.Equal("数据提交成功！", Ui.Messages[3]);
                    // Submitting a count is expected to assign a fresh number for the next count.
                    Assert.NotEqual(number, Ui.Text(f, "checkNo"));
                });
            });
        }

        [Fact]
        public void WorkOrderCompletionPutsFinishedPacksIntoStock()
        {
            Ui.Run(() =>
            {
                Ui.FromMenu("工单完工入库", f =>
                {
                    Ui.Scan(f, "wareLoca", "Z99");
                    Ui.Scan(f, "wareLoca", "A02");
                    Ui.Scan(f, "snPackNo", "SP070");
                    Ui.Scan(f, "snPackNo", "SP071");
                    Ui.Scan(f, "snPackNo", "SP060");
                    // Z99 is rejected and produces no location, while SP060 was already stored.
                    Assert.Equal(new[] { "无效货位！", "包装SP060已入库！" }, Ui.Messages);
                    Assert.Equal(new[] { "WO7002", "WO7001" }, Ui.Column(f, "工单"));
                    Assert.Equal("3", Ui.Text(f, "totalNum"));
                    // Three products in two packs: SP071 holds one and SP070 holds two, as the
                    // counts after the delete show.
                    Assert.Equal("2", Ui.Text(f, "pack_no"));
                    // Row 0 is the newest pack, SP071. Deleting it drops one product and one pack,
                    // and leaves SP071 without a location.
                    Ui.Select(f, 0);
                    Ui.Click(f, "delete");
                    Assert.Equal("2", Ui.Text(f, "totalNum"));
                    Assert.Equal("1", Ui.Text(f, "pack_no"));
                    Ui.Click(f, "upload");
                    Assert.Equal("数据提交成功！", Ui.Messages[2]);
                });
                Assert.Equal("A02", Ui.Query("包装箱查询", "SP070", "locationNo_result"));
                Assert.Equal("", Ui.Query("包装箱查询", "SP071", "locationNo_result"));
            });
        }

        [Fact]
        public void ASubInventoryTransferMovesProductsAndPacks()
        {
            Ui.Run(() =>
            {
                Ui.FromMenu("子库转移", f =>
                {
                    Ui.Scan(f, "oldWareLoca", "A01");
                    Ui.Scan(f, "newWareLoca", "A01");
                    Ui.Scan(f, "snNo", "SN8001");
                    // The SN8001 scan above, made while the new location was refused, adds neither
                    // a row nor a message. Only two messages and one SN8001 row are expected.
                    Ui.Scan(f, "newWareLoca", "A02");
                    Ui.Scan(f, "snNo", "SN8001");
                    Ui.Scan(f, "snNo", "SP080");
                    // SN8003 is not stored at the source location A01, so it is refused.
                    Ui.Scan(f, "snNo", "SN8003");
                    Assert.Equal(new[] { "新库位不可和原库位一样！", "条码SN8003不在货位A01！" }, Ui.Messages);
                    Assert.Equal(new[] { "SP080", "SN8001" }, Ui.Column(f, "序列号"));
                    Ui.Click(f, "upload");
                    Assert.Equal("数据提交成功！", Ui.Messages[2]);
                });
                Assert.Equal("A02", Ui.Query("包装箱查询", "SP080", "locationNo_result"));
            });
        }

        [Fact]
        public void LendingRecordsTheProductsOfTheBill()
        {
            Ui.Run(() =>
            {
                Ui.FromMenu("借机", f =>
                {
                    Ui.Scan(f, "snNo", "SN6201");
                    Ui.Scan(f, "outNo", "BR001");
                    Ui.Scan(f, "snNo", "SN6201");
                    Ui.Scan(f, "snNo", "SN6202");
                    Assert.Equal(new[] { "借机单号不可为空！" }, Ui.Messages);
                    // Lending leaves the express column empty on every row.
                    Assert.Equal(new[] { "", "" }, Ui.Column(f, "快递单号"));
                    Assert.Equal("2", Ui.Text(f, "totalNum"));
                    // Row 0 is SN6202, the newest row. SN6201 stays and is the only product marked
                    // as lent.
                    Ui.Select(f, 0);
                    Ui.Click(f, "delete");
                    Assert.Equal(new[] { "SN6201" }, Ui.Column(f, "序列号"));
                    Assert.Equal("1", Ui.Text(f, "totalNum"));
                    Ui.Click(f, "upload");
                    Assert.Equal("数据提交成功！", Ui.Messages[1]);
                });
                Assert.Equal("借出", Ui.Query("产品信息查询", "SN6201", "product_status_result"));
            });
        }

        [Fact]
        public void AnAfterSaleReturnIsRecordedAndCanThenBeDelivered()
        {
            Ui.Run(() =>
            {
                Ui.FromMenu("售后退货", f =>
                {
                    Ui.Scan(f, "snNo", "");
                    // The empty scan is refused before any lookup.
                    Ui.Scan(f, "snNo", "SN6301");
                    Ui.Scan(f, "snNo", "SN6301");
                    Ui.Scan(f, "snNo", "SN6303");
                    Ui.Scan(f, "snNo", "SN1001");
                    Ui.Scan(f, "snNo", "SN6302");
                    Assert.Equal(new[] { "条码栏位不可为空！", "此产品已经在列表中！", "产品SN6303已退货！" }, Ui.Messages);
                    // Rows run newest first: SN6302 (P-200), SN1001, SN6301.
                    Assert.Equal(new[] { "P-200", "P-100", "P-100" }, Ui.Column(f, "装配件"));
                    Assert.Equal(new[] { "家用空调", "家用空调", "家用空调" }, Ui.Column(f, "产品类别"));
                    Assert.Equal("3", Ui.Text(f, "totalNumber"));
                    Ui.Select(f, 0);
                    Ui.Click(f, "delete");
                    Assert.Equal(new[] { "SN1001", "SN6301" }, Ui.Column(f, "序列号"));
                    Assert.Equal("2", Ui.Text(f, "totalNumber"));
                    Ui.Click(f, "upload");
                    // The upload adds no message here; it only clears the grid and resets the
                    // total to 0.
                    Assert.Equal(3, Ui.Messages.Count);
                    Assert.Empty(Ui.Grid(f).Rows);
                    Assert.Equal("0", Ui.Text(f, "totalNumber"));
                });
                Ui.FromMenu("售后发货", f =>
                {
                    Ui.Scan(f, "express", "SF1001");
                    Ui.Scan(f, "snNo", "SN6302");
                    Ui.Scan(f, "snNo", "SN6301");
                    // SN6302 was deleted before the upload, so it was never returned. SN6301 was
                    // returned and is accepted.
                    Assert.Equal("产品SN6302未退货，不可发货！", Ui.Messages[3]);
                    Assert.Equal(new[] { "SN6301" }, Ui.Column(f, "序列号"));
                });
            });
        }

        [Fact]
        public void AnAfterSaleDeliveryTakesOnlyReturnedProductsWithTheExpressNumber()
        {
            Ui.Run(() =>
            {
                Ui.FromMenu("售后发货", f =>
                {
                    // No express number has been scanned yet, so this serial is refused.
                    Ui.Scan(f, "snNo", "SN6303");
                    Ui.Scan(f, "express", "SF2002");
                    Ui.Scan(f, "snNo", "SN6302");
                    Ui.Scan(f, "snNo", "SN6303");
                    Assert.Equal(new[] { "快递号不可为空！", "产品SN6302未退货，不可发货！" }, Ui.Messages);
                    // The express number scanned earlier is written onto the accepted row.
                    Assert.Equal(new[] { "SF2002" }, Ui.Column(f, "快递单号"));
                    Assert.Equal(new[] { "商用空调" }, Ui.Column(f, "产品类别"));
                    Ui.Click(f, "upload");
                    Assert.Empty(Ui.Grid(f).Rows);
                    Ui.Scan(f, "snNo", "SN6303");
                    // The upload adds no message, so this refusal lands at index 2. Once
                    // delivered, SN6303 no longer counts as returned.
                    Assert.Equal("产品SN6303未退货，不可发货！", Ui.Messages[2]);
                });
            });
        }
    }
}
