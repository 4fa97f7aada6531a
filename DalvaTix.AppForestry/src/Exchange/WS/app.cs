/*
 * A SOAP client proxy for one web service. Each public method of app sends one named operation
 * over HTTP and returns the first entry of the reply. Most operations reply with a request object,
 * which holds a result code, a text, optional bytes, a session id and a message number; a few
 * reply with a plain string, a bool or a DateTime. Each operation comes in three forms: a blocking
 * call through Invoke, and a Begin/End pair through BeginInvoke and EndInvoke. The End call must
 * be given the IAsyncResult that its own Begin call returned. Most operations take a session_id
 * string as their first argument.
 */
namespace DalvaTix.AppForestry.Exchange.WS {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="appSoapBinding", Namespace="http://localhost/app")]
    public class app : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The constructor sets a fixed endpoint address in Url. A caller can assign Url before the
        /// first call to point this proxy at another server.
        /// </summary>
        public app() {
            this.Url = "http://appservice.example/ws/app.ws";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/app#app:auth", RequestNamespace="http://localhost/app", ResponseNamespace="http://localhost/app", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public request auth(string ppc_id, string version, string user, string password) {
            // Invoke looks up the method named "auth" on this class by reflection and writes the
            // four arguments, in this order, as children of a wrapper element in the request
            // namespace. It posts the envelope to Url and blocks until the reply arrives; a SOAP
            // error reply is thrown as a SoapException. The string has to match the C# method
            // name, so renaming one without the other breaks the call.
            object[] results = this.Invoke("auth", new object[] {
                        ppc_id,
                        version,
                        user,
                        password});
            // results holds the return value first and then any out parameters. This operation has
            // no out parameters, so only index 0 is read and cast to request.
            return ((request)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult Beginauth(string ppc_id, string version, string user, string password, System.AsyncCallback callback, object asyncState) {
            // Sends the same message as auth without blocking. callback runs when the reply
            // arrives, and asyncState is handed back through the IAsyncResult. Network and SOAP
            // errors are not raised here but when Endauth is called.
            return this.BeginInvoke("auth", new object[] {
                        ppc_id,
                        version,
                        user,
                        password}, callback, asyncState);
        }
        
        /// <remarks/>
        public request Endauth(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the call is still running. It then returns the deserialized
            // results or rethrows the failure, so exceptions from the asynchronous path surface on
            // this line.
            object[] results = this.EndInvoke(asyncResult);
            return ((request)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/app#app:get_data", RequestNamespace="http://localhost/app", ResponseNamespace="http://localhost/app", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public request get_data(string session_id, int first_init) {
            // first_init travels as an int element. The return element is marked nullable, so a
            // nil reply makes results[0] null, and the cast to request passes that null through to
            // the caller.
            object[] results = this.Invoke("get_data", new object[] {
                        session_id,
                        first_init});
            return ((request)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult Beginget_data(string session_id, int first_init, System.AsyncCallback callback, object asyncState) {
            // BeginInvoke reads the metadata of the get_data method by name, so this array must
            // list the arguments in get_data's parameter order.
            return this.BeginInvoke("get_data", new object[] {
                        session_id,
                        first_init}, callback, asyncState);
        }
        
        /// <remarks/>
        public request Endget_data(System.IAsyncResult asyncResult) {
            // Like get_data, this can return null when the reply's return element was nil.
            object[] results = this.EndInvoke(asyncResult);
            return ((request)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/app#app:get_users", RequestNamespace="http://localhost/app", ResponseNamespace="http://localhost/app", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string get_users(string ppc_id, string version) {
            // get_users replies with a plain string instead of a request, so the caller gets no
            // Result_Code to inspect; the return element's text is returned unchanged.
            object[] results = this.Invoke("get_users", new object[] {
                        ppc_id,
                        version});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult Beginget_users(string ppc_id, string version, System.AsyncCallback callback, object asyncState) {
            // Same two arguments, in the same order, as get_users.
            return this.BeginInvoke("get_users", new object[] {
                        ppc_id,
                        version}, callback, asyncState);
        }

        /// <remarks/>
        public string Endget_users(System.IAsyncResult asyncResult) {
            // The first result is cast to string, matching the return type of get_users.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/app#app:get_app", RequestNamespace="http://localhost/app", ResponseNamespace="http://localhost/app", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public request get_app(string session_id) {
            // get_app sends only the session id, and its reply is cast to request like the other
            // session-based calls.
            object[] results = this.Invoke("get_app", new object[] {
                        session_id});
            return ((request)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult Beginget_app(string session_id, System.AsyncCallback callback, object asyncState) {
            // Asynchronous form of get_app. The one-element array must stay in step with get_app's
            // parameter list.
            return this.BeginInvoke("get_app", new object[] {
                        session_id}, callback, asyncState);
        }

        /// <remarks/>
        public request Endget_app(System.IAsyncResult asyncResult) {
            // Returns the request deserialized from the get_app reply.
            object[] results = this.EndInvoke(asyncResult);
            return ((request)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/app#app:get_upgrade_scripts", RequestNamespace="http://localhost/app", ResponseNamespace="http://localhost/app", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public request get_upgrade_scripts(string session_id, string old_version, string new_version) {
            // Three strings are sent in this order: session_id, old_version, new_version. Both
            // versions are plain strings, so swapping them would still serialize without any
            // error.
            object[] results = this.Invoke("get_upgrade_scripts", new object[] {
                        session_id,
                        old_version,
                        new_version});
            return ((request)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult Beginget_upgrade_scripts(string session_id, string old_version, string new_version, System.AsyncCallback callback, object asyncState) {
            // The argument order here must match get_upgrade_scripts, because both use that
            // method's metadata.
            return this.BeginInvoke("get_upgrade_scripts", new object[] {
                        session_id,
                        old_version,
                        new_version}, callback, asyncState);
        }
        
        /// <remarks/>
        public request Endget_upgrade_scripts(System.IAsyncResult asyncResult) {
            // Returns the request from the get_upgrade_scripts reply, or rethrows its failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((request)(results[0]));
        }

        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/app#app:reg_kpk", RequestNamespace="http://localhost/app", ResponseNamespace="http://localhost/app", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public string reg_kpk(string serialnumber, string id) {
            // reg_kpk sends serialnumber and id without a session id. Its return element allows
            // nil, so a null string can come back.
            object[] results = this.Invoke("reg_kpk", new object[] {
                        serialnumber,
                        id});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult Beginreg_kpk(string serialnumber, string id, System.AsyncCallback callback, object asyncState) {
            // Asynchronous form of reg_kpk, with the same two string arguments.
            return this.BeginInvoke("reg_kpk", new object[] {
                        serialnumber,
                        id}, callback, asyncState);
        }
        
        /// <remarks/>
        public string Endreg_kpk(System.IAsyncResult asyncResult) {
            // The result may be null, for the same reason as in reg_kpk.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/app#app:confirm_exchange", RequestNamespace="http://localhost/app", ResponseNamespace="http://localhost/app", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public request confirm_exchange(string session_id, [System.Xml.Serialization.XmlElementAttribute(DataType="integer")] string message_no) {
            // message_no is a string but is marked DataType integer, so it is written as an
            // xs:integer element. Its text should be a whole number such as "15".
            object[] results = this.Invoke("confirm_exchange", new object[] {
                        session_id,
                        message_no});
            return ((request)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult Beginconfirm_exchange(string session_id, string message_no, System.AsyncCallback callback, object asyncState) {
            // Asynchronous form of confirm_exchange. message_no keeps the integer typing from the
            // synchronous method's metadata.
            return this.BeginInvoke("confirm_exchange", new object[] {
                        session_id,
                        message_no}, callback, asyncState);
        }
        
        /// <remarks/>
        public request Endconfirm_exchange(System.IAsyncResult asyncResult) {
            // Returns the request from the confirm_exchange reply.
            object[] results = this.EndInvoke(asyncResult);
            return ((request)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/app#app:get_license", RequestNamespace="http://localhost/app", ResponseNamespace="http://localhost/app", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public request get_license(string reg_number, string ppc_id, int type) {
            // get_license sends reg_number, ppc_id and the int type, and no session id. type is
            // written as a plain int element.
            object[] results = this.Invoke("get_license", new object[] {
                        reg_number,
                        ppc_id,
                        type});
            return ((request)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult Beginget_license(string reg_number, string ppc_id, int type, System.AsyncCallback callback, object asyncState) {
            // The three arguments follow the order of get_license's parameters.
            return this.BeginInvoke("get_license", new object[] {
                        reg_number,
                        ppc_id,
                        type}, callback, asyncState);
        }
        
        /// <remarks/>
        public request Endget_license(System.IAsyncResult asyncResult) {
            // Returns the request from the get_license reply.
            object[] results = this.EndInvoke(asyncResult);
            return ((request)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/app#app:put_data", RequestNamespace="http://localhost/app", ResponseNamespace="http://localhost/app", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public request put_data(string session_id, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data, [System.Xml.Serialization.XmlElementAttribute(DataType="integer")] string message_no) {
            // put_data writes data as base64 text inside the data element; for example, the bytes
            // 1, 2, 3 become "AQID". The whole array is encoded into one envelope, so the message
            // carries about four thirds of the raw byte count. message_no is an integer-typed
            // string, as in confirm_exchange.
            object[] results = this.Invoke("put_data", new object[] {
                        session_id,
                        data,
                        message_no});
            return ((request)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult Beginput_data(string session_id, byte[] data, string message_no, System.AsyncCallback callback, object asyncState) {
            // Asynchronous form of put_data, with the arguments in the order session_id, data,
            // message_no.
            return this.BeginInvoke("put_data", new object[] {
                        session_id,
                        data,
                        message_no}, callback, asyncState);
        }
        
        /// <remarks/>
        public request Endput_data(System.IAsyncResult asyncResult) {
            // Returns the request from the put_data reply, or rethrows the upload's failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((request)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/app#app:Log", RequestNamespace="http://localhost/app", ResponseNamespace="http://localhost/app", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public request Log(string session_id, [System.Xml.Serialization.XmlElementAttribute(DataType="integer")] string code, string note, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)] byte[] attach) {
            // attach is marked nullable, so passing null sends an element marked nil instead of
            // leaving the element out. code is an integer-typed string and should hold digits, and
            // note is free text.
            object[] results = this.Invoke("Log", new object[] {
                        session_id,
                        code,
                        note,
                        attach});
            return ((request)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLog(string session_id, string code, string note, byte[] attach, System.AsyncCallback callback, object asyncState) {
            // Asynchronous form of Log, with the four arguments in the same order.
            return this.BeginInvoke("Log", new object[] {
                        session_id,
                        code,
                        note,
                        attach}, callback, asyncState);
        }
        
        /// <remarks/>
        public request EndLog(System.IAsyncResult asyncResult) {
            // Returns the request from the Log reply.
            object[] results = this.EndInvoke(asyncResult);
            return ((request)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/app#app:check_pwd", RequestNamespace="http://localhost/app", ResponseNamespace="http://localhost/app", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public bool check_pwd([System.Xml.Serialization.XmlElementAttribute(DataType="integer")] string lg_code, string hash_pass, string info) {
            // check_pwd replies with a bool instead of a request. lg_code is written as
            // xs:integer, and hash_pass and info are sent exactly as given.
            object[] results = this.Invoke("check_pwd", new object[] {
                        lg_code,
                        hash_pass,
                        info});
            // The boxed result is unboxed to bool.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult Begincheck_pwd(string lg_code, string hash_pass, string info, System.AsyncCallback callback, object asyncState) {
            // Asynchronous form of check_pwd, with the same argument order.
            return this.BeginInvoke("check_pwd", new object[] {
                        lg_code,
                        hash_pass,
                        info}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool Endcheck_pwd(System.IAsyncResult asyncResult) {
            // Unboxes the first result to bool, as check_pwd does.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/app#app:get_update", RequestNamespace="http://localhost/app", ResponseNamespace="http://localhost/app", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public request get_update(string session_id) {
            // get_update sends only the session id and expects a request back.
            object[] results = this.Invoke("get_update", new object[] {
                        session_id});
            return ((request)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult Beginget_update(string session_id, System.AsyncCallback callback, object asyncState) {
            // Asynchronous form of get_update.
            return this.BeginInvoke("get_update", new object[] {
                        session_id}, callback, asyncState);
        }
        
        /// <remarks/>
        public request Endget_update(System.IAsyncResult asyncResult) {
            // Returns the request from the get_update reply.
            object[] results = this.EndInvoke(asyncResult);
            return ((request)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/app#app:get_time", RequestNamespace="http://localhost/app", ResponseNamespace="http://localhost/app", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public System.DateTime get_time() {
            // get_time takes no parameters, so an empty argument array is passed. The reply is
            // read as an xs:dateTime.
            object[] results = this.Invoke("get_time", new object[0]);
            return ((System.DateTime)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult Beginget_time(System.AsyncCallback callback, object asyncState) {
            // The empty array matches get_time's empty parameter list.
            return this.BeginInvoke("get_time", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public System.DateTime Endget_time(System.IAsyncResult asyncResult) {
            // Unboxes the first result to DateTime.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.DateTime)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/app#app:check_label", RequestNamespace="http://localhost/app", ResponseNamespace="http://localhost/app", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string check_label(int serie, string number) {
            // serie goes out as an int element, while number stays a string. A value such as "007"
            // therefore keeps its leading zeros.
            object[] results = this.Invoke("check_label", new object[] {
                        serie,
                        number});
            // The reply is a plain string, not a request.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult Begincheck_label(int serie, string number, System.AsyncCallback callback, object asyncState) {
            // Asynchronous form of check_label, with serie first and number second.
            return this.BeginInvoke("check_label", new object[] {
                        serie,
                        number}, callback, asyncState);
        }
        
        /// <remarks/>
        public string Endcheck_label(System.IAsyncResult asyncResult) {
            // Returns the string from the check_label reply.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/app#app:get_data_delay", RequestNamespace="http://localhost/app", ResponseNamespace="http://localhost/app", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public request get_data_delay(string session_id, int first_init, int generate_file) {
            // Sends the same arguments as get_data plus generate_file as an int. Unlike get_data,
            // its return element is not marked nullable.
            object[] results = this.Invoke("get_data_delay", new object[] {
                        session_id,
                        first_init,
                        generate_file});
            return ((request)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult Beginget_data_delay(string session_id, int first_init, int generate_file, System.AsyncCallback callback, object asyncState) {
            // The three arguments follow get_data_delay's parameter order.
            return this.BeginInvoke("get_data_delay", new object[] {
                        session_id,
                        first_init,
                        generate_file}, callback, asyncState);
        }
        
        /// <remarks/>
        public request Endget_data_delay(System.IAsyncResult asyncResult) {
            // Returns the request from the get_data_delay reply.
            object[] results = this.EndInvoke(asyncResult);
            return ((request)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/app#app:put_data_delay", RequestNamespace="http://localhost/app", ResponseNamespace="http://localhost/app", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public request put_data_delay(string session_id, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data, [System.Xml.Serialization.XmlElementAttribute(DataType="integer")] string message_no, int process_file) {
            // Has the same payload shape as put_data: base64 data and an integer-typed message_no,
            // with the int process_file added last.
            object[] results = this.Invoke("put_data_delay", new object[] {
                        session_id,
                        data,
                        message_no,
                        process_file});
            return ((request)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult Beginput_data_delay(string session_id, byte[] data, string message_no, int process_file, System.AsyncCallback callback, object asyncState) {
            // The four arguments must stay in put_data_delay's order, or the values land in the
            // wrong elements.
            return this.BeginInvoke("put_data_delay", new object[] {
                        session_id,
                        data,
                        message_no,
                        process_file}, callback, asyncState);
        }
        
        /// <remarks/>
        public request Endput_data_delay(System.IAsyncResult asyncResult) {
            // Returns the request from the put_data_delay reply.
            object[] results = this.EndInvoke(asyncResult);
            return ((request)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/app#app:request_label_data", RequestNamespace="http://localhost/app", ResponseNamespace="http://localhost/app", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public request request_label_data(string session_id, int label_id, int subdivision_id, int reg_only) {
            // After the session id, every argument is an int: label_id, subdivision_id and
            // reg_only, in that order.
            object[] results = this.Invoke("request_label_data", new object[] {
                        session_id,
                        label_id,
                        subdivision_id,
                        reg_only});
            return ((request)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult Beginrequest_label_data(string session_id, int label_id, int subdivision_id, int reg_only, System.AsyncCallback callback, object asyncState) {
            // Asynchronous form of request_label_data, with the same four arguments.
            return this.BeginInvoke("request_label_data", new object[] {
                        session_id,
                        label_id,
                        subdivision_id,
                        reg_only}, callback, asyncState);
        }
        
        /// <remarks/>
        public request Endrequest_label_data(System.IAsyncResult asyncResult) {
            // Returns the request from the request_label_data reply.
            object[] results = this.EndInvoke(asyncResult);
            return ((request)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/app#app:request_check_data", RequestNamespace="http://localhost/app", ResponseNamespace="http://localhost/app", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public request request_check_data(string session_id, [System.Xml.Serialization.XmlArrayItemAttribute("value")] Nullable<int>[] labels) {
            // labels is written as a labels element with one value child per entry, and a null
            // entry becomes a nil value element. For example, {5, null} gives two children, and
            // the second is marked nil.
            object[] results = this.Invoke("request_check_data", new object[] {
                        session_id,
                        labels});
            return ((request)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult Beginrequest_check_data(string session_id, Nullable<int>[] labels, System.AsyncCallback callback, object asyncState) {
            // The array is passed as one argument and is serialized with the same value item
            // naming as in request_check_data.
            return this.BeginInvoke("request_check_data", new object[] {
                        session_id,
                        labels}, callback, asyncState);
        }
        
        /// <remarks/>
        public request Endrequest_check_data(System.IAsyncResult asyncResult) {
            // Returns the request from the request_check_data reply.
            object[] results = this.EndInvoke(asyncResult);
            return ((request)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/app#app:put_check_data", RequestNamespace="http://localhost/app", ResponseNamespace="http://localhost/app", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public request put_check_data(string session_id, string data) {
            // Unlike put_data, data here is a string and goes out as element text, not as base64.
            object[] results = this.Invoke("put_check_data", new object[] {
                        session_id,
                        data});
            return ((request)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult Beginput_check_data(string session_id, string data, System.AsyncCallback callback, object asyncState) {
            // Asynchronous form of put_check_data.
            return this.BeginInvoke("put_check_data", new object[] {
                        session_id,
                        data}, callback, asyncState);
        }
        
        /// <remarks/>
        public request Endput_check_data(System.IAsyncResult asyncResult) {
            // Returns the request from the put_check_data reply.
            object[] results = this.EndInvoke(asyncResult);
            return ((request)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/app#app:get_printer_driver", RequestNamespace="http://localhost/app", ResponseNamespace="http://localhost/app", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public request get_printer_driver(string mac_address, string model, string ppc_id) {
            // get_printer_driver sends three strings, mac_address, model and ppc_id, and no
            // session id.
            object[] results = this.Invoke("get_printer_driver", new object[] {
                        mac_address,
                        model,
                        ppc_id});
            return ((request)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult Beginget_printer_driver(string mac_address, string model, string ppc_id, System.AsyncCallback callback, object asyncState) {
            // The three strings must follow get_printer_driver's parameter order.
            return this.BeginInvoke("get_printer_driver", new object[] {
                        mac_address,
                        model,
                        ppc_id}, callback, asyncState);
        }
        
        /// <remarks/>
        public request Endget_printer_driver(System.IAsyncResult asyncResult) {
            // EndInvoke returns the results array, and its first entry is the request read from
            // the reply.
            object[] results = this.EndInvoke(asyncResult);
            return ((request)(results[0]));
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://localhost/app")]
    public class request {
        
        /// <summary>
        /// Holds Result_Code. It is typed xs:integer on the wire but kept as a string, so a number
        /// of any length deserializes without overflow, and numeric checks need a parse.
        /// </summary>
        private string result_CodeField;
        
        /// <summary>
        /// Holds Result_Text, which is deserialized as plain text.
        /// </summary>
        private string result_TextField;
        
        /// <summary>
        /// Holds the raw bytes decoded from the base64 Result_data element. A nil element leaves
        /// this null, so check it before reading Length.
        /// </summary>
        private byte[] result_dataField;
        
        /// <summary>
        /// Holds session_id. A nil element yields null, and an empty element yields an empty
        /// string.
        /// </summary>
        private string session_idField;
        
        /// <summary>
        /// Holds message_no, an integer-typed string that may also be nil.
        /// </summary>
        private string message_noField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Result_Code {
            get {
                return this.result_CodeField;
            }
            set {
                this.result_CodeField = value;
            }
        }
        
        /// <remarks/>
        public string Result_Text {
            get {
                return this.result_TextField;
            }
            set {
                this.result_TextField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] Result_data {
            // Returns the stored array itself, so changes a caller makes to its bytes show up in
            // this object.
            get {
                return this.result_dataField;
            }
            set {
                this.result_dataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string session_id {
            // Reading a nil session_id element stores null here, so check for null before
            // comparing it.
            get {
                return this.session_idField;
            }
            set {
                this.session_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", IsNullable=true)]
        public string message_no {
            // Returns the number text exactly as it was deserialized, for example "15", without
            // parsing it.
            get {
                return this.message_noField;
            }
            set {
                this.message_noField = value;
            }
        }
    }
}
