/*
 * Wraps a remote SOAP endpoint as a typed C# client. Each public method packs its arguments into
 * an object array, passes them to the inherited SoapHttpClientProtocol machinery under its own
 * method name, and casts elements of the reply array back to C# types. Every operation comes in
 * three forms: a blocking call, a Begin call that starts the same request asynchronously and
 * returns an IAsyncResult, and an End call that waits for that result and unpacks it. Messages use
 * RPC-style SOAP encoding in the urn:BeldelixService namespace. The constructor sets a default
 * endpoint, and the only state shared between calls is what the base class keeps per instance,
 * such as Url, Timeout, credentials and CookieContainer. Most operations take a token string
 * first, while the login operations send a customer number, user name and password instead.
 */
namespace ZaldeVel.wsImportExport {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these wrapper bodies instead of into them.
    /// DesignerCategory("code") makes Visual Studio open the file in code view rather than a
    /// component designer. WebServiceBinding names the binding and the namespace that every
    /// per-method attribute below repeats, so a namespace change has to be made in all of those
    /// places together.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="BeldelixServiceBinding", Namespace="urn:BeldelixService")]
    public class BeldelixService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The base-class constructor runs first, and this body only fixes the default endpoint.
        /// Every new instance therefore targets the same address until a caller assigns Url before
        /// its first call.
        /// </summary>
        public BeldelixService() {
            // Invoke and BeginInvoke read Url when they build each request, so assigning a new
            // value on an existing instance redirects all later calls. The https scheme means the
            // base class sends the requests over TLS.
            this.Url = "https://www.trade-service.example/webservis/server/importservice/rpc/service.php";
        }
        
        /// <summary>
        /// SoapRpcMethod supplies the SOAPAction header value and makes the body an RPC-encoded
        /// call element in the request namespace. SoapElement("return") names the response element
        /// that the base class places at results[0]. login sends its three strings in declared
        /// order and hands back the server's single string reply without parsing or storing it, so
        /// the caller must keep whatever it needs from that reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#login", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string login(string customerNumber, string username, string password) {
            // Invoke finds this method's serialization metadata by the name string, so that string
            // must match the C# method name exactly, and renaming one without the other breaks the
            // call. The array positions must follow the parameter list, because values are paired
            // with parameters by index. A SOAP fault from the server is thrown here as a
            // SoapException, and a network failure as a WebException, before the cast below runs.
            object[] results = this.Invoke("login", new object[] {
                        customerNumber,
                        username,
                        password});
            // The reply array holds the return value at index 0, followed by any out values. If
            // index 0 is null the cast yields a null string; a non-string value would throw
            // InvalidCastException.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Returns at once, with the request running asynchronously. The callback runs when the
        /// reply arrives, and asyncState comes back unchanged through IAsyncResult.AsyncState so
        /// the callback can tell calls apart. Server faults and network errors are raised by
        /// Endlogin, not here.
        /// </summary>
        public System.IAsyncResult Beginlogin(string customerNumber, string username, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("login", new object[] {
                        customerNumber,
                        username,
                        password}, callback, asyncState);
        }
        
        /// <summary>
        /// Pass the IAsyncResult that Beginlogin returned on this same instance. EndInvoke blocks
        /// until that call has finished, rethrows any fault it recorded, and the result then goes
        /// through the same index-0 cast as the blocking form.
        /// </summary>
        public string Endlogin(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// loginMobile sends deviceId as a fourth string after the three credentials, and Invoke
        /// serializes the call under the name loginMobile. Apart from that extra value, the request
        /// and its single-string reply follow the login pattern. CookieContainer is null by
        /// default, so cookies set by any of these replies are not kept for later calls unless the
        /// caller assigns a container.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#login", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string loginMobile(string customerNumber, string username, string password, string deviceId) {
            // Keep the order customerNumber, username, password, deviceId so that each value lines
            // up with the parameter metadata Invoke reads for loginMobile.
            object[] results = this.Invoke("loginMobile", new object[] {
                        customerNumber,
                        username,
                        password,
                        deviceId});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Starts loginMobile asynchronously with the same four strings. The returned handle is
        /// what EndloginMobile needs, so the caller must keep it until the reply has been
        /// collected.
        /// </summary>
        public System.IAsyncResult BeginloginMobile(string customerNumber, string username, string password, string deviceId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("loginMobile", new object[] {
                        customerNumber,
                        username,
                        password,
                        deviceId}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks on the pending loginMobile call and returns its string reply, or throws the fault
        /// recorded while the call ran.
        /// </summary>
        public string EndloginMobile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// importStockXML sends the token and then the stok string. Because stok is declared as a
        /// string, any XML inside it travels as escaped text content rather than as nested SOAP
        /// elements, and the server's reply string comes back unchanged. Most import, delete and
        /// convert operations below use this same token-plus-one-string shape.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#importStockXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string importStockXML(string token, string stok) {
            // The token goes first and stok second, in the order of the parameter list Invoke
            // reads.
            object[] results = this.Invoke("importStockXML", new object[] {
                        token,
                        stok});
            // Only index 0 is read because the operation declares no out parameters, so the reply
            // array carries just the return value.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// The asynchronous form lets the caller go on working while the request is in flight. The
        /// reply, or the error, is collected by EndimportStockXML.
        /// </summary>
        public System.IAsyncResult BeginimportStockXML(string token, string stok, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("importStockXML", new object[] {
                        token,
                        stok}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke waits if the call is still running, so calling this method straight after the
        /// Begin call behaves like the blocking form.
        /// </summary>
        public string EndimportStockXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Same two-string shape as importStockXML, and the second parameter is again named stok.
        /// On the wire, only the operation name and the SOAPAction value set here tell this call
        /// apart from importStockXML.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#importCustomerXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string importCustomerXML(string token, string stok) {
            // Its arguments match importStockXML in type and count, so the compiler cannot catch a
            // call made to the wrong one of these two methods.
            object[] results = this.Invoke("importCustomerXML", new object[] {
                        token,
                        stok});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginimportCustomerXML(string token, string stok, System.AsyncCallback callback, object asyncState) {
            // Strings are immutable, so the request carries exactly the values given to this call.
            return this.BeginInvoke("importCustomerXML", new object[] {
                        token,
                        stok}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the importCustomerXML reply once the asynchronous request has completed.
        /// </summary>
        public string EndimportCustomerXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Sends the token and satis under the deleteSellingXML operation name. The client checks
        /// neither value, so empty strings are still sent and only the server's reply or fault
        /// reports a problem.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#deleteSellingXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string deleteSellingXML(string token, string satis) {
            object[] results = this.Invoke("deleteSellingXML", new object[] {
                        token,
                        satis});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of deleteSellingXML. The callback receives the same IAsyncResult that
        /// must later be passed to EnddeleteSellingXML.
        /// </summary>
        public System.IAsyncResult BegindeleteSellingXML(string token, string satis, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deleteSellingXML", new object[] {
                        token,
                        satis}, callback, asyncState);
        }
        
        /// <summary>
        /// Any SoapException from the delete request is thrown here, not from the Begin call.
        /// </summary>
        public string EnddeleteSellingXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// The parameters mirror deleteSellingXML exactly, including the name satis. Only the
        /// operation name and the SOAPAction value distinguish the two requests.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#deleteBuyingXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string deleteBuyingXML(string token, string satis) {
            object[] results = this.Invoke("deleteBuyingXML", new object[] {
                        token,
                        satis});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegindeleteBuyingXML(string token, string satis, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deleteBuyingXML", new object[] {
                        token,
                        satis}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the deleteBuyingXML reply is available and returns it as a string.
        /// </summary>
        public string EnddeleteBuyingXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// importSellingXML takes the same satis parameter name as the delete operation above, but
        /// Invoke serializes the call under its own operation name, so the two cannot be swapped
        /// without changing the request.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#importSellingXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string importSellingXML(string token, string satis) {
            object[] results = this.Invoke("importSellingXML", new object[] {
                        token,
                        satis});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Starts importSellingXML asynchronously. The arguments are put into the request array in
        /// the same order as in the blocking form.
        /// </summary>
        public System.IAsyncResult BeginimportSellingXML(string token, string satis, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("importSellingXML", new object[] {
                        token,
                        satis}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the importSellingXML reply and casts its first element to string.
        /// </summary>
        public string EndimportSellingXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// importBuyingXML sends its payload as the string alis. The parameter name becomes the
        /// element name in the RPC body, so renaming the C# parameter changes what the server
        /// receives.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#importBuyingXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string importBuyingXML(string token, string alis) {
            object[] results = this.Invoke("importBuyingXML", new object[] {
                        token,
                        alis});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of importBuyingXML with token and alis in that order.
        /// </summary>
        public System.IAsyncResult BeginimportBuyingXML(string token, string alis, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("importBuyingXML", new object[] {
                        token,
                        alis}, callback, asyncState);
        }
        
        public string EndimportBuyingXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Same token-plus-satis shape as importSellingXML, sent under the importSalesReceiptXML
        /// operation name.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#importSalesReceiptXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string importSalesReceiptXML(string token, string satis) {
            object[] results = this.Invoke("importSalesReceiptXML", new object[] {
                        token,
                        satis});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginimportSalesReceiptXML(string token, string satis, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("importSalesReceiptXML", new object[] {
                        token,
                        satis}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the importSalesReceiptXML call and returns its string result.
        /// </summary>
        public string EndimportSalesReceiptXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Sends the token and alis under importPurchaseReceiptXML. The alis element name is shared
        /// with importBuyingXML, so only the operation name separates the two requests.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#importPurchaseReceiptXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string importPurchaseReceiptXML(string token, string alis) {
            object[] results = this.Invoke("importPurchaseReceiptXML", new object[] {
                        token,
                        alis});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginimportPurchaseReceiptXML(string token, string alis, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("importPurchaseReceiptXML", new object[] {
                        token,
                        alis}, callback, asyncState);
        }
        
        public string EndimportPurchaseReceiptXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// importSalesOrderXML sends its payload as siparis. The following delete and convert
        /// operations also take a token plus siparis, so each sends one string of the same shape
        /// under a different operation name.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#importSalesOrderXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string importSalesOrderXML(string token, string siparis) {
            object[] results = this.Invoke("importSalesOrderXML", new object[] {
                        token,
                        siparis});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of importSalesOrderXML. Keep the returned handle for
        /// EndimportSalesOrderXML.
        /// </summary>
        public System.IAsyncResult BeginimportSalesOrderXML(string token, string siparis, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("importSalesOrderXML", new object[] {
                        token,
                        siparis}, callback, asyncState);
        }
        
        public string EndimportSalesOrderXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// deleteSalesOrderXML sends the same two strings as importSalesOrderXML. The client does
        /// not compare or validate them, so sending the same siparis to both operations is left
        /// entirely to the server.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#deleteSalesOrderXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string deleteSalesOrderXML(string token, string siparis) {
            object[] results = this.Invoke("deleteSalesOrderXML", new object[] {
                        token,
                        siparis});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegindeleteSalesOrderXML(string token, string siparis, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deleteSalesOrderXML", new object[] {
                        token,
                        siparis}, callback, asyncState);
        }
        
        public string EnddeleteSalesOrderXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Sends the token and siparis under convertSalesOrderToReceipt. Like every method here, it
        /// returns the raw reply string and leaves interpreting it to the caller.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#convertSalesOrderToReceipt", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string convertSalesOrderToReceipt(string token, string siparis) {
            object[] results = this.Invoke("convertSalesOrderToReceipt", new object[] {
                        token,
                        siparis});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginconvertSalesOrderToReceipt(string token, string siparis, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("convertSalesOrderToReceipt", new object[] {
                        token,
                        siparis}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any fault from the conversion request and otherwise returns the reply string.
        /// </summary>
        public string EndconvertSalesOrderToReceipt(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Same arguments as convertSalesOrderToReceipt. Only the operation name and SOAPAction
        /// passed to the base class differ.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#convertSalesOrderToInvoice", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string convertSalesOrderToInvoice(string token, string siparis) {
            object[] results = this.Invoke("convertSalesOrderToInvoice", new object[] {
                        token,
                        siparis});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginconvertSalesOrderToInvoice(string token, string siparis, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("convertSalesOrderToInvoice", new object[] {
                        token,
                        siparis}, callback, asyncState);
        }
        
        public string EndconvertSalesOrderToInvoice(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// importPurchaseOrderXML follows the sales-order pattern, sending token and siparis under
        /// its own operation name.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#importPurchaseOrderXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string importPurchaseOrderXML(string token, string siparis) {
            object[] results = this.Invoke("importPurchaseOrderXML", new object[] {
                        token,
                        siparis});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginimportPurchaseOrderXML(string token, string siparis, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("importPurchaseOrderXML", new object[] {
                        token,
                        siparis}, callback, asyncState);
        }
        
        public string EndimportPurchaseOrderXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Sends the token and siparis to convertPurchaseOrderToReceipt. Like the sales variant, it
        /// is a single blocking round trip with one string returned.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#convertPurchaseOrderToReceipt", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string convertPurchaseOrderToReceipt(string token, string siparis) {
            object[] results = this.Invoke("convertPurchaseOrderToReceipt", new object[] {
                        token,
                        siparis});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginconvertPurchaseOrderToReceipt(string token, string siparis, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("convertPurchaseOrderToReceipt", new object[] {
                        token,
                        siparis}, callback, asyncState);
        }
        
        public string EndconvertPurchaseOrderToReceipt(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Purchase-order counterpart of convertSalesOrderToInvoice, with identical parameter types
        /// and order.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#convertPurchaseOrderToInvoice", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string convertPurchaseOrderToInvoice(string token, string siparis) {
            object[] results = this.Invoke("convertPurchaseOrderToInvoice", new object[] {
                        token,
                        siparis});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginconvertPurchaseOrderToInvoice(string token, string siparis, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("convertPurchaseOrderToInvoice", new object[] {
                        token,
                        siparis}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the string reply of the asynchronous convertPurchaseOrderToInvoice call.
        /// </summary>
        public string EndconvertPurchaseOrderToInvoice(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// importSalesOfferXML sends its payload as teklif after the token. The reply is returned
        /// unparsed.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#importSalesOfferXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string importSalesOfferXML(string token, string teklif) {
            object[] results = this.Invoke("importSalesOfferXML", new object[] {
                        token,
                        teklif});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginimportSalesOfferXML(string token, string teklif, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("importSalesOfferXML", new object[] {
                        token,
                        teklif}, callback, asyncState);
        }
        
        public string EndimportSalesOfferXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Same two-string shape as importSalesOfferXML under the importPurchaseOfferXML operation
        /// name.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#importPurchaseOfferXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string importPurchaseOfferXML(string token, string teklif) {
            object[] results = this.Invoke("importPurchaseOfferXML", new object[] {
                        token,
                        teklif});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginimportPurchaseOfferXML(string token, string teklif, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("importPurchaseOfferXML", new object[] {
                        token,
                        teklif}, callback, asyncState);
        }
        
        public string EndimportPurchaseOfferXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// importCashTransactionXML sends three strings in order: token, islemtipi, nakit. The
        /// client puts islemtipi into the request as given, with no check of its value. The credit,
        /// cheque, bond and bank-transfer imports below use the same three-argument order.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#importCashTransactionXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string importCashTransactionXML(string token, string islemtipi, string nakit) {
            // Putting islemtipi and nakit into the wrong positions would still compile, because
            // both are strings, but the server would receive each value under the other's element
            // name.
            object[] results = this.Invoke("importCashTransactionXML", new object[] {
                        token,
                        islemtipi,
                        nakit});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of importCashTransactionXML. The three payload strings are followed by
        /// the callback and the state object.
        /// </summary>
        public System.IAsyncResult BeginimportCashTransactionXML(string token, string islemtipi, string nakit, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("importCashTransactionXML", new object[] {
                        token,
                        islemtipi,
                        nakit}, callback, asyncState);
        }
        
        public string EndimportCashTransactionXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Same token, islemtipi, payload order as the cash import, with the payload element named
        /// kredi.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#importCreditTransactionXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string importCreditTransactionXML(string token, string islemtipi, string kredi) {
            object[] results = this.Invoke("importCreditTransactionXML", new object[] {
                        token,
                        islemtipi,
                        kredi});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginimportCreditTransactionXML(string token, string islemtipi, string kredi, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("importCreditTransactionXML", new object[] {
                        token,
                        islemtipi,
                        kredi}, callback, asyncState);
        }
        
        public string EndimportCreditTransactionXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Sends token, islemtipi and cek under importChequeTransactionXML. The reply is a single
        /// string at index 0.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#importChequeTransactionXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string importChequeTransactionXML(string token, string islemtipi, string cek) {
            object[] results = this.Invoke("importChequeTransactionXML", new object[] {
                        token,
                        islemtipi,
                        cek});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginimportChequeTransactionXML(string token, string islemtipi, string cek, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("importChequeTransactionXML", new object[] {
                        token,
                        islemtipi,
                        cek}, callback, asyncState);
        }
        
        public string EndimportChequeTransactionXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Bond-transaction import with the payload element named senet, following the same
        /// three-string order.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#importBondTransactionXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string importBondTransactionXML(string token, string islemtipi, string senet) {
            object[] results = this.Invoke("importBondTransactionXML", new object[] {
                        token,
                        islemtipi,
                        senet});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginimportBondTransactionXML(string token, string islemtipi, string senet, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("importBondTransactionXML", new object[] {
                        token,
                        islemtipi,
                        senet}, callback, asyncState);
        }
        
        public string EndimportBondTransactionXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// importStockCountingXML sends one payload string, sayim, after the token.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#importStockCountingXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string importStockCountingXML(string token, string sayim) {
            object[] results = this.Invoke("importStockCountingXML", new object[] {
                        token,
                        sayim});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginimportStockCountingXML(string token, string sayim, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("importStockCountingXML", new object[] {
                        token,
                        sayim}, callback, asyncState);
        }
        
        public string EndimportStockCountingXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Sends the token and depohareket under importStockTransportXML. The parameter name
        /// becomes the element name in the RPC body.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#importStockTransportXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string importStockTransportXML(string token, string depohareket) {
            object[] results = this.Invoke("importStockTransportXML", new object[] {
                        token,
                        depohareket});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginimportStockTransportXML(string token, string depohareket, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("importStockTransportXML", new object[] {
                        token,
                        depohareket}, callback, asyncState);
        }
        
        public string EndimportStockTransportXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// importIncomeExpenseXML forwards gelirgider as one string element after the token.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#importIncomeExpenseXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string importIncomeExpenseXML(string token, string gelirgider) {
            object[] results = this.Invoke("importIncomeExpenseXML", new object[] {
                        token,
                        gelirgider});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginimportIncomeExpenseXML(string token, string gelirgider, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("importIncomeExpenseXML", new object[] {
                        token,
                        gelirgider}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the importIncomeExpenseXML reply. Calling it with a handle from another proxy
        /// instance is not supported by EndInvoke.
        /// </summary>
        public string EndimportIncomeExpenseXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// exportCustomerXML forwards field, condition and limit as plain strings, with no check or
        /// escaping by the client beyond normal XML text encoding. Because limit is a string, a
        /// numeric limit must be formatted by the caller; for example,
        /// 50.ToString(CultureInfo.InvariantCulture) yields "50".
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#exportCustomerXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string exportCustomerXML(string token, string field, string condition, string limit) {
            // The order token, field, condition, limit must match the parameter list, because all
            // four are strings and a swap would go unnoticed at compile time.
            object[] results = this.Invoke("exportCustomerXML", new object[] {
                        token,
                        field,
                        condition,
                        limit});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginexportCustomerXML(string token, string field, string condition, string limit, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("exportCustomerXML", new object[] {
                        token,
                        field,
                        condition,
                        limit}, callback, asyncState);
        }
        
        public string EndexportCustomerXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Same four-string shape as exportCustomerXML, sent under the exportStockXML operation
        /// name. The exported data comes back as one string at index 0, which can be large.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#exportStockXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string exportStockXML(string token, string field, string condition, string limit) {
            object[] results = this.Invoke("exportStockXML", new object[] {
                        token,
                        field,
                        condition,
                        limit});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of exportStockXML, useful when the reply may take long. The default
        /// Timeout of the base class applies to the blocking form, not to this asynchronous call.
        /// </summary>
        public System.IAsyncResult BeginexportStockXML(string token, string field, string condition, string limit, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("exportStockXML", new object[] {
                        token,
                        field,
                        condition,
                        limit}, callback, asyncState);
        }
        
        public string EndexportStockXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// exportStockImageBase64JSON sends jsonId, imageNo and thumbnail as strings. The reply is
        /// returned as the raw string the server sends, and the client does not decode any base64
        /// or JSON content in it.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#exportStockImageBase64JSON", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string exportStockImageBase64JSON(string token, string jsonId, string imageNo, string thumbnail) {
            object[] results = this.Invoke("exportStockImageBase64JSON", new object[] {
                        token,
                        jsonId,
                        imageNo,
                        thumbnail});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginexportStockImageBase64JSON(string token, string jsonId, string imageNo, string thumbnail, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("exportStockImageBase64JSON", new object[] {
                        token,
                        jsonId,
                        imageNo,
                        thumbnail}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the image reply string unchanged. Any decoding, such as
        /// Convert.FromBase64String, is left to the caller.
        /// </summary>
        public string EndexportStockImageBase64JSON(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// exportStockWithRepositoryXML takes the same field, condition and limit strings as
        /// exportStockXML. Invoke sends the call under the name exportStockWithRepositoryXML.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#exportStockXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string exportStockWithRepositoryXML(string token, string field, string condition, string limit) {
            // The name string passed here must match this C# method name, because Invoke uses it
            // to find this method's metadata.
            object[] results = this.Invoke("exportStockWithRepositoryXML", new object[] {
                        token,
                        field,
                        condition,
                        limit});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginexportStockWithRepositoryXML(string token, string field, string condition, string limit, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("exportStockWithRepositoryXML", new object[] {
                        token,
                        field,
                        condition,
                        limit}, callback, asyncState);
        }
        
        public string EndexportStockWithRepositoryXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// exportDataXML forwards query verbatim as one string element. The client adds only the
        /// XML escaping that string serialization applies.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#exportDataXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string exportDataXML(string token, string query) {
            object[] results = this.Invoke("exportDataXML", new object[] {
                        token,
                        query});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginexportDataXML(string token, string query, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("exportDataXML", new object[] {
                        token,
                        query}, callback, asyncState);
        }
        
        public string EndexportDataXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// importDataSql also sends a token and a verbatim query string. The reply string is
        /// returned unchanged.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#importDataSql", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string importDataSql(string token, string query) {
            object[] results = this.Invoke("importDataSql", new object[] {
                        token,
                        query});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginimportDataSql(string token, string query, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("importDataSql", new object[] {
                        token,
                        query}, callback, asyncState);
        }
        
        public string EndimportDataSql(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// licenceInfo sends token, customerNumber and modul in that order and returns the server's
        /// string reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#licenceInfo", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string licenceInfo(string token, string customerNumber, string modul) {
            object[] results = this.Invoke("licenceInfo", new object[] {
                        token,
                        customerNumber,
                        modul});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginlicenceInfo(string token, string customerNumber, string modul, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("licenceInfo", new object[] {
                        token,
                        customerNumber,
                        modul}, callback, asyncState);
        }
        
        public string EndlicenceInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// getCurrencyXML is one of the few operations without a token: its single argument is
        /// source, so building the request needs nothing from a login reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#getCurrencyXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string getCurrencyXML(string source) {
            // A one-element array still has to be passed, because Invoke pairs array entries with
            // the declared parameters by position.
            object[] results = this.Invoke("getCurrencyXML", new object[] {
                        source});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegingetCurrencyXML(string source, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getCurrencyXML", new object[] {
                        source}, callback, asyncState);
        }
        
        public string EndgetCurrencyXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// deleteCashTransactionXML takes only token and nakit, without the islemtipi argument that
        /// the matching import sends.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#deleteCashTransactionXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string deleteCashTransactionXML(string token, string nakit) {
            object[] results = this.Invoke("deleteCashTransactionXML", new object[] {
                        token,
                        nakit});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegindeleteCashTransactionXML(string token, string nakit, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deleteCashTransactionXML", new object[] {
                        token,
                        nakit}, callback, asyncState);
        }
        
        public string EnddeleteCashTransactionXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// importBankTransferXML follows the three-string order of the other transaction imports,
        /// with the payload element named havale.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#importBankTransferXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string importBankTransferXML(string token, string islemtipi, string havale) {
            object[] results = this.Invoke("importBankTransferXML", new object[] {
                        token,
                        islemtipi,
                        havale});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginimportBankTransferXML(string token, string islemtipi, string havale, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("importBankTransferXML", new object[] {
                        token,
                        islemtipi,
                        havale}, callback, asyncState);
        }
        
        public string EndimportBankTransferXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// deleteBankTransferXML names its payload nakit, the same element name
        /// deleteCashTransactionXML uses, so the operation name alone separates these two requests.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#deleteBankTransferXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string deleteBankTransferXML(string token, string nakit) {
            object[] results = this.Invoke("deleteBankTransferXML", new object[] {
                        token,
                        nakit});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegindeleteBankTransferXML(string token, string nakit, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deleteBankTransferXML", new object[] {
                        token,
                        nakit}, callback, asyncState);
        }
        
        public string EnddeleteBankTransferXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// getDatabaseXML sends only the token and returns the reply string.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#getDatabaseXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string getDatabaseXML(string token) {
            object[] results = this.Invoke("getDatabaseXML", new object[] {
                        token});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegingetDatabaseXML(string token, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getDatabaseXML", new object[] {
                        token}, callback, asyncState);
        }
        
        public string EndgetDatabaseXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// getCarServiceStatus sends token, licenseplate and phonenumber as strings. The client
        /// does not normalise them, so spacing or formatting in these values reaches the server
        /// unchanged.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#getCarServiceStatus", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string getCarServiceStatus(string token, string licenseplate, string phonenumber) {
            object[] results = this.Invoke("getCarServiceStatus", new object[] {
                        token,
                        licenseplate,
                        phonenumber});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegingetCarServiceStatus(string token, string licenseplate, string phonenumber, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getCarServiceStatus", new object[] {
                        token,
                        licenseplate,
                        phonenumber}, callback, asyncState);
        }
        
        public string EndgetCarServiceStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// getEBookXBRL sends token, id, defterTuru and donem in that order and returns the reply
        /// as one string.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#getEBookXBRL", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string getEBookXBRL(string token, string id, string defterTuru, string donem) {
            object[] results = this.Invoke("getEBookXBRL", new object[] {
                        token,
                        id,
                        defterTuru,
                        donem});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegingetEBookXBRL(string token, string id, string defterTuru, string donem, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getEBookXBRL", new object[] {
                        token,
                        id,
                        defterTuru,
                        donem}, callback, asyncState);
        }
        
        public string EndgetEBookXBRL(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// setEbookXBRLWithSignature sends data as a plain string between id and defterTuru. Unlike
        /// the byte-array overloads below, this content is text-encoded rather than base64-encoded.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#setEbookXBRLWithSignature", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string setEbookXBRLWithSignature(string token, string id, string data, string defterTuru, string donem) {
            object[] results = this.Invoke("setEbookXBRLWithSignature", new object[] {
                        token,
                        id,
                        data,
                        defterTuru,
                        donem});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginsetEbookXBRLWithSignature(string token, string id, string data, string defterTuru, string donem, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("setEbookXBRLWithSignature", new object[] {
                        token,
                        id,
                        data,
                        defterTuru,
                        donem}, callback, asyncState);
        }
        
        public string EndsetEbookXBRLWithSignature(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// setEbookXBRLWithGIBConfirmation sends data as a byte array. The base64Binary data type
        /// makes the serializer write it as base64 text, which grows the size by about 4/3: every 3
        /// bytes become 4 characters, so a 3 MB file travels as about 4 MB.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#setEbookXBRLWithSignature", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string setEbookXBRLWithGIBConfirmation(string token, string id, string filename, [System.Xml.Serialization.SoapElementAttribute(DataType="base64Binary")] byte[] data, string defterTuru, string donem) {
            // The filename string sits between id and the bytes, and the array order must follow
            // that parameter order.
            object[] results = this.Invoke("setEbookXBRLWithGIBConfirmation", new object[] {
                        token,
                        id,
                        filename,
                        data,
                        defterTuru,
                        donem});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// The asynchronous form takes the same byte array. Its parameter carries no base64Binary
        /// attribute, because serialization uses the attributes on the blocking method with the
        /// same operation name.
        /// </summary>
        public System.IAsyncResult BeginsetEbookXBRLWithGIBConfirmation(string token, string id, string filename, byte[] data, string defterTuru, string donem, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("setEbookXBRLWithGIBConfirmation", new object[] {
                        token,
                        id,
                        filename,
                        data,
                        defterTuru,
                        donem}, callback, asyncState);
        }
        
        public string EndsetEbookXBRLWithGIBConfirmation(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// setEbookXBRLWithSignatureZip sends its data bytes as base64Binary, like the confirmation
        /// upload, but without a filename.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#setEbookXBRLWithSignatureZip", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string setEbookXBRLWithSignatureZip(string token, string id, [System.Xml.Serialization.SoapElementAttribute(DataType="base64Binary")] byte[] data, string defterTuru, string donem) {
            object[] results = this.Invoke("setEbookXBRLWithSignatureZip", new object[] {
                        token,
                        id,
                        data,
                        defterTuru,
                        donem});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Starts the zip upload asynchronously. With large byte arrays, this keeps the caller free
        /// while the encoded body is sent.
        /// </summary>
        public System.IAsyncResult BeginsetEbookXBRLWithSignatureZip(string token, string id, byte[] data, string defterTuru, string donem, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("setEbookXBRLWithSignatureZip", new object[] {
                        token,
                        id,
                        data,
                        defterTuru,
                        donem}, callback, asyncState);
        }
        
        public string EndsetEbookXBRLWithSignatureZip(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// createEBookPatent sends token, id, defterTuru and donem and returns the server's single
        /// string reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#createEBookPatent", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string createEBookPatent(string token, string id, string defterTuru, string donem) {
            object[] results = this.Invoke("createEBookPatent", new object[] {
                        token,
                        id,
                        defterTuru,
                        donem});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegincreateEBookPatent(string token, string id, string defterTuru, string donem, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("createEBookPatent", new object[] {
                        token,
                        id,
                        defterTuru,
                        donem}, callback, asyncState);
        }
        
        public string EndcreateEBookPatent(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// eBookRollback sends token, id and donem without defterTuru. The reply string is returned
        /// without interpretation.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#eBookRollback", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string eBookRollback(string token, string id, string donem) {
            object[] results = this.Invoke("eBookRollback", new object[] {
                        token,
                        id,
                        donem});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegineBookRollback(string token, string id, string donem, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("eBookRollback", new object[] {
                        token,
                        id,
                        donem}, callback, asyncState);
        }
        
        public string EndeBookRollback(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// importAccountingVoucherXML sends its payload string as fisler after the token.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#importAccountingVoucherXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string importAccountingVoucherXML(string token, string fisler) {
            object[] results = this.Invoke("importAccountingVoucherXML", new object[] {
                        token,
                        fisler});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginimportAccountingVoucherXML(string token, string fisler, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("importAccountingVoucherXML", new object[] {
                        token,
                        fisler}, callback, asyncState);
        }
        
        public string EndimportAccountingVoucherXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// deleteAccountingVoucherXML takes the same token and fisler as the import. Only the
        /// operation name and SOAPAction value differ.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#deleteAccountingVoucherXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string deleteAccountingVoucherXML(string token, string fisler) {
            object[] results = this.Invoke("deleteAccountingVoucherXML", new object[] {
                        token,
                        fisler});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegindeleteAccountingVoucherXML(string token, string fisler, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deleteAccountingVoucherXML", new object[] {
                        token,
                        fisler}, callback, asyncState);
        }
        
        public string EnddeleteAccountingVoucherXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// importCrmXML sends three strings, token, tablo and xmlVeri. The client forwards tablo
        /// unchanged and does not check it against any list.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#importCrmXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string importCrmXML(string token, string tablo, string xmlVeri) {
            object[] results = this.Invoke("importCrmXML", new object[] {
                        token,
                        tablo,
                        xmlVeri});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginimportCrmXML(string token, string tablo, string xmlVeri, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("importCrmXML", new object[] {
                        token,
                        tablo,
                        xmlVeri}, callback, asyncState);
        }
        
        public string EndimportCrmXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// agreementApproval takes no token: it sends musNo, uuid, onay and donem, so it can be
        /// called on a fresh instance with no earlier call.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#agreementApproval", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string agreementApproval(string musNo, string uuid, string onay, string donem) {
            object[] results = this.Invoke("agreementApproval", new object[] {
                        musNo,
                        uuid,
                        onay,
                        donem});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginagreementApproval(string musNo, string uuid, string onay, string donem, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("agreementApproval", new object[] {
                        musNo,
                        uuid,
                        onay,
                        donem}, callback, asyncState);
        }
        
        public string EndagreementApproval(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// webSocketPushRouter sends data, dataType and onay with no token. Only the request is
        /// built and sent here; the server's handling is not visible to the client.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#webSocketPushRouter", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string webSocketPushRouter(string data, string dataType, string onay) {
            object[] results = this.Invoke("webSocketPushRouter", new object[] {
                        data,
                        dataType,
                        onay});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of webSocketPushRouter. Keep the three strings in the same order as
        /// the blocking form.
        /// </summary>
        public System.IAsyncResult BeginwebSocketPushRouter(string data, string dataType, string onay, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("webSocketPushRouter", new object[] {
                        data,
                        dataType,
                        onay}, callback, asyncState);
        }
        
        public string EndwebSocketPushRouter(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// fileUpload sends the file as base64Binary bytes after token, dataType and fileName. The
        /// whole array is encoded in the request body, so memory use grows with file size; the base
        /// class's default Timeout of 100 seconds also limits how long one upload may take.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#fileUpload", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string fileUpload(string token, string dataType, string fileName, [System.Xml.Serialization.SoapElementAttribute(DataType="base64Binary")] byte[] file) {
            object[] results = this.Invoke("fileUpload", new object[] {
                        token,
                        dataType,
                        fileName,
                        file});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// The asynchronous upload takes the same byte array and releases the calling thread while
        /// the encoded body is sent.
        /// </summary>
        public System.IAsyncResult BeginfileUpload(string token, string dataType, string fileName, byte[] file, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("fileUpload", new object[] {
                        token,
                        dataType,
                        fileName,
                        file}, callback, asyncState);
        }
        
        public string EndfileUpload(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// eBookFileUpload adds id and donem around the base64Binary file bytes, and the array
        /// order must follow the parameter list exactly.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#eBookFileUpload", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string eBookFileUpload(string token, string id, string fileName, [System.Xml.Serialization.SoapElementAttribute(DataType="base64Binary")] byte[] file, string donem) {
            object[] results = this.Invoke("eBookFileUpload", new object[] {
                        token,
                        id,
                        fileName,
                        file,
                        donem});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegineBookFileUpload(string token, string id, string fileName, byte[] file, string donem, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("eBookFileUpload", new object[] {
                        token,
                        id,
                        fileName,
                        file,
                        donem}, callback, asyncState);
        }
        
        public string EndeBookFileUpload(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// getInvoiceByWUID sends only wuid, with no token. The reply is a single string at index
        /// 0.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#getInvoiceByWUID", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string getInvoiceByWUID(string wuid) {
            object[] results = this.Invoke("getInvoiceByWUID", new object[] {
                        wuid});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegingetInvoiceByWUID(string wuid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getInvoiceByWUID", new object[] {
                        wuid}, callback, asyncState);
        }
        
        public string EndgetInvoiceByWUID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// getEmployeeConstXML has no parameters, so the request body contains only the operation's
        /// wrapper element.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#getEmployeeConstXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string getEmployeeConstXML() {
            // An empty array matches the empty parameter list that Invoke reads for this
            // operation.
            object[] results = this.Invoke("getEmployeeConstXML", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form that passes the same empty argument array.
        /// </summary>
        public System.IAsyncResult BegingetEmployeeConstXML(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getEmployeeConstXML", new object[0], callback, asyncState);
        }
        
        public string EndgetEmployeeConstXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// bembelesUrunEntegreKaldir reads its response element sonuc as the return value and also
        /// has two out parameters. The base class places these out values after the return value in
        /// the reply array, in their declared order.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#bembelesUrunEntegreKaldir", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("sonuc")]
        public string bembelesUrunEntegreKaldir(string token, string musno, string urno, string provider, out string mesaj, out string tur) {
            // Only the four input values are sent; out parameters are filled from the reply, never
            // from this array.
            object[] results = this.Invoke("bembelesUrunEntegreKaldir", new object[] {
                        token,
                        musno,
                        urno,
                        provider});
            // The reply array is laid out as [return, mesaj, tur]. For a reply array of {"a", "b",
            // "c"}, the method returns "a", sets mesaj to "b" and sets tur to "c". A reply with
            // fewer than three elements would throw IndexOutOfRangeException here.
            mesaj = ((string)(results[1]));
            tur = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// The Begin form takes only the input parameters. mesaj and tur become available through
        /// EndbembelesUrunEntegreKaldir once the call completes.
        /// </summary>
        public System.IAsyncResult BeginbembelesUrunEntegreKaldir(string token, string musno, string urno, string provider, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("bembelesUrunEntegreKaldir", new object[] {
                        token,
                        musno,
                        urno,
                        provider}, callback, asyncState);
        }
        
        /// <summary>
        /// Unpacks the same three-element layout as the blocking form. The out values are assigned
        /// before the return statement, so they are set whenever the method returns normally.
        /// </summary>
        public string EndbembelesUrunEntegreKaldir(System.IAsyncResult asyncResult, out string mesaj, out string tur) {
            object[] results = this.EndInvoke(asyncResult);
            mesaj = ((string)(results[1]));
            tur = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// bembelesTekUrunGonder sends the urbilgi object as an SOAP-encoded complex argument
        /// between musno and provider. Its reply uses the same sonuc, mesaj, tur layout as the
        /// previous operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#bembelesImportStockXML", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("sonuc")]
        public string bembelesTekUrunGonder(string token, string musno, bembelesTekUrunBilgi urbilgi, string provider, out string mesaj, out string tur) {
            // Invoke sends the call under the name bembelesTekUrunGonder, which must stay equal to
            // this C# method name.
            object[] results = this.Invoke("bembelesTekUrunGonder", new object[] {
                        token,
                        musno,
                        urbilgi,
                        provider});
            // mesaj and tur are taken from indexes 1 and 2, after the sonuc return value at index
            // 0.
            mesaj = ((string)(results[1]));
            tur = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginbembelesTekUrunGonder(string token, string musno, bembelesTekUrunBilgi urbilgi, string provider, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("bembelesTekUrunGonder", new object[] {
                        token,
                        musno,
                        urbilgi,
                        provider}, callback, asyncState);
        }
        
        /// <summary>
        /// Same unpacking as the blocking form, applied to the asynchronous reply.
        /// </summary>
        public string EndbembelesTekUrunGonder(System.IAsyncResult asyncResult, out string mesaj, out string tur) {
            object[] results = this.EndInvoke(asyncResult);
            mesaj = ((string)(results[1]));
            tur = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// getPosSliderImageBase64JSON sends only the token and returns the reply string undecoded.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#getPosSliderImageBase64JSON", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string getPosSliderImageBase64JSON(string token) {
            object[] results = this.Invoke("getPosSliderImageBase64JSON", new object[] {
                        token});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegingetPosSliderImageBase64JSON(string token, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getPosSliderImageBase64JSON", new object[] {
                        token}, callback, asyncState);
        }
        
        public string EndgetPosSliderImageBase64JSON(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// grupResimCek returns an object rather than a string. The serializer builds a
        /// grupResimBilgi from the response element named grupresimbilgi, and the cast below hands
        /// that instance to the caller.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:BeldelixService#grupResimCek", RequestNamespace="urn:BeldelixService", ResponseNamespace="urn:BeldelixService")]
        [return: System.Xml.Serialization.SoapElementAttribute("grupresimbilgi")]
        public grupResimBilgi grupResimCek(string token) {
            object[] results = this.Invoke("grupResimCek", new object[] {
                        token});
            // The cast succeeds only if the deserializer produced a grupResimBilgi; a null element
            // yields null.
            return ((grupResimBilgi)(results[0]));
        }
        
        public System.IAsyncResult BegingrupResimCek(string token, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("grupResimCek", new object[] {
                        token}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the asynchronous grupResimCek reply and applies the same cast to
        /// grupResimBilgi.
        /// </summary>
        public grupResimBilgi EndgrupResimCek(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((grupResimBilgi)(results[0]));
        }
    }

}

namespace ZaldeVel.wsImportExport
{
    /// <summary>
    /// Passed as the urbilgi argument of bembelesTekUrunGonder. The serializer writes its public
    /// members as child elements of that argument.
    /// </summary>
    public class bembelesTekUrunBilgi
    {
    }

    /// <summary>
    /// Returned by grupResimCek. The deserializer creates it through the implicit public
    /// parameterless constructor when it reads the response.
    /// </summary>
    public class grupResimBilgi
    {
    }
}
