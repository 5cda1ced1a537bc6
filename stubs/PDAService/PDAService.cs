// The operations of the MES server stand-in: one method for each call of the PDA proxy, computed
// from the seed data (data.json) and from what earlier commits changed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PDAService
{
    public class User { public string userNo, password; public List<string> rights; }
    public class Location { public string code, org; }
    public class Product
    {
        public string barcode, code, description, model, category, workOrder, line, status, kind, pack = "", location = "", org, bill, expressNo;
        public int quantity;
    }
    public class Pack { public string barcode, kind, org, location = "", parent = ""; public int capacity; public bool shipped; }
    public class Bill { public string billNo, org, status; public List<string> codes = new List<string>(), packs = new List<string>(); }
    public class AfterSale
    {
        public long id, barcodeId;
        public string status, returnOperator, returnOperationTime, deliveryOperator, deliveryOperationTime, expressNo,
            workOrder, productBarcode, materialId, description, productionTimes, orderDeliveryTimes, productCategory;
    }
    public class Data
    {
        public List<string> organisations;
        public List<User> users;
        public List<Location> locations;
        public List<Product> products;
        public List<Pack> packs;
        public List<Bill> pickBills, borrowBills, inStockBills;
        public List<AfterSale> afterSales;
    }

    public class PDAService
    {
        private const string InStock = "在库", Picked = "已挑库", Shipped = "已发运", Repair = "返修", Lent = "借出";
        private readonly Data d;
        private readonly Dictionary<string, List<JObject>> stocktakings = new Dictionary<string, List<JObject>>();
        private int seq;

        public PDAService(string dataFile)
        {
            d = JsonConvert.DeserializeObject<Data>(File.ReadAllText(dataFile));
        }

        private static string[] S(params object[] values) { return new[] { "S" }.Concat(values.Select(v => Convert.ToString(v))).ToArray(); }
        private static string[] E(string message) { return new[] { "E", message }; }
        private Product Product(string org, string sn) { return d.products.Find(p => p.barcode == sn && p.org == org); }
        private Pack Pack(string org, string no) { return d.packs.Find(k => k.barcode == no && k.org == org); }
        private bool IsLocation(string org, string code) { return d.locations.Exists(l => l.code == code && l.org == org); }
        private static Bill Open(List<Bill> bills, string org, string no) { return bills.Find(b => b.billNo == no && b.org == org && b.status == "OPEN"); }

        private List<Product> ProductsIn(Pack pack)
        {
            List<Product> items = d.products.FindAll(p => p.pack == pack.barcode && p.org == pack.org);
            foreach (Pack child in d.packs.FindAll(k => k.parent == pack.barcode && k.org == pack.org))
                items.AddRange(ProductsIn(child));
            return items;
        }

        private int Quantity(Pack pack) { return ProductsIn(pack).Sum(p => p.quantity); }

        // a product, or what a pack holds; null for an unknown barcode
        private List<Product> Items(string org, string barcode)
        {
            Pack pack = Pack(org, barcode);
            if (pack != null)
                return ProductsIn(pack);
            Product product = Product(org, barcode);
            return product == null ? null : new List<Product> { product };
        }

        private static List<JObject> Rows(string json, string name, out string user, out string org)
        {
            JObject o = JObject.Parse(json);
            user = (string)o["userid"];
            org = (string)o["warehouse"];
            return o[name].Select(t => (JObject)t).ToList();
        }

        private static string Now() { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); }

        // login and menu
        public string[] init(string[] a) { return new[] { "S" }.Concat(d.organisations).ToArray(); }

        public string[] login(string[] a)
        {
            User user = d.users.Find(u => u.userNo == a[0]);
            return user != null && user.password == a[1] ? S() : E("账号或密码错误！");
        }

        public string[] initPdaMenu(string[] a)
        {
            User user = d.users.Find(u => u.userNo == a[0]);
            return user == null ? E("用户" + a[0] + "不存在！") : S(user.rights.ToArray());
        }

        // packing: {u, org, packNo, "SP" or "SH"}
        public string[] packagingPackBarcode(string[] a)
        {
            Pack pack = Pack(a[1], a[2]);
            if (pack == null || pack.kind != a[3])
                return E("包装条码" + a[2] + "不是有效的" + a[3] + "包装！");
            if (pack.shipped)
                return E("包装" + a[2] + "已发运！");
            return a[3] == "SP" ? S(pack.capacity - Quantity(pack)) : S();
        }

        // secondaryPack {u, org, packNo, snNo, freeze}; shipPack {u, org, packNo, snNo, "SH"}
        public string[] packagingWIPBarcode(string[] a)
        {
            if (Pack(a[1], a[2]) == null)
                return E("包装条码" + a[2] + "不存在！");
            Pack sp = Pack(a[1], a[3]);
            if (a[4] == "SH" && sp != null)
            {
                List<Product> items = ProductsIn(sp);
                if (sp.kind != "SP" || sp.parent != "" || items.Count == 0)
                    return E("包装" + a[3] + "不可装入发运包装！");
                return S(items[0].code, Quantity(sp));
            }
            Product p = Product(a[1], a[3]);
            if (p == null)
                return E("条码" + a[3] + "不存在！");
            if (p.pack != "")
                return E("产品" + a[3] + "已包装在" + p.pack + "中！");
            return a[4] == "SH" ? S(p.code, p.quantity) : S(p.code, p.quantity, p.kind, a[4]);
        }

        private string[] Commit(string json, Func<Pack, bool> packKind, string freeze)
        {
            string user, org;
            List<JObject> rows = Rows(json, "secondaryPack", out user, out org);
            foreach (JObject row in rows)
            {
                Pack pack = Pack(org, (string)row["packNo"]);
                Pack sp = Pack(org, (string)row["snNo"]);
                Product p = Product(org, (string)row["snNo"]);
                if (pack == null || !packKind(pack))
                    return E("包装条码" + row["packNo"] + "无效！");
                if (sp != null ? sp.parent != "" : p == null || p.pack != "")
                    return E("条码" + row["snNo"] + "已包装或不存在！");
            }
            foreach (var group in rows.GroupBy(r => (string)r["packNo"]))
            {
                Pack pack = Pack(org, group.Key);
                if (pack.kind == "SP" && freeze != "Y" && Quantity(pack) + group.Sum(r => (int?)r["num"] ?? 1) > pack.capacity)
                    return E("包装" + group.Key + "超出可包装数量！");
            }
            foreach (JObject row in rows)
            {
                Pack sp = Pack(org, (string)row["snNo"]);
                if (sp != null)
                {
                    sp.parent = (string)row["packNo"];
                    continue;
                }
                Product p = Product(org, (string)row["snNo"]);
                p.pack = (string)row["packNo"];
                p.quantity = (int?)row["num"] ?? p.quantity;
            }
            return S();
        }

        public string[] packagingCommit(string[] a) { return Commit(a[0], k => k.kind == "SP", a[1]); }

        public string[] shipPackagingCommit(string[] a) { return Commit(a[0], k => k.kind == "SH" && !k.shipped, "Y"); }

        // unPack {u, org, packNo, snNo}
        public string[] packagingUnpack(string[] a)
        {
            Product p = Product(a[1], a[3]);
            if (p == null || p.pack != a[2])
                return E("产品" + a[3] + "不在包装" + a[2] + "中！");
            return S(p.code, p.quantity, p.kind);
        }

        public string[] packagingUnpackCommit(string[] a)
        {
            string user, org;
            List<JObject> rows = Rows(a[0], "secondaryPack", out user, out org);
            foreach (JObject row in rows)
            {
                Product p = Product(org, (string)row["snNo"]);
                if (p == null || p.pack != (string)row["packNo"] || (int)row["num"] > p.quantity)
                    return E("产品" + row["snNo"] + "不在包装" + row["packNo"] + "中！");
            }
            foreach (JObject row in rows)
            {
                Product p = Product(org, (string)row["snNo"]);
                p.quantity -= (int)row["num"];
                if (p.quantity == 0)
                {
                    p.quantity = (int)row["num"];
                    p.pack = "";
                }
            }
            return S();
        }

        // bought-in products
        public string[] outsourcingPackCheckPack(string[] a) { return packagingPackBarcode(a); }

        public string[] outsourcingPackCheckProduct(string[] a)
        {
            Product p = Product(a[1], a[3]);
            if (p == null || p.kind != "WG_BARCODE")
                return E("条码" + a[3] + "不是外购机！");
            if (p.pack != "")
                return E("产品" + a[3] + "已包装在" + p.pack + "中！");
            return S(p.model, p.code, p.quantity, p.workOrder, p.description);
        }

        public string[] outsourcingPackCommit(string[] a) { return Commit(a[0], k => k.kind == "SP", "N"); }

        // on-line repair {u, org, barcode}
        public string onLinerepairScan(string[] a)
        {
            List<Product> items = Items(a[1], a[2]);
            if (items == null || items.Count == 0)
                return JsonConvert.SerializeObject(new { resultCode = "E", resultMsg = "条码" + a[2] + "不存在！" });
            return JsonConvert.SerializeObject(new
            {
                resultCode = "S",
                resultMsg = "",
                resultData = items.Select(p => new { lotNo = p.code, styleNo = p.model, num = p.quantity.ToString() })
            });
        }

        public string[] onLinerepairCommit(string[] a)
        {
            string user, org;
            foreach (JObject row in Rows(a[0], "onLineRepair", out user, out org))
                foreach (Product p in Items(org, (string)row["snPackNo"]) ?? new List<Product>())
                    p.status = Repair;
            return S();
        }

        // sale return into stock
        public string[] saleReturnsScanLocations(string[] a) { return IsLocation(a[1], a[2]) ? S() : E("货位" + a[2] + "不存在！"); }

        public string[] saleReturnsScanBarCode(string[] a)
        {
            if (!IsLocation(a[1], a[2]))
                return E("货位" + a[2] + "不存在！");
            Product p = Product(a[1], a[3]);
            if (p == null || p.status != Shipped)
                return E("产品" + a[3] + "未发运，不可退货！");
            return S(p.code, p.description);
        }

        public string[] saleReturnsCommit(string[] a)
        {
            string user, org;
            List<JObject> rows = Rows(a[0], "backInStorage", out user, out org);
            if (rows.Exists(r => !IsLocation(org, (string)r["wareLoca"]) || Product(org, (string)r["snNo"])?.status != Shipped))
                return E("退货资料无效！");
            foreach (JObject row in rows)
            {
                Product p = Product(org, (string)row["snNo"]);
                p.status = InStock;
                p.location = (string)row["wareLoca"];
                p.pack = "";
            }
            return S();
        }

        // stock taking
        public string[] stocktakingInitSeq(string[] a)
        {
            string no = "PD" + (++seq).ToString("D6");
            stocktakings[no] = new List<JObject>();
            return S(no);
        }

        public string[] stocktakingScanLocattion(string[] a)
        {
            if (!stocktakings.ContainsKey(a[3]))
                return E("盘点号" + a[3] + "无效！");
            return IsLocation(a[1], a[2]) ? S() : E("货位" + a[2] + "不存在！");
        }

        public string[] stocktakingScanWip(string[] a)
        {
            List<Product> items = Items(a[1], a[4]);
            if (items == null || items.Count == 0)
                return E("条码" + a[4] + "不存在！");
            return S(items.Sum(p => p.quantity), items[0].code, items[0].category);
        }

        public string[] stocktakingCommit(string[] a)
        {
            string user, org;
            List<JObject> rows = Rows(a[0], "stockTaking", out user, out org);
            if (rows.Exists(r => !stocktakings.ContainsKey((string)r["checkNo"])))
                return E("盘点号无效！");
            foreach (JObject row in rows)
                stocktakings[(string)row["checkNo"]].Add(row);
            return S();
        }

        // queries
        public string[] getPackInfoByBarCode(string[] a)
        {
            Pack pack = Pack(a[1], a[0]);
            if (pack == null)
                return E("包装条码" + a[0] + "不存在！");
            Product first = ProductsIn(pack).FirstOrDefault() ?? new Product();
            return S(first.code, first.description, first.model, first.workOrder, Quantity(pack), pack.location);
        }

        public string[] getProductInfoByBarCode(string[] a)
        {
            Product p = Product(a[1], a[0]);
            if (p == null)
                return E("库存组织" + a[1] + "下无条码" + a[0] + "！");
            return S(p.code, p.description, p.model, p.workOrder, p.line, p.pack, p.status);
        }

        // in-stock bills
        public string[] checkIsHaveInStockBill(string[] a)
        {
            return d.inStockBills.Exists(b => b.billNo == a[0]) ? S() : E("入库单" + a[0] + "不存在！");
        }

        public string[] checkPackIsBelongInStockBill(string[] a)
        {
            Bill bill = d.inStockBills.Find(b => b.billNo == a[0]);
            Pack pack = Pack(a[2], a[1]);
            if (bill == null || pack == null || !bill.packs.Contains(a[1]))
                return E("包装" + a[1] + "不属于入库单" + a[0] + "！");
            return S(pack.barcode, ProductsIn(pack).Select(p => p.code).FirstOrDefault(), Quantity(pack));
        }

        public string[] checkStockStatus(string[] a)
        {
            Bill bill = d.inStockBills.Find(b => b.billNo == a[0]);
            if (bill == null)
                return E("入库单" + a[0] + "不存在！");
            var list = bill.packs.Select(no => Pack(bill.org, no)).Where(k => k != null && k.location == "")
                .Select(k => new { barcodeText = k.barcode, segment1 = ProductsIn(k).Select(p => p.code).FirstOrDefault(), packQuantity = Quantity(k).ToString() }).ToList();
            return S(list.Count, JsonConvert.SerializeObject(list));
        }

        // picking
        public string[] pickingCheckNumber(string[] a) { return Open(d.pickBills, a[1], a[2]) != null ? S() : E("挑库单" + a[2] + "无效！"); }

        public string[] pickingScanBarcode(string[] a)
        {
            Bill bill = Open(d.pickBills, a[1], a[2]);
            Product p = Product(a[1], a[3]);
            if (bill == null)
                return E("挑库单" + a[2] + "无效！");
            if (p == null || p.status != InStock)
                return E("产品" + a[3] + "不在库！");
            if (!bill.codes.Contains(p.code))
                return E("产品编码" + p.code + "不在挑库单上！");
            return S(p.quantity, p.code, p.category, p.description);
        }

        public string[] pickingCommit(string[] a) { return Issue(a[0], "saleOutStorage", d.pickBills, Picked, null); }

        private string[] Issue(string json, string name, List<Bill> bills, string status, string express)
        {
            string user, org;
            List<JObject> rows = Rows(json, name, out user, out org);
            if (rows.Exists(r => Open(bills, org, (string)r["outNo"]) == null || Product(org, (string)r["snNo"])?.status != InStock))
                return E("产品不在库或单号无效！");
            foreach (JObject row in rows)
            {
                Product p = Product(org, (string)row["snNo"]);
                p.status = status;
                p.bill = (string)row["outNo"];
                p.expressNo = express == null ? null : (string)row[express];
            }
            return S();
        }

        // lending
        public string[] borrowProductCheckBorrowProductBill(string[] a) { return Open(d.borrowBills, a[1], a[2]) != null ? S() : E("借机单" + a[2] + "无效！"); }

        public string[] borrowProductCheckProduct(string[] a)
        {
            Product p = Product(a[1], a[3]);
            if (Open(d.borrowBills, a[1], a[2]) == null)
                return E("借机单" + a[2] + "无效！");
            if (p == null || p.status != InStock)
                return E("产品" + a[3] + "不在库！");
            return S(p.quantity, p.code, p.category, p.description);
        }

        public string[] borrowProductCommit(string[] a) { return Issue(a[0], "borrowProduct", d.borrowBills, Lent, "expressNumber"); }

        // work-order completion into stock
        public string[] completeCheckLocations(string[] a) { return IsLocation(a[1], a[2]) ? S() : E("货位" + a[2] + "不存在！"); }

        public string[] completeScanLocations(string[] a)
        {
            Pack pack = Pack(a[1], a[2]);
            if (pack == null || ProductsIn(pack).Count == 0)
                return E("包装" + a[2] + "不存在或为空！");
            if (pack.location != "")
                return E("包装" + a[2] + "已入库！");
            Product first = ProductsIn(pack)[0];
            return S(first.workOrder, first.code, Quantity(pack));
        }

        public string[] completeCommit(string[] a)
        {
            string user, org;
            List<JObject> rows = Rows(a[0], "woInStorage", out user, out org);
            if (rows.Exists(r => !IsLocation(org, (string)r["wareLoca"]) || Pack(org, (string)r["packNo"])?.location != ""))
                return E("包装已入库或货位无效！");
            foreach (JObject row in rows)
                Move(Pack(org, (string)row["packNo"]), null, (string)row["wareLoca"], InStock);
            return S();
        }

        private void Move(Pack pack, Product product, string location, string status)
        {
            if (pack != null)
                pack.location = location;
            foreach (Product p in pack != null ? ProductsIn(pack) : new List<Product> { product })
            {
                p.location = location;
                p.status = status ?? p.status;
            }
        }

        // sub-inventory transfer {u, org, old, new, sn}
        public string[] inventoryTransferScan(string[] a)
        {
            if (!IsLocation(a[1], a[3]))
                return E("新货位" + a[3] + "不存在！");
            Pack pack = Pack(a[1], a[4]);
            Product p = Product(a[1], a[4]);
            string at = pack != null ? pack.location : p?.location;
            if (at == null || at != a[2])
                return E("条码" + a[4] + "不在货位" + a[2] + "！");
            Product first = pack != null ? ProductsIn(pack).FirstOrDefault() ?? new Product() : p;
            return S(first.code, first.description);
        }

        public string[] inventoryTransferCommit(string[] a)
        {
            string user, org;
            List<JObject> rows = Rows(a[0], "storageTransfer", out user, out org);
            foreach (JObject row in rows)
                if (inventoryTransferScan(new[] { user, org, (string)row["oldWareLoca"], (string)row["newWareLoca"], (string)row["snNo"] })[0] != "S")
                    return E("条码" + row["snNo"] + "不在货位" + row["oldWareLoca"] + "！");
            foreach (JObject row in rows)
                Move(Pack(org, (string)row["snNo"]), Product(org, (string)row["snNo"]), (string)row["newWareLoca"], null);
            return S();
        }

        // shipping {u, org, "", packNo}
        public string[] dispatchScan(string[] a)
        {
            Pack pack = Pack(a[1], a[3]);
            if (pack == null || pack.kind != "SH" || Quantity(pack) == 0)
                return E("发运包装" + a[3] + "不存在或为空！");
            return pack.shipped ? E("发运包装" + a[3] + "已发运！") : S(Quantity(pack));
        }

        public string[] dispatchCommit(string[] a)
        {
            string user, org;
            List<JObject> rows = Rows(a[0], "shipConfirm", out user, out org);
            if (rows.Exists(r => dispatchScan(new[] { user, org, "", (string)r["packNo"] })[0] != "S"))
                return E("发运包装无效或已发运！");
            foreach (JObject row in rows)
            {
                Pack pack = Pack(org, (string)row["packNo"]);
                Move(pack, null, "", Shipped);
                pack.shipped = true;
            }
            return S();
        }

        // after-sale: returns and deliveries
        private AfterSale Returned(string sn) { return d.afterSales.Find(r => r.productBarcode == sn && r.status == "RETURNED"); }

        public string[] afterSaleReturnGetProductInfo(string[] a)
        {
            Product p = d.products.Find(x => x.barcode == a[0]);
            if (p == null)
                return new[] { "404", "条码" + a[0] + "不存在！" };
            if (Returned(a[0]) != null)
                return new[] { "500", "产品" + a[0] + "已退货！" };
            AfterSale sale = new AfterSale { productBarcode = p.barcode, materialId = p.code, description = p.description, productCategory = p.category, workOrder = p.workOrder };
            return new[] { "200", "", JsonConvert.SerializeObject(sale) };
        }

        public string[] afterSaleReturnCommit(string[] a)
        {
            List<AfterSale> list = JsonConvert.DeserializeObject<List<AfterSale>>(a[1]);
            foreach (AfterSale item in list)
                if (afterSaleReturnGetProductInfo(new[] { item.productBarcode })[0] != "200")
                    return new[] { "500", "产品" + item.productBarcode + "不可退货！" };
            foreach (AfterSale item in list)
            {
                item.id = d.afterSales.Count + 1;
                item.status = "RETURNED";
                item.returnOperator = a[0];
                item.returnOperationTime = Now();
                d.afterSales.Add(item);
            }
            return new[] { "200", "提交成功！" };
        }

        public string[] afterSaleDeliverGetProductInfo(string[] a)
        {
            AfterSale sale = Returned(a[0]);
            return sale == null ? new[] { "500", "产品" + a[0] + "未退货，不可发货！" } : new[] { "200", "", JsonConvert.SerializeObject(sale) };
        }

        public string[] afterSaleDeliverCommit(string[] a)
        {
            List<AfterSale> list = JsonConvert.DeserializeObject<List<AfterSale>>(a[1]);
            if (list.Exists(item => Returned(item.productBarcode) == null || string.IsNullOrEmpty(item.expressNo)))
                return new[] { "500", "发货资料无效！" };
            foreach (AfterSale item in list)
            {
                AfterSale sale = Returned(item.productBarcode);
                sale.status = "DELIVERED";
                sale.deliveryOperator = a[0];
                sale.deliveryOperationTime = Now();
                sale.expressNo = item.expressNo;
            }
            return new[] { "200", "提交成功！" };
        }
    }
}
