/*
 * Handles the device side of data exchange with a web service and serves as the exchange entry
 * points used by the dialog. A session comes from appConnect. Incoming zipped XML packages are
 * requested by polling appGetInitData, then ImportData unpacks them and adds each object to the
 * local store. Outgoing changes are queued through Register in wfUpdateLog, written to XML by
 * LocalGetData and uploaded by ExportData, with RemoteConfirm and LocalConfirm closing the cycle.
 * The static session_id, message_no and result carry state from one call to the next, so these
 * steps rely on being called in that order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using OpenNETCF.ORM;
using Microsoft.WindowsMobile.Status;
using Resco.Controls.MessageBox;
using Resco.IO.Zip;
using DalvaTix.AppForestry.Exchange.WS;
using DalvaTix.AppForestry.Inspector;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Systems.Printer;

namespace DalvaTix.AppForestry.Exchange
{
    /// <summary>
    /// Holds only static state, so every caller shares one session, one message number and one last
    /// response.
    /// </summary>
    static internal class wfExchange
    {
        #region "attributes"
        /// <summary>
        /// Session token from the last successful auth. Failure paths reset it to an empty string,
        /// and it is also hashed to form the zip password for packages in both directions.
        /// </summary>
        internal static string session_id;
        /// <summary>
        /// Message number shared by both directions: appGetInitData sets it from the server reply
        /// and LocalGetData from the device's send counter. RemoteConfirm and ExportData then send
        /// it back to the server.
        /// </summary>
        static private int message_no;
        
        /// <summary>
        /// Last server response. ImportData reads Result_data from it, so it depends on the
        /// preceding successful appGetData leaving the package here.
        /// </summary>
        internal static request result;
        internal static app ws_app;
        /// <summary>
        /// Types whose ExchangeAttribute allows import or export; filled by Init and used as the
        /// known types of the object-array serializers.
        /// </summary>
        private static Type[] ImportTypes;
        private static Type[] ExportTypes;
        static public XmlSerializer xmlSerializerImport;
        static public XmlSerializer xmlSerializerExport;

        static private string _url;
        static readonly private string user;
        static readonly private string pass;
        /// <summary>
        /// Progress callback taking (total, current, text). It is invoked without a null check in
        /// ImportData, objectCounter and LocalGetData, so a handler must be assigned before those
        /// run.
        /// </summary>
        static public SetProgressValue setProgressValue;
        /// <summary>
        /// Log sink for exchange messages. appConnect and ImportData call it unconditionally in
        /// places, while other calls test it for null first.
        /// </summary>
        static public LogOperation LogOperation;
        /// <summary>
        /// Set to an ObjectConstructor wrapping objectCounter only while an import file is
        /// deserialized, and reset to null in the finally block afterwards.
        /// </summary>
        static public ObjectConstructor objectConstructor;

        static private readonly ICredentials Credentials;
        #endregion

        /// <summary>
        /// Reads the service address and credentials from the app.ws options, using empty strings
        /// when they are missing. Init copies them into ws_app.
        /// </summary>
        static wfExchange()
        {
            _url = wfSystem.ReadOption<String>("app.ws", "url", "");
            user = wfSystem.ReadOption<String>("app.ws", "user", "");
            pass = wfSystem.ReadOption<String>("app.ws", "pass", "");
            Credentials = new NetworkCredential(user, pass);
        }

        /// <summary>
        /// Host part of the configured service URL. It needs Init to have created ws_app first, and
        /// the Uri constructor throws if the URL is empty or malformed.
        /// </summary>
        public static string ExchangeServer
        {
            get
            {
                return new Uri(ws_app.Url).DnsSafeHost;
            }
        }

        /// <summary>
        /// Must run before any exchange call, because it builds both serializers and the web
        /// service proxy. A type is included when any of its inherited ExchangeAttribute instances
        /// has the Import flag for the import set, or the Export flag for the export set.
        /// </summary>
        public static void Init()
        {
            Type[] types = wfSystem.ExecutingAssembly.GetTypes();
            ImportTypes = (from t in types where (Attribute.GetCustomAttributes(t, typeof(ExchangeAttribute), true).Count(attr => ((ExchangeAttribute)attr).Import) > 0) select t).ToArray();
            xmlSerializerImport = new XmlSerializer(typeof(object[]), ImportTypes);

            Type[] types2 = wfSystem.ExecutingAssembly.GetTypes();
            ExportTypes = (from t in types2 where (Attribute.GetCustomAttributes(t, typeof(ExchangeAttribute), true).Count(attr => ((ExchangeAttribute)attr).Export) > 0) select t).ToArray();
            xmlSerializerExport = new XmlSerializer(typeof(object[]), ExportTypes);

            // The proxy carries the network credentials read in the static constructor. The
            // session token is passed separately on each call.
            ws_app = new app 
            { 
                Url = _url,
                Credentials = Credentials
            };
        }

        /// <summary>
        /// Queues an object for the next upload by adding a wfUpdateLog row once per class and id.
        /// Types that match none of the branches get no id and are silently not recorded.
        /// </summary>
        internal static void Register(wfDataObject dataObject)
        {
            string className = dataObject.GetType().Name;
            object objectId = null;
            // The two concrete types are tested first. The IsSubclassOf checks that follow match
            // only derived types, never wfCatalog, wfDocument or wfGuidCatalog themselves.
            if (dataObject is wfLabelRegistry)
            {
                objectId = ((wfLabelRegistry)dataObject).id;
            }
            else if (dataObject is wfCountPrint)
            {
                objectId = ((wfCountPrint)dataObject).id;
            }
            else if (dataObject.GetType().IsSubclassOf(typeof(wfCatalog)))
            {
                objectId = ((wfCatalog)dataObject).id;
            }
            else if (dataObject.GetType().IsSubclassOf(typeof(wfDocument)))
            {
                objectId = ((wfDocument)dataObject).id;
            }
            else if (dataObject.GetType().IsSubclassOf(typeof(wfGuidCatalog)))
            {
                objectId = ((wfGuidCatalog)dataObject).id;
            }
            if (objectId != null)
            {
                // Integer ids are looked up in the object_id column and anything else in guid. The
                // class name filter keeps equal ids of different classes apart, so a second
                // Register for the same object inserts nothing.
                wfUpdateLog ul = wfSqlManager.DataStore.Select<wfUpdateLog>(objectId is int || objectId is long ? "object_id" : "guid", objectId).FirstOrDefault(v => v.class_name == className);
                // A numeric id is stored in int_id with an empty Guid, and a Guid id with int_id
                // 0. LocalGetData later chooses which of the two fields to use based on the type.
                if (ul == null)
                    wfSqlManager.DataStore.Insert(new wfUpdateLog
                    {
                        row_id = -1,
                        class_name = className,
                        int_id = (objectId is int || objectId is long ? Convert.ToInt64(objectId) : 0),
                        guid = objectId is Guid ? (Guid)objectId : new Guid()
                    });
            }
        }

        /// <summary>
        /// Authenticates the device by its serial and app version. It tries up to five times: on
        /// success i is set to 0, which ends the loop, and each failure waits 20 seconds and
        /// decrements i. Five failures therefore take about 100 seconds.
        /// </summary>
        private static bool appConnect(Boolean silent)
        {
            result = new request();
            int i = 5;
            do
            {
                LogOperation(String.Format("Сервер : {0}", new Uri(ws_app.Url).DnsSafeHost));
                try
                {
                    if (!silent && LogOperation != null) LogOperation("Спроба підключення ...");
                    result = ws_app.auth(wfDeviceManager.GetSerial(), wfSystem.Version.ToString(), "admin", "PASSWORD_PLACEHOLDER");
                    session_id = result.session_id;
                    i = 0;
                    if (LogOperation != null) LogOperation("успішно :)");
                }
                catch (Exception e)
                {
                    if (!silent && LogOperation != null) LogOperation("невдала :(");
                    Exception err = e;
                    // Unwraps at most two levels of InnerException so the message shown comes from
                    // the underlying network or SOAP error rather than the wrapper.
                    if (err.InnerException != null) err = err.InnerException;
                    if (err.InnerException != null) err = err.InnerException;
                    result = new request
                    {
                        Result_Text = err.Message,
                        Result_Code = "-1"
                    };
                    session_id = "";
                    System.Threading.Thread.Sleep(20000);
                    i--;
                }
            } while (i > 0);
            // Only code "0" counts as success. Code "1" from the server triggers the update
            // prompt, and any other code is shown to the user unless silent is set.
            bool success = (result.Result_Code == "0");
            if (!success)
            {
                switch (result.Result_Code)
                {
                    case "1":
                        // Application.DoEvents lets the closed message box repaint the form before
                        // the possibly long download in AppUpdate starts.
                        bool b = MessageBoxEx.ShowYesCancel("Для продовження необхідно оновити ПЗ !", true, new string[] { "Оновити ...", "Відмінити ..." });
                        Application.DoEvents();
                        if (b)
                        {
                            AppUpdate();
                        }
                        break;
                    default:
                        if (!silent)
                        {
                            MessageBoxEx.Show(result.Result_Text);
                        }
                        break;
                }
            }
            return success;
        }

        /// <summary>
        /// Downloads a new application package and installs it. The response is read into
        /// result.Result_data and its file name is taken from the FileName header; any failure is
        /// shown and ends the update without installing anything.
        /// </summary>
        private static void AppUpdate()
        {
            result = new request();
            try
            {
                // Each query value is encrypted with Crypto.EncryptIt and then Base64-encoded by
                // Crypto.EncodeTo64 before being placed in the URL. The five-minute timeout allows
                // for a slow mobile link.
                WebRequest request = WebRequest.Create("http://mobile.update.example/get_app.aspx?" + String.Format("url={0}&user={1}&pass={2}&session_id={3}", Crypto.EncodeTo64(Crypto.EncryptIt(_url)), Crypto.EncodeTo64(Crypto.EncryptIt(user)), Crypto.EncodeTo64(Crypto.EncryptIt(pass)), Crypto.EncodeTo64(Crypto.EncryptIt(session_id))));
                request.Timeout = 300000;
                WebResponse response = request.GetResponse();
                Stream stream = response.GetResponseStream();
                BinaryReader binReader = new BinaryReader(stream);
                // The buffer is sized from ContentLength, so the download relies on the server
                // sending that header with the exact body length.
                result.Result_data = new byte[response.ContentLength];
                BinaryWriter binWriter = new BinaryWriter(new MemoryStream(result.Result_data));
                byte[] buffer = new byte[4096];
                int bytesRead;
                while ((bytesRead = binReader.Read(buffer, 0, buffer.Length)) > 0)
                    binWriter.Write(buffer, 0, bytesRead);
                binReader.Close();
                binWriter.Close();
                response.Close();
                result.Result_Text = response.Headers["FileName"];
                result.Result_Code = "0";
            }
            catch (Exception e)
            {
                result = new request
                {
                    Result_Text = e.Message,
                    Result_Code = "-1"
                };
                session_id = "";
                MessageBoxEx.Show(e.Message);
                return;
            }
            if (result.Result_Code == "0")
            {
                string fileName = Path.GetTempPath() + result.Result_Text;
                try
                {
                    // A zip package is not written to disk. The first .cab entry found in it is
                    // extracted to the temp folder and becomes the file to install, while any
                    // other file is written to the temp folder as is.
                    if (Path.GetExtension(fileName).ToLower() == ".zip")
                    {
                        ZipArchive archive = new ZipArchive(new MemoryStream(result.Result_data));
                        string cabName = archive.GetFiles("", "*.cab")[0];
                        archive.Extract(cabName, Path.GetTempPath(), null);
                        fileName = Path.GetTempPath() + cabName;
                    }
                    else
                    {
                        FileStream fs = new FileStream(fileName, FileMode.Create);
                        fs.Write(result.Result_data, 0, result.Result_data.Length);
                        fs.Close();
                    }
                }
                catch (Exception e)
                {
                    result = new request
                    {
                        Result_Text = e.Message,
                        Result_Code = "-1"
                    };
                    session_id = "";
                    MessageBoxEx.Show(e.Message);
                    return;
                }
                // Only a .cab is installed. wceload runs it without UI, and the app exits right
                // away so the installer can replace its files; AskPowerOff is cleared before
                // exiting.
                if (Path.GetExtension(fileName).ToLower() == ".cab")
                {
                    MessageBoxEx.Show("Буде встановлено оновлення !");
                    wfSystem.AskPowerOff = false;
                    wfSystem.LaunchApp("\\windows\\wceload.exe", "/noui \"" + fileName + "\"", false);
                    Application.Exit();
                }
            }

        }

        internal static bool appConnect()
        {
            return appConnect(false);
        }

        internal static void appGetInitData()
        {
            appGetInitData(1);
        }

        /// <summary>
        /// Starts a server-side data preparation by calling get_data_delay with 1 as its last
        /// argument, then polls with 0 every 30 seconds while the reply code is "2". The first
        /// argument ii is passed through unchanged: 1 from appGetInitData and 0 from appGetData.
        /// </summary>
        private static void appGetInitData(int ii)
        {
            try
            {
                result = ws_app.get_data_delay(session_id, ii, 1);
            }
            catch (Exception exp)
            {
                result = new request
                {
                    Result_Text = (exp is WebException) ? "WebException : " + ((WebException)exp).Status : exp.GetBaseException().Message,
                    Result_Code = "-1"
                };
            }
            if (result.Result_Code == "0")
            {
                String s = "";
                if (LogOperation != null) LogOperation("Очікування на файл обміну.");
                // Poll exceptions are treated as still waiting (code "2") until three of them have
                // occurred in total. The counter is never reset by a good poll, so the third
                // exception ends polling with "-1".
                int iRetry = 3;
                do
                {
                    System.Threading.Thread.Sleep(30000);
                    try
                    {
                        result = ws_app.get_data_delay(session_id, ii, 0);
                    }
                    catch (Exception exp)
                    {
                        result = new request
                        {
                            Result_Text = (exp is WebException) ? "WebException : " + ((WebException)exp).Status : exp.GetBaseException().Message,
                            Result_Code = "2"
                        };
                        iRetry--;
                        if (iRetry <= 0)
                        {
                            result.Result_Code = "-1";
                        }
                    }
                    // Logs the progress text only when it differs from the last one logged, so
                    // repeated identical statuses during the 30-second polls appear once.
                    if (LogOperation != null && result.Result_Code == "2" && result.Result_Text != s)
                    {
                        s = result.Result_Text;
                        LogOperation(s);
                    }
                } while (result.Result_Code == "2");
            }
            bool success = (result.Result_Code == "0");
            if (!success)
            {
                if (LogOperation != null) LogOperation(result.Result_Text);
                MessageBoxEx.Show(result.Result_Text);
            }
            else
                message_no = int.Parse(result.message_no);
        }


        internal static void appGetData()
        {
            appGetInitData(0);
        }

        /// <summary>
        /// Import stream that is currently being deserialized, shared with objectCounter so
        /// progress can be reported while the serializer reads.
        /// </summary>
        private static Stream dataStream;
        /// <summary>
        /// Reports how far the current import stream has been read, as its length and position cast
        /// to int.
        /// </summary>
        private static void objectCounter(object obj)
        {
            setProgressValue((int)dataStream.Length, (int)dataStream.Position, "");
        }

        /// <summary>
        /// Unpacks the package left in result.Result_data by appGetData and adds every wfDataObject
        /// it contains to the store. Errors in one file or one object are logged and make the
        /// return value false, but the rest is still processed.
        /// </summary>
        internal static bool ImportData()
        {
            bool success = true;
            // With the LogImportData option set, the raw package is also saved to the temp folder
            // as in_<message_no>.zip before it is parsed.
            if (wfSystem.ReadOption<bool>("wfExchange", "LogImportData", false))
            {
                string logFileName = Path.GetTempPath() + "in_" + message_no + ".zip";
                using (FileStream fs = File.Create(logFileName))
                {
                    fs.Write(result.Result_data, 0, result.Result_data.Length);
                    fs.Close();
                }
                LogOperation(String.Format("{0} - записаний", logFileName));
            }
            ZipArchive zipArchive = new ZipArchive(new MemoryStream(result.Result_data));

            string[] files = zipArchive.GetFiles("", "*.xml");
            wfSqlManager.DataStore.ClearDataCache();
            foreach (string fileName in files)
            {
                LogOperation(String.Format("Розбір пакету обміну ({0}).", fileName));
                // Each XML entry is opened with the MD5 hash of the current session id as its
                // password, so a package can only be read within the session that requested it.
                dataStream = zipArchive.OpenFile(fileName, ZipFileMode.Read, wfSystem.GetMd5Hash(session_id));
                object[] xmlUnits;
                try
                {
                    try
                    {
                        objectConstructor = new ObjectConstructor(objectCounter);
                        xmlUnits = (object[])xmlSerializerImport.Deserialize(dataStream);
                    }
                    catch (Exception err)
                    {
                        LogOperation(String.Format("Ошибка при загрузке файла {0}\n{1}", fileName, err.Message));
                        success = false;
                        // continue skips the file after a failed deserialization, but the finally
                        // block still runs first to close its stream and clear objectConstructor.
                        continue;
                    }
                }
                finally
                {
                    dataStream.Close();
                    objectConstructor = null;
                }

                // Only subclasses of wfDataObject are kept. Any other element of the deserialized
                // array is dropped here without a log entry.
                var dataObjects = xmlUnits.Where(myObject => myObject.GetType().IsSubclassOf(typeof(wfDataObject))).Cast<wfDataObject>().ToArray();
                var specifications = dataObjects.Where(obj => obj is wfSpecification).Cast<wfSpecification>().ToArray();
                // A specification counts as one step per label rather than one object. For
                // example, 10 objects including two specifications with 3 and 4 labels give 10 - 2
                // + 7 = 15 progress steps.
                int progressCount = dataObjects.Length - specifications.Length + specifications.Sum(s => s.specification_labels.Length);
                setProgressValue(progressCount, 0, "");
                int i = 0;
                LogOperation("Завантаження пакету обміну.");
                foreach (var dataObject in dataObjects)
                {
                    wfSpecification spec = dataObject as wfSpecification;
                    if (spec != null)
                        i += spec.specification_labels.Length;
                    else
                        i++;
                    try
                    {
                        dataObject.Add();
                    }
                    catch (Exception err)
                    {
                        // Builds a readable owner for the log line: "type, name(id)" for catalogs,
                        // "type № number від date" for documents, and ToString otherwise.
                        string objOwner = dataObject.ToString();
                        wfCatalog cat = dataObject as wfCatalog;
                        if (cat != null)
                            objOwner = string.Format("{0}, {1}({2})", cat.GetType().Name, cat.name, cat.id);
                        wfDocument doc = dataObject as wfDocument;
                        if (doc != null)
                            objOwner = string.Format("{0} № {1} від {2:dd.MM.yyyy}", doc.GetType().Name, doc.docnum, doc.docdate);
                        LogOperation(err.GetBaseException().Message + " : " + objOwner);
                        success = false;
                    }
                    setProgressValue(progressCount, i, "");
                }
            }
            zipArchive.Close();
            return success;
        }

        /// <summary>
        /// Tells the server that message message_no was processed, formatting it with the invariant
        /// culture. On failure the text is written to the error log and shown to the user.
        /// </summary>
        internal static bool RemoteConfirm()
        {
            try
            {
                result = ws_app.confirm_exchange(session_id, message_no.ToString(CultureInfo.InvariantCulture));
            }
            catch (Exception exp)
            {
                result = new request
                {
                    Result_Text = exp.Message,
                    Result_Code = "-1"
                };
                session_id = "";
            }
            bool success = (result.Result_Code == "0");
            if (!success)
            {
                wfErrLog.Write(result.Result_Text);
                MessageBoxEx.Show(result.Result_Text);
            }
            return success;
        }

        /// <summary>
        /// Отримання даних з 1С
        /// </summary>
        internal static void RemoteGetData()
        {
            appGetData();
        }

        /// <summary>
        /// Asks the server to prepare data for one label in the device's subdivision. The local
        /// result shadows the static field, so this reply is never left in wfExchange.result.
        /// </summary>
        internal static void RemoteGetData(Int64 label_id)
        {
            request result;
            try
            {
                result = ws_app.request_label_data(session_id, (int)label_id, wfSystem.mySubDivision.id, 1);
            }
            catch(Exception exp)
            {
                result = new request { Result_Code = "-1", Result_Text = exp.GetBaseException().Message };
            }
            // A failed request is only logged; the appGetData call below still runs regardless of
            // the outcome.
            if(result.Result_Code != "0")
            {
                wfErrLog.Write("Не вдалося отримати данi щодо бирки № " + label_id);
                wfErrLog.Write(result.Result_Text);
            }
            appGetData(); // fetch data from webservice that was created above with request_label_data()
        }
        /// <summary>
        /// Підключення до 1С
        /// </summary>
        internal static bool RemoteConnect()
        {
            return appConnect();
        }
        /// <summary>
        /// Sets the device clock from the server's time and reports false on any exception instead
        /// of throwing.
        /// </summary>
        internal static bool SetSysTimeFromServer()
        {
            try
            {
                wfSystem.SetSysTime(ws_app.get_time());
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Локальний запис операцій у xml-файл
        /// </summary>
        /// <param name="recs">Коллекция типа wfUpdateLog</param>
        internal static string LocalGetData(wfUpdateLog[] recs)
        {
            var marker = DateTime.Now;
            var path = Path.GetTempPath();
            string xmlFile = string.Format("{0}{1}.xml", path, "0001");
            wfSystem.myPDA.last_send += 1;
            message_no = wfSystem.myPDA.last_send;
            wfSqlManager.DataStore.Update(wfSystem.myPDA, "last_send");

            var types = wfSystem.ExecutingAssembly.GetTypes();
            var enumeratedTypes = from t
                                  in types
                                  where t.IsSubclassOf(typeof(wfDataObject))
                                  select new { Name = t.Name, Type = t };
            // Maps simple class names to types so the class_name stored by Register can be
            // resolved. ToDictionary throws if two wfDataObject subclasses share a name.
            var typesDict = enumeratedTypes.ToDictionary(t => t.Name, t => t.Type);
            if(recs == null)
                recs = wfSqlManager.DataStore.Select<wfUpdateLog>();
            var count = recs.Length;
            // Chunk size for flushing and progress, equal to the record count divided by 100 and
            // clamped to 1..5. For example, 50 records give 1, 300 give 3, and 1000 give 5.
            var recsStep = Math.Min(Math.Max(recs.Length / 100, 1), 5);

            wfErrLog.Write($"RecsStep = {recsStep}");

            StringWriter sw = new StringWriter();
            // Each Serialize call into a StringWriter begins with its own XML declaration. This
            // exact text, using the StringWriter's encoding name, is stripped from every chunk
            // before it is appended inside the single root element.
            string writeTemplate = string.Format("<?xml version=\"1.0\" encoding=\"{0}\"?>", sw.Encoding.WebName);
            sw.Flush();

            XmlWriter xw = XmlWriter.Create(xmlFile,
                new XmlWriterSettings
                {
                    Encoding = Encoding.UTF8,
                    Indent = true
                });
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");
            xw.WriteStartDocument();
            // The root element and its xsi and xsd namespaces are written as raw text, so the
            // per-object chunks can be appended without the serializer adding another root.
            xw.WriteRaw("<ArrayOfAnyType xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">");

            // чтоб не создавать объекты каждый раз
            XmlSerializer xs = new XmlSerializer(typeof(Object), ExportTypes);
            // Creating one serializer for all records avoids building a new one for each record,
            // and its known types are the export set from Init.
            setProgressValue(count, 0, "");

            for (int i = 0; i < count; i++)
            {
                var rec = recs[i];
                try
                {
                    // Label registry ids are passed as a long, GUID catalogs by guid, and
                    // everything else as an int. An unknown class name throws here and is caught
                    // below, so that record is only logged.
                    Type t = typesDict[rec.class_name];
                    object id;
                    if (t == typeof(wfLabelRegistry))
                        id = rec.int_id;
                    else if (t.IsSubclassOf(typeof(wfGuidCatalog)))
                        id = rec.guid;
                    else
                        id = Convert.ToInt32(rec.int_id);

                    wfDataObject dObj = null;
                    if (t == typeof(wfSale))
                    {
                        wfSale doc = (wfSale)wfSqlManager.DataStore.Select(t, null, id, -1, -1, true).FirstOrDefault();
                        if (doc != null)
                        {
                            // The contract subject number is sent only when the device uses
                            // contract control and the value is not empty; otherwise it is set to
                            // null.
                            if (!wfSystem.myPDA.UseContractControl || string.IsNullOrEmpty(doc.ContractSubjectNum))
                                doc.ContractSubjectNum = null;
                            dObj = doc;
                        }
                    }
                    else
                        dObj = (wfDataObject)wfSqlManager.DataStore.Select(t, null, id, -1, -1, true).FirstOrDefault();
                    // Rows whose object no longer exists in the store produce no output and are
                    // skipped quietly.
                    if (dObj != null)
                        xs.Serialize(sw, dObj, ns);
                }
                catch (Exception err)
                {
                    wfErrLog.Write(err.Message);
                }
                // Flushes after every recsStep records as well as after the first and the last
                // record. Each flush starts a new StringWriter so buffered text is never written
                // twice.
                if (i % recsStep == 0 || i == 0 || i + 1 == count)
                {
                    // Records per second, using at least one second as the divisor. For example,
                    // 120 records after 40 seconds show 3.
                    var speed = (Int32)(i / Math.Max((DateTime.Now - marker).TotalSeconds, 1d));
                    setProgressValue(count, i, $"Шв. {speed} зап./сек");
                    try
                    {
                        // Swaps the q1 prefix the serializer generates for the xsi namespace back
                        // to the xsi prefix already declared on the root. A failed write drops
                        // only that chunk.
                        xw.WriteRaw(sw.ToString().Replace(writeTemplate, "").Replace("xmlns:q1=\"http://www.w3.org/2001/XMLSchema-instance\" q1", "xsi"));
                    }
                    catch
                    {
                    }
                    xw.Flush();
                    sw = new StringWriter();
                }
            }
            try
            {
                xw.WriteRaw(sw.ToString().Replace(writeTemplate, "").Replace("xmlns:q1=\"http://www.w3.org/2001/XMLSchema-instance\" q1", "xsi"));
            }
            catch
            {
            }
            xw.Flush();
            sw = new StringWriter();

            // The error log is cleared once all records are written, so errors logged while
            // serializing them are discarded at this point.
            wfErrLog.Clear();

            // Selects documents that are neither closed nor marked, across the five operation
            // types, to report them to the server.
            var OpenDocs = (new FilterCondition[] {
                             new FilterCondition("closed", false),
                             new FilterCondition("marked", false)
                         });

            var openDocuments = new List<wfOperation>();
            openDocuments.AddRange(wfSqlManager.DataStore.Select<wfAccept>(OpenDocs).ToArray());
            openDocuments.AddRange(wfSqlManager.DataStore.Select<wfMove>(OpenDocs).ToArray());
            openDocuments.AddRange(wfSqlManager.DataStore.Select<wfMoveOut>(OpenDocs).ToArray());
            openDocuments.AddRange(wfSqlManager.DataStore.Select<wfSale>(OpenDocs).ToArray());
            openDocuments.AddRange(wfSqlManager.DataStore.Select<wfInvent>(OpenDocs).ToArray());
            // Builds "Type=docnum;" for each open document, for example "wfSale=12;wfMove=7;".
            // BoolValue tells the server whether there were any.
            var opdoc = openDocuments.Aggregate("", (current, operation) => current + String.Format("{0}={1};", operation.GetType().Name, operation.docnum));

            try
            {
                xs.Serialize(sw, new wfApplicationParameter { Name = "OpenDocs", BoolValue = openDocuments.Count > 0, StrValue = opdoc }, ns);
                xw.WriteRaw(sw.ToString().Replace(writeTemplate, "").Replace("xmlns:q1=\"http://www.w3.org/2001/XMLSchema-instance\" q1", "xsi"));
            }
            catch { }
            xw.Flush(); sw = new StringWriter();
            try
            {
                // Adds the printer's address, formatted by btMac, as a second application
                // parameter; a failure leaves this parameter out of the file.
                xs.Serialize(sw, new wfApplicationParameter { Name = "PrinterAddress", StrValue = wfPrinterManager.btMac(wfPrinterManager.GetPrinterAddress()) }, ns);
                xw.WriteRaw(sw.ToString().Replace(writeTemplate, "").Replace("xmlns:q1=\"http://www.w3.org/2001/XMLSchema-instance\" q1", "xsi"));
            }
            catch { }
            xw.Flush();

            // Closes the root element that was written as raw text and closes the file, so the
            // returned path points to a complete document.
            xw.WriteRaw("</ArrayOfAnyType>");
            xw.Close();
            return xmlFile;
        }

        /// <summary>
        /// Serializes objects with the export serializer and stores the XML as one zip entry named
        /// DataObjects at best compression. DeCompressData reverses this.
        /// </summary>
        internal static byte[] CompressData(wfDataObject[] dataObjects)
        {
            MemoryStream mstream = new MemoryStream();
            xmlSerializerExport.Serialize(mstream, dataObjects);
            byte[] buffer = mstream.ToArray();

            mstream = new MemoryStream();
            ZipStream zstream = new ZipStream(mstream, "DataObjects", ZipStreamMode.Write, ZipStream.BestCompression);
            zstream.Write(buffer, 0, buffer.Length);
            zstream.Close();

            return mstream.ToArray();
        }

        /// <summary>
        /// Reads the DataObjects entry byte by byte into memory and deserializes it. It returns
        /// null when the XML cannot be parsed, and otherwise only the wfDataObject subclasses it
        /// contains.
        /// </summary>
        internal static wfDataObject[] DeCompressData(byte[] dataBytes)
        {
            ZipStream zstream = new ZipStream(new MemoryStream(dataBytes), "DataObjects", ZipStreamMode.Read);
            MemoryStream mstream = new MemoryStream();
            int b = zstream.ReadByte();
            while (b != -1)
            {
                mstream.WriteByte((byte)b);
                b = zstream.ReadByte();
            }
            zstream.Close();

            List<wfDataObject> dataObjects = new List<wfDataObject>();
            try
            {
                mstream.Position = 0;
                dataObjects.AddRange(((object[])xmlSerializerExport.Deserialize(mstream)).Where(dataObject => dataObject.GetType().IsSubclassOf(typeof(wfDataObject))).Cast<wfDataObject>().ToArray());
            }
            catch (Exception exc)
            {
                wfErrLog.Write(exc, "Ошибка при распознавании 2D-кода");
                // let's dump the uncompressed xml for further analysis
                mstream.Position = 0;
                // On failure the decompressed XML is saved to the Personal folder under a
                // time-stamped name, so the content that failed to parse can be inspected later.
                FileStream fs = new FileStream(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + $"\\2D_Out_{DateTime.Now:yyyyMMdd-HHmmss}.xml", System.IO.FileMode.Create, FileAccess.Write);
                byte[] arr = new byte[mstream.Length];
                mstream.Read(arr, 0, (int)mstream.Length);
                fs.Write(arr, 0, arr.Length);
                fs.Close();
                return null;
            }
            finally
            {
                mstream.Close();
            }
            return dataObjects.ToArray();
        }

        /// <param name="xmlFile">Полное имя файла, данные которого будут выгружены</param>
        internal static bool ExportData(String xmlFile)
        {
            return ExportData(xmlFile, null);
        }
        
        /// <summary>
        /// Zips the file with the session-hash password, deletes both the XML and the zip, then
        /// uploads the bytes by calling put_data_delay with 1. It polls with an empty payload and 0
        /// every 5 seconds while the code is "2".
        /// </summary>
        internal static bool ExportData(String xmlFile, Action<string> action)
        {
            string path = Path.GetTempPath();
            string zipFile = string.Format("{0}{1}.zip", path, "0001");
            // The archive path is fixed at 0001.zip in the temp folder, so an earlier archive of
            // the same name is the one created here.
            ZipArchive zipArchive = new ZipArchive(zipFile, ZipArchiveMode.Create, FileShare.Write);
            zipArchive.Add(xmlFile, "", wfSystem.GetMd5Hash(session_id), true, null);
            zipArchive.Close();
            File.Delete(xmlFile);

            FileStream f = new FileStream(zipFile, FileMode.Open, FileAccess.Read);
            byte[] data = new byte[f.Length];
            f.Read(data, 0, Convert.ToInt32(f.Length));
            f.Close();
            File.Delete(zipFile);
            try
            {
                // The upload carries message_no as set by LocalGetData, so LocalGetData must have
                // run first in the same exchange.
                result = ws_app.put_data_delay(session_id, data, message_no.ToString(CultureInfo.InvariantCulture), 1);
            }
            catch (Exception exp)
            {
                result = new request
                {
                    Result_Text = (exp is WebException) ? "WebException : " + ((WebException)exp).Status : exp.GetBaseException().Message,
                    Result_Code = "-1"
                };
            }
            if (result.Result_Code == "0")
            {
                do
                {
                    System.Threading.Thread.Sleep(5000);
                    try
                    {
                        result = ws_app.put_data_delay(session_id, new byte[] { }, message_no.ToString(CultureInfo.InvariantCulture), 0);
                        try
                        {
                            // Progress text from the server goes to the optional callback. An
                            // exception thrown by the callback is logged and does not stop
                            // polling.
                            if (action != null && result != null && result.Result_Code == "2")
                            {
                                action(string.Format("Завантаження в 1С : {0}", result.Result_Text));
                            }
                        }
                        catch (Exception exc)
                        {
                            wfErrLog.Write(exc, "Завантаження в 1С");
                        }
                    }
                    catch (Exception exp)
                    {
                        result = new request
                        {
                            Result_Text = (exp is WebException) ? "WebException : " + ((WebException)exp).Status : exp.GetBaseException().Message,
                            Result_Code = "-1"
                        };
                    }
                } while (result != null && result.Result_Code == "2");
            }
            bool success = (result != null && result.Result_Code == "0");
            if (!success && result != null)
            {
                MessageBoxEx.Show(string.Format("Сервер 1С : {0}", result.Result_Text));
                wfErrLog.Write(result.Result_Text);
            }
            return success;
        }
        /// <summary>
        /// Empties the whole change queue and the error log, then deletes Backup*.xml files of the
        /// fixed name pattern on the storage card. Any error is logged rather than thrown.
        /// </summary>
        internal static void LocalConfirm()
        {
            try
            {
                wfSqlManager.DataStore.Delete<wfUpdateLog>();
                wfErrLog.Clear();
                if (Directory.Exists("\\Storage Card"))
                {
                    var files = Directory.GetFiles("\\Storage Card", "Backup????????-??????.xml");
                    foreach (var file in files)
                        File.Delete(file);
                }
            }
            catch (Exception exc)
            {
                wfErrLog.Write(exc, "DalvaTix.AppForestry.Exchange.wfExchange.LocalConfirm");
            }
        }

        /// <summary>
        /// Runs the exchange through the ExchangeData dialog and blocks until the dialog closes.
        /// </summary>
        public static void DoExchange()
        {
            new ExchangeData().ShowDialog();
        }

        /// <summary>
        /// Runs the label-specific exchange dialog. It returns true in every case, whatever
        /// happened during the exchange.
        /// </summary>
        public static bool DoExchange(Int64 labelId)
        {
            new ExchangeData(labelId).ShowDialog();
            return true;
        }

        /// <summary>
        /// Uploads a database dump through the Log call with type "10". Any exception also clears
        /// the session id.
        /// </summary>
        internal static bool SendLog(byte[] bytes)
        {
            try
            {
                result = ws_app.Log(session_id, "10", "Вивантаження БД.", bytes);
            }
            catch (Exception exp)
            {
                result = new request
                {
                    Result_Text = exp.Message,
                    Result_Code = "-1"
                };
                session_id = "";
            }
            return (result.Result_Code == "0");
        }
        /// <summary>
        /// Opens a separate session for a label check without touching the shared session_id,
        /// sending ProdVersion rather than Version. Failures are thrown as exceptions carrying the
        /// server or network message.
        /// </summary>
        public static chkResults appGetLabelData(Int32?[] list)
        {
            string session_id;
            try
            {
                session_id = ws_app.auth(wfDeviceManager.GetSerial(), wfSystem.ProdVersion.ToString(), "admin", "PASSWORD_PLACEHOLDER").session_id;
            }
            catch (Exception exp)
            {
                throw new Exception("Пiдключення до серверу невдале.\n" + (exp is WebException ? "WebException : " + ((WebException)exp).Status : exp.GetBaseException().Message));
            }
            request result;
            try
            {
                result = ws_app.request_check_data(session_id, list);
            }
            catch (Exception exp)
            {
                throw new Exception("Не вдалося отримати iнформацiю по бирках.\n" + (exp is WebException ? "WebException : " + ((WebException)exp).Status : exp.GetBaseException().Message));
            }
            if (result.Result_Code == "0")
            {
                ZipArchive zipArchive = new ZipArchive(new MemoryStream(result.Result_data));
                // The reply is read from its first .xml entry, opened with the hash of this local
                // session id, and the first element of the array is taken as the results.
                ZipStream zs = zipArchive.OpenFile(zipArchive.GetFiles("", "*.xml")[0], ZipFileMode.Read, wfSystem.GetMd5Hash(session_id));
                chkResults results = (chkResults)((object[])xmlSerializerImport.Deserialize(zs))[0];
                zs.Close();
                zipArchive.Close();
                return results;
            }
            else
                throw new Exception("Не вдалося отримати iнформацiю по бирках.\n" + result.Result_Text);
        }

        /// <summary>
        /// Tries to get an internet connection, waiting up to about 20 seconds for the phone radio
        /// and network service. It returns true once a check succeeds or a home network is found,
        /// and otherwise false with err naming the cause.
        /// </summary>
        internal static bool WaitForConnection(bool showMessageBox, out string err)
        {
            err = "";
            if (wfDeviceManager.CheckInternet())
                return true;

            // Without a phone radio the method gives up only when a message may be shown. With
            // showMessageBox false it goes on to the wait below.
            if (!SystemState.PhoneRadioPresent && showMessageBox)
            {
                err = "Телефон не працює";
                MessageBoxEx.Show(err);
                return false;
            }
            int i = 10; // waiting 1 second * 10 times = 10 seconds for phone radio
            while (SystemState.PhoneRadioOff && i > 0)
            {
                i--;
                Thread.Sleep(1000);
            }
            if (wfDeviceManager.CheckInternet())
                return true;
            // Each SIM or radio state produces its own message. The service wait further down runs
            // only when none of them applies.
            if (SystemState.PhoneNoSim)
                err = "SIM-крта відсутня";
            else if (SystemState.PhoneRadioOff)
                err = "Телефон відключено";
            else if (SystemState.PhoneBlockedSim)
                err = "SIM-крта заблокована";
            else if (SystemState.PhoneInvalidSim)
                err = "Invalid Sim";
            else
            {
                i = 100; // waiting 0.1 second * 100 times = 10 seconds for network service
                while (SystemState.PhoneNoService && i > 0)
                {
                    i--;
                    Thread.Sleep(100);
                }
                // The half-second pause gives the state values time to update after service
                // appears, before home service is read.
                Thread.Sleep(500);
                if (!SystemState.PhoneHomeService)
                    err = "Сотову мережу не знайдено";
                else
                {
                    // A weak signal under 50% only warns the user and does not count as a failure.
                    int signal = SystemState.PhoneSignalStrength;
                    if (signal < 50 && showMessageBox)
                        MessageBoxEx.Show(string.Format("Низкий рівень сигналу - {0}%", signal));
                    err = "";
                }
            }
            if (err != "" && showMessageBox)
                MessageBoxEx.Show(err);
            // Success is decided by err alone, so finding a home network returns true even if the
            // internet check above failed.
            return err == "";
        }

    }
}
