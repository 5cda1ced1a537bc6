//------------------------------------------------------------------------------
// Web reference proxy of the MES server's PDA service (PDAServiceImplService).
// Every call is document/literal, wrapped: arguments go as elements arg0, arg1,
// results come back as elements named return. The address is the appSettings
// entry WelriBex_RalvodorWS_PDAServiceImplService of WelriBex.exe.config.
//------------------------------------------------------------------------------
using System.Configuration;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace WelriBex.RalvodorWS
{
    [WebServiceBinding(Name = "PDAServiceImplServiceSoapBinding", Namespace = Ns)]
    public partial class PDAServiceImplService : SoapHttpClientProtocol
    {
        /// <summary>
        /// Ns is the namespace of the binding and of the request and response wrapper elements of
        /// every call below. Only the wrapper is qualified with it: arg0, arg1 and return are
        /// written unqualified. A response wrapper in any other namespace would therefore not be
        /// matched when the reply is read.
        /// </summary>
        private const string Ns = "http://impl.service.pda.mes/";

        /// <summary>
        /// Takes the endpoint from appSettings when the proxy is built. A missing key makes the
        /// indexer return null, and nothing here checks for that, so the constructor still succeeds
        /// and a missing address is not caught at this point.
        /// </summary>
        public PDAServiceImplService()
        {
            // Url can be reassigned after construction to aim one instance at another server,
            // because each Invoke uses the value current at call time.
            this.Url = ConfigurationManager.AppSettings["WelriBex_RalvodorWS_PDAServiceImplService"];
        }

        /// <summary>
        /// In wrapped style the request element takes its name from the C# method name, and Invoke
        /// finds this method's metadata by the name string it is given. The method name, the string
        /// passed to Invoke and the server operation must therefore all agree, and renaming a
        /// method here means setting RequestElementName as well.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] init()
        {
            // init has no parameters, so an empty object array is passed. Invoke blocks the
            // calling thread until the reply arrives or the Timeout property (100 000 ms unless
            // changed) runs out. A SOAP fault from the server surfaces as a SoapException, not as
            // a result.
            object[] results = this.Invoke("init", new object[0]);
            // results holds one entry per out value of the operation, here only the return
            // element, so index 0 is the whole answer. If that entry is null the cast passes null
            // on, so callers need to check it before indexing.
            return ((string[])(results[0]));
        }

        /// <summary>
        /// XmlElement on a string[] parameter writes each item as its own arg0 element with no
        /// enclosing array element. For example, {"a","b"} travels as two sibling arg0 elements,
        /// "a" first.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] login([XmlElement(Form = XmlSchemaForm.Unqualified)] string[] arg0)
        {
            // Invoke serializes arguments by position, not by name, so the entries of this array
            // must follow the order of the method's parameters.
            object[] results = this.Invoke("login", new object[] { arg0 });
            // An array answer is read the same flattened way: each return element becomes one item
            // of the array, in document order.
            return ((string[])(results[0]));
        }

        /// <summary>
        /// initPdaMenu takes a plain string rather than an array, so its arg0 is a single element
        /// holding that text.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] initPdaMenu([XmlElement(Form = XmlSchemaForm.Unqualified)] string arg0)
        {
            object[] results = this.Invoke("initPdaMenu", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        /// <summary>
        /// packagingPackBarcode and packagingWIPBarcode share one signature and differ only in the
        /// operation name. A call sent to the wrong one still serializes without complaint, and
        /// only the server can tell them apart.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] packagingPackBarcode([XmlElement(Form = XmlSchemaForm.Unqualified)] string[] arg0)
        {
            object[] results = this.Invoke("packagingPackBarcode", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] packagingWIPBarcode([XmlElement(Form = XmlSchemaForm.Unqualified)] string[] arg0)
        {
            // The operation name becomes the local name of the request element, and XML names are
            // case-sensitive, so the capitals in WIP must stay exactly as they are.
            object[] results = this.Invoke("packagingWIPBarcode", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        /// <summary>
        /// packagingCommit is the only call here with two arguments; both are plain strings,
        /// written as arg0 and then arg1.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] packagingCommit([XmlElement(Form = XmlSchemaForm.Unqualified)] string arg0, [XmlElement(Form = XmlSchemaForm.Unqualified)] string arg1)
        {
            // Both values are strings, so swapping these two entries would swap what arrives as
            // arg0 and arg1 with no compile-time or serialization error.
            object[] results = this.Invoke("packagingCommit", new object[] { arg0, arg1 });
            return ((string[])(results[0]));
        }

        /// <summary>
        /// shipPackagingCommit sends a single string and has no arg1, unlike packagingCommit.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] shipPackagingCommit([XmlElement(Form = XmlSchemaForm.Unqualified)] string arg0)
        {
            object[] results = this.Invoke("shipPackagingCommit", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        /// <summary>
        /// packagingUnpack sends an array and packagingUnpackCommit a single string. Nothing in
        /// this class ties one call to the other, so any required order between them rests with the
        /// caller and the server.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] packagingUnpack([XmlElement(Form = XmlSchemaForm.Unqualified)] string[] arg0)
        {
            object[] results = this.Invoke("packagingUnpack", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] packagingUnpackCommit([XmlElement(Form = XmlSchemaForm.Unqualified)] string arg0)
        {
            object[] results = this.Invoke("packagingUnpackCommit", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        /// <summary>
        /// onLinerepairScan is the only method in this class whose answer is one string rather than
        /// an array, so its return element is read as a single value.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string onLinerepairScan([XmlElement(Form = XmlSchemaForm.Unqualified)] string[] arg0)
        {
            object[] results = this.Invoke("onLinerepairScan", new object[] { arg0 });
            // The declared return type here is string, so results[0] holds a string. Casting it to
            // string[] as the neighbouring methods do would throw InvalidCastException.
            return ((string)(results[0]));
        }

        /// <summary>
        /// onLinerepairCommit returns string[] even though its scan partner returns a single
        /// string, so callers cannot handle the two replies with the same code.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] onLinerepairCommit([XmlElement(Form = XmlSchemaForm.Unqualified)] string arg0)
        {
            object[] results = this.Invoke("onLinerepairCommit", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        /// <summary>
        /// saleReturnsScanLocations and saleReturnsScanBarCode both send arrays, while
        /// saleReturnsCommit below sends one string. The shape of each argument has to match the
        /// server's operation, or the request will not line up with what it expects.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] saleReturnsScanLocations([XmlElement(Form = XmlSchemaForm.Unqualified)] string[] arg0)
        {
            object[] results = this.Invoke("saleReturnsScanLocations", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] saleReturnsScanBarCode([XmlElement(Form = XmlSchemaForm.Unqualified)] string[] arg0)
        {
            // BarCode is spelled with a capital C in this operation name; since names are matched
            // case-sensitively, it must not be normalised to Barcode.
            object[] results = this.Invoke("saleReturnsScanBarCode", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] saleReturnsCommit([XmlElement(Form = XmlSchemaForm.Unqualified)] string arg0)
        {
            object[] results = this.Invoke("saleReturnsCommit", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        /// <summary>
        /// stocktakingInitSeq sends an array and receives an array, the same shape as the
        /// stocktaking scan calls after it; only the operation name distinguishes them.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] stocktakingInitSeq([XmlElement(Form = XmlSchemaForm.Unqualified)] string[] arg0)
        {
            object[] results = this.Invoke("stocktakingInitSeq", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        /// <summary>
        /// The operation name is sent exactly as spelled here, so its spelling must match the
        /// server's and cannot be changed on this side alone.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] stocktakingScanLocattion([XmlElement(Form = XmlSchemaForm.Unqualified)] string[] arg0)
        {
            object[] results = this.Invoke("stocktakingScanLocattion", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] stocktakingScanWip([XmlElement(Form = XmlSchemaForm.Unqualified)] string[] arg0)
        {
            object[] results = this.Invoke("stocktakingScanWip", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        /// <summary>
        /// stocktakingCommit takes one string, like most of the commit calls in this class.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] stocktakingCommit([XmlElement(Form = XmlSchemaForm.Unqualified)] string arg0)
        {
            object[] results = this.Invoke("stocktakingCommit", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        /// <summary>
        /// getPackInfoByBarCode and getProductInfoByBarCode have identical shapes; as elsewhere,
        /// the case of each letter in the name has to match the server.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] getPackInfoByBarCode([XmlElement(Form = XmlSchemaForm.Unqualified)] string[] arg0)
        {
            object[] results = this.Invoke("getPackInfoByBarCode", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] getProductInfoByBarCode([XmlElement(Form = XmlSchemaForm.Unqualified)] string[] arg0)
        {
            object[] results = this.Invoke("getProductInfoByBarCode", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        /// <summary>
        /// checkIsHaveInStockBill, checkPackIsBelongInStockBill and checkStockStatus all send and
        /// return string arrays. This class attaches no meaning to the items returned, so
        /// interpreting them is left to callers.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] checkIsHaveInStockBill([XmlElement(Form = XmlSchemaForm.Unqualified)] string[] arg0)
        {
            object[] results = this.Invoke("checkIsHaveInStockBill", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] checkPackIsBelongInStockBill([XmlElement(Form = XmlSchemaForm.Unqualified)] string[] arg0)
        {
            // Invoke's name string repeats the method name verbatim; a typo in either copy would
            // break the metadata lookup.
            object[] results = this.Invoke("checkPackIsBelongInStockBill", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] checkStockStatus([XmlElement(Form = XmlSchemaForm.Unqualified)] string[] arg0)
        {
            object[] results = this.Invoke("checkStockStatus", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        /// <summary>
        /// pickingCheckNumber and pickingScanBarcode send arrays, and pickingCommit below sends one
        /// string. pickingScanBarcode uses a lowercase c, unlike the BarCode operations above.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] pickingCheckNumber([XmlElement(Form = XmlSchemaForm.Unqualified)] string[] arg0)
        {
            object[] results = this.Invoke("pickingCheckNumber", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] pickingScanBarcode([XmlElement(Form = XmlSchemaForm.Unqualified)] string[] arg0)
        {
            // Each call builds a fresh argument array, so the caller's array is passed by
            // reference and not copied before serialization.
            object[] results = this.Invoke("pickingScanBarcode", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        /// <summary>
        /// pickingCommit follows the single-string commit shape.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] pickingCommit([XmlElement(Form = XmlSchemaForm.Unqualified)] string arg0)
        {
            object[] results = this.Invoke("pickingCommit", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        /// <summary>
        /// borrowProductCheckBorrowProductBill and borrowProductCheckProduct share one signature;
        /// only the operation name differs.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] borrowProductCheckBorrowProductBill([XmlElement(Form = XmlSchemaForm.Unqualified)] string[] arg0)
        {
            object[] results = this.Invoke("borrowProductCheckBorrowProductBill", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] borrowProductCheckProduct([XmlElement(Form = XmlSchemaForm.Unqualified)] string[] arg0)
        {
            object[] results = this.Invoke("borrowProductCheckProduct", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        /// <summary>
        /// borrowProductCommit takes one string and returns an array.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] borrowProductCommit([XmlElement(Form = XmlSchemaForm.Unqualified)] string arg0)
        {
            object[] results = this.Invoke("borrowProductCommit", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        /// <summary>
        /// completeCheckLocations and completeScanLocations have the same signature, so mixing them
        /// up compiles and serializes cleanly.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] completeCheckLocations([XmlElement(Form = XmlSchemaForm.Unqualified)] string[] arg0)
        {
            object[] results = this.Invoke("completeCheckLocations", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] completeScanLocations([XmlElement(Form = XmlSchemaForm.Unqualified)] string[] arg0)
        {
            object[] results = this.Invoke("completeScanLocations", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        /// <summary>
        /// completeCommit takes one string, the same shape as the other commit calls above.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] completeCommit([XmlElement(Form = XmlSchemaForm.Unqualified)] string arg0)
        {
            object[] results = this.Invoke("completeCommit", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        /// <summary>
        /// inventoryTransferScan pairs with inventoryTransferCommit below: an array goes in at the
        /// scan step, a single string at the commit step.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] inventoryTransferScan([XmlElement(Form = XmlSchemaForm.Unqualified)] string[] arg0)
        {
            object[] results = this.Invoke("inventoryTransferScan", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] inventoryTransferCommit([XmlElement(Form = XmlSchemaForm.Unqualified)] string arg0)
        {
            object[] results = this.Invoke("inventoryTransferCommit", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        /// <summary>
        /// dispatchScan and dispatchCommit follow the same scan-with-array, commit-with-string
        /// shape.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] dispatchScan([XmlElement(Form = XmlSchemaForm.Unqualified)] string[] arg0)
        {
            object[] results = this.Invoke("dispatchScan", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] dispatchCommit([XmlElement(Form = XmlSchemaForm.Unqualified)] string arg0)
        {
            object[] results = this.Invoke("dispatchCommit", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        /// <summary>
        /// outsourcingPackCheckPack and outsourcingPackCheckProduct both send arrays;
        /// outsourcingPackCommit sends one string.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] outsourcingPackCheckPack([XmlElement(Form = XmlSchemaForm.Unqualified)] string[] arg0)
        {
            object[] results = this.Invoke("outsourcingPackCheckPack", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] outsourcingPackCheckProduct([XmlElement(Form = XmlSchemaForm.Unqualified)] string[] arg0)
        {
            object[] results = this.Invoke("outsourcingPackCheckProduct", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        /// <summary>
        /// Each method here is a synchronous call with no async variant in this class, so calling
        /// it from a UI thread blocks that thread for the whole round trip.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] outsourcingPackCommit([XmlElement(Form = XmlSchemaForm.Unqualified)] string arg0)
        {
            object[] results = this.Invoke("outsourcingPackCommit", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        /// <summary>
        /// afterSaleReturnGetProductInfo sends and returns arrays, like the other info lookups.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] afterSaleReturnGetProductInfo([XmlElement(Form = XmlSchemaForm.Unqualified)] string[] arg0)
        {
            object[] results = this.Invoke("afterSaleReturnGetProductInfo", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        /// <summary>
        /// afterSaleReturnCommit takes a string[], unlike most commit calls here, which take one
        /// string. Passing a single value means wrapping it in a one-item array, which travels as
        /// one arg0 element.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] afterSaleReturnCommit([XmlElement(Form = XmlSchemaForm.Unqualified)] string[] arg0)
        {
            object[] results = this.Invoke("afterSaleReturnCommit", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        /// <summary>
        /// afterSaleDeliverGetProductInfo has the same shape as afterSaleReturnGetProductInfo; only
        /// the operation name differs.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] afterSaleDeliverGetProductInfo([XmlElement(Form = XmlSchemaForm.Unqualified)] string[] arg0)
        {
            object[] results = this.Invoke("afterSaleDeliverGetProductInfo", new object[] { arg0 });
            return ((string[])(results[0]));
        }

        /// <summary>
        /// afterSaleDeliverCommit also takes an array, matching afterSaleReturnCommit rather than
        /// the single-string commits.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string[] afterSaleDeliverCommit([XmlElement(Form = XmlSchemaForm.Unqualified)] string[] arg0)
        {
            // As in every method here, the argument goes in a one-element object array, and the
            // answer is read back from index 0 of the results.
            object[] results = this.Invoke("afterSaleDeliverCommit", new object[] { arg0 });
            return ((string[])(results[0]));
        }
    }
}
