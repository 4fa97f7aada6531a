/*
 * Stands in for the company's exchange web service "app" (SOAP 1.1, namespace http://localhost/app) that the
 * program's proxy Exchange/WS/app.cs calls. It serves its own data file (data.xml, the program's exchange format),
 * keeps what devices upload in a state folder and serves it back in later packages, posted sales taken off the rests
 * of their contracts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using ICSharpCode.SharpZipLib.Zip;
using DalvaTix.AppForestry.Systems;

namespace ExchangeServer
{
    class Session
    {
        public string Ppc;
        public byte[] Package;
        public int PackageNo;
        public int Sent;     // queue items the pending package holds
        public int Polls;    // "still working" answers left before the package
    }

    static class Program
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Ns = "http://localhost/app";
        static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        static readonly XNamespace Xsd = "http://www.w3.org/2001/XMLSchema";

        static string stateDir;
        static XElement data;                       // data.xml root
        static XElement drivers;                    // drivers.xml root
        static readonly Dictionary<long, XElement> registry = new Dictionary<long, XElement>();
        static HashSet<string> booked;              // the posted sales already taken off their contracts
        static readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
        static readonly object sync = new object();

        static void Main(string[] args)
        {
            string port = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("APP_WS_PORT") ?? "8090";
            stateDir = Environment.GetEnvironmentVariable("APP_WS_STATE") ?? "/tmp/appforestry-ws";
            string home = AppDomain.CurrentDomain.BaseDirectory;
            data = XElement.Load(Path.Combine(home, "data.xml"));
            drivers = XElement.Load(Path.Combine(home, "drivers.xml"));
            Directory.CreateDirectory(stateDir);
            foreach (XElement e in Items(data, "wfLabelRegistry"))
                registry[(long)e.Element("id")] = new XElement(e);
            string regFile = Path.Combine(stateDir, "registry.xml");
            if (File.Exists(regFile))
                foreach (XElement e in XElement.Load(regFile).Elements())
                    registry[(long)e.Element("id")] = e;
            string contractFile = Path.Combine(stateDir, "contracts.xml"), salesFile = Path.Combine(stateDir, "sales.txt");
            if (File.Exists(contractFile))
                foreach (XElement c in XElement.Load(contractFile).Elements())
                    Items(data, "wfContract").First(e => (string)e.Element("id") == (string)c.Element("id")).ReplaceWith(c);
            booked = new HashSet<string>(File.Exists(salesFile) ? File.ReadAllLines(salesFile) : new string[0]);

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/ws/");
            listener.Start();
            Console.WriteLine("ExchangeServer: http://127.0.0.1:{0}/ws/app.ws, state {1}", port, stateDir);
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                try { Handle(ctx); }
                catch (Exception e) { Console.WriteLine(e); }
                finally { ctx.Response.Close(); }
            }
        }

        static void Handle(HttpListenerContext ctx)
        {
            XElement call;
            using (Stream s = ctx.Request.InputStream)
                call = XDocument.Load(s).Root.Element(Soap + "Body").Elements().First();
            string method = call.Name.LocalName;
            Func<string, string> arg = n => (string)call.Elements().FirstOrDefault(e => e.Name.LocalName == n);
            Console.WriteLine("{0:HH:mm:ss} {1}", DateTime.Now, method);
            object result;
            lock (sync)
                result = Dispatch(method, arg, call);
            XElement ret = new XElement(Ns + "return");
            if (result is XElement[])
                ret.Add((XElement[])result);
            else
                ret.Value = result is bool ? ((bool)result ? "true" : "false") : result.ToString();
            XDocument doc = new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap.NamespaceName),
                new XElement(Soap + "Body", new XElement(Ns + (method + "Response"), ret))));
            byte[] body = new UTF8Encoding(false).GetBytes(doc.ToString(SaveOptions.DisableFormatting));
            // Each call on a connection of its own: the listener drops a connection idle for 15 s, and the
            // program, which may take longer between calls, then sends its next call into the dropped one.
            ctx.Response.KeepAlive = false;
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
        }

        static XElement[] Answer(string code, string text, byte[] bytes = null, string sid = null, int? no = null)
        {
            List<XElement> r = new List<XElement> { new XElement(Ns + "Result_Code", code), new XElement(Ns + "Result_Text", text) };
            if (bytes != null) r.Add(new XElement(Ns + "Result_data", Convert.ToBase64String(bytes)));
            if (sid != null) r.Add(new XElement(Ns + "session_id", sid));
            if (no != null) r.Add(new XElement(Ns + "message_no", no.Value));
            return r.ToArray();
        }

        static object Dispatch(string method, Func<string, string> arg, XElement call)
        {
            Session ses = null;
            string sid = arg("session_id");
            if (sid != null && !sessions.TryGetValue(sid, out ses) && method != "Log")
                return Answer("3", "Сесію не знайдено, підключіться знову");
            switch (method)
            {
                case "auth":
                    {
                        string ppc = arg("ppc_id");
                        if (!Items(data, "wfPDA").Any(p => (string)p.Element("serial") == ppc))
                            return Answer("3", "Пристрій " + ppc + " не зареєстровано");
                        string id = Guid.NewGuid().ToString("N");
                        sessions[id] = new Session { Ppc = ppc };
                        return Answer("0", "ok", null, id);
                    }
                case "get_data_delay":
                    if (arg("generate_file") == "1")
                    {
                        List<XElement> items;
                        if (arg("first_init") == "1")
                        {
                            // label registries only of the plots of the device's own forestries; others come on request
                            XElement pda = Items(data, "wfPDA").First(p => (string)p.Element("serial") == ses.Ppc);
                            HashSet<string> subs = new HashSet<string>(pda.Elements("subdivisions").Elements().Select(e => (string)e.Element("subdivision_id")));
                            HashSet<string> fields = new HashSet<string>(Items(data, "wfField").Where(f => subs.Contains((string)f.Element("owner_id"))).Select(f => (string)f.Element("id")));
                            items = data.Elements().Where(e => TypeOf(e) != "wfLabelRegistry")
                                .Concat(registry.Values.Where(r => fields.Contains((string)r.Element("field_id")))).ToList();
                            ses.Sent = 0;
                        }
                        else
                        {
                            items = Queue(ses.Ppc).Elements().ToList();
                            ses.Sent = items.Count;
                        }
                        ses.PackageNo = NextNo(ses.Ppc);
                        ses.Package = Zip(items, sid);
                        ses.Polls = 1;
                        return Answer("0", "Запит прийнято");
                    }
                    if (ses.Package == null)
                        return Answer("4", "Пакет не замовлено");
                    if (ses.Polls-- > 0)
                        return Answer("2", "Формування пакету обміну ...");
                    return Answer("0", "ok", ses.Package, sid, ses.PackageNo);
                case "confirm_exchange":
                    if (ses.Package != null && arg("message_no") == ses.PackageNo.ToString(CultureInfo.InvariantCulture))
                    {
                        XElement q = Queue(ses.Ppc);
                        foreach (XElement e in q.Elements().Take(ses.Sent).ToList()) e.Remove();
                        SaveQueue(ses.Ppc, q);
                        ses.Package = null;
                        ses.Sent = 0;
                    }
                    return Answer("0", "ok");
                case "put_data_delay":
                    if (arg("process_file") != "1")
                        return ses.Polls-- > 0 ? Answer("2", "обробка пакету ...") : Answer("0", "ok");
                    try
                    {
                        Upload(ses, Convert.FromBase64String(arg("data") ?? ""), arg("message_no"), Md5(sid));
                    }
                    catch (Exception e)
                    {
                        return Answer("5", "Пакет не прийнято: " + e.Message);
                    }
                    ses.Polls = 1;
                    return Answer("0", "ok");
                case "request_label_data":
                    {
                        XElement reg;
                        if (!registry.TryGetValue(long.Parse(arg("label_id")), out reg))
                            return Answer("6", "Бирку № " + long.Parse(arg("label_id")).ToString("D9") + " не знайдено");
                        XElement q = Queue(ses.Ppc);
                        q.Add(new XElement(reg));
                        SaveQueue(ses.Ppc, q);
                        return Answer("0", "ok");
                    }
                case "request_check_data":
                    {
                        List<long> ids = call.Elements().Where(e => e.Name.LocalName == "labels").Elements()
                            .Where(e => (string)e.Attribute(Xsi + "nil") != "true" && e.Value != "").Select(e => long.Parse(e.Value)).ToList();
                        return Answer("0", "ok", Zip(new List<XElement> { Check(ses.Ppc, ids) }, sid), sid);
                    }
                case "Log":
                    {
                        string dir = Path.Combine(DeviceDir(ses != null ? ses.Ppc : "unknown"), "log");
                        Directory.CreateDirectory(dir);
                        File.WriteAllBytes(Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd-HHmmss") + "-" + arg("code") + ".zip"),
                            Convert.FromBase64String(arg("attach") ?? ""));
                        return Answer("0", "ok");
                    }
                case "get_time":
                    return DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);
                case "get_printer_driver":
                    {
                        XElement d = drivers.Elements("driver").FirstOrDefault(e => (string)e.Attribute("model") == arg("model"));
                        if (d == null)
                            return Answer("7", "Драйвер для моделі принтера " + arg("model") + " відсутній");
                        XElement pi = new XElement(d.Elements().First());
                        pi.Add(new XAttribute(XNamespace.Xmlns + "xsi", Xsi.NamespaceName), new XAttribute(XNamespace.Xmlns + "xsd", Xsd.NamespaceName));
                        return Answer("0", Crypto.EncryptIt("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n" + pi));
                    }
                case "get_license":
                    return Answer("8", "Ліцензію для пристрою " + arg("ppc_id") + " не видано. Зверніться до відповідального за електронний облік.");
                case "get_users":
                case "reg_kpk":
                case "check_label":
                    return "";
                case "check_pwd":
                    return false;
                default:
                    return Answer("0", "ok");
            }
        }

        // Keeps an upload: the zip and its entries under the device folder; label registries and documents go to
        // the server's registry and to the queues of the other devices that have been seen.
        static void Upload(Session ses, byte[] bytes, string no, string password)
        {
            string dir = Path.Combine(DeviceDir(ses.Ppc), "uploads");
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, no + ".zip"), bytes);
            List<XElement> items = new List<XElement>();
            using (ZipFile zip = new ZipFile(new MemoryStream(bytes)) { Password = password })
                foreach (ZipEntry entry in zip)
                {
                    if (!entry.IsFile || !entry.Name.EndsWith(".xml", StringComparison.OrdinalIgnoreCase)) continue;
                    XElement root;
                    using (Stream s = zip.GetInputStream(entry))
                        root = XElement.Load(s);
                    root.Save(Path.Combine(dir, no + "-" + Path.GetFileName(entry.Name.Replace('\\', '/'))));
                    items.AddRange(root.Elements());
                }
            List<XElement> share = new List<XElement>();
            foreach (XElement e in items)
            {
                string type = TypeOf(e);
                if (type == "wfLabelRegistry")
                {
                    long id = (long)e.Element("id");
                    XElement old;
                    if (registry.TryGetValue(id, out old))
                    {
                        XElement labels = old.Element("labels") ?? new XElement("labels");
                        foreach (XElement c in e.Elements("labels").Elements())
                        {
                            labels.Elements().Where(o => (string)o.Element("reg_datetime") == (string)c.Element("reg_datetime")).Remove();
                            labels.Add(c);
                        }
                        e.Elements("labels").Remove();
                        e.Add(labels);
                    }
                    registry[id] = e;
                    share.Add(e);
                }
                else if (type != "wfApplicationParameter" && type != "wfErrLog")
                    share.Add(e);
            }
            new XElement("registry", registry.Values).Save(Path.Combine(stateDir, "registry.xml"));
            List<XElement> contracts = items.Where(e => TypeOf(e) == "wfSale").Select(BookSale).Where(c => c != null).Distinct().ToList();
            if (contracts.Count > 0)
                new XElement("contracts", Items(data, "wfContract")).Save(Path.Combine(stateDir, "contracts.xml"));
            foreach (string ppc in sessions.Values.Select(s => s.Ppc).Distinct())
            {
                XElement q = Queue(ppc);
                q.Add((ppc == ses.Ppc ? contracts : share.Concat(contracts)).Select(e => new XElement(e)));
                SaveQueue(ppc, q);
            }
        }

        // A posted sale under a contract takes what it sold off the rest of the subject lines, once: each log (of a batch,
        // each item) off the line of the sale's annex with its production, sort, breed or the breed's group, and its
        // diameter group (a stack has none). One that such lines take but whose diameter group none holds is sold beyond
        // the subject, as the device counts it: its volume is added to the annex's anex_extra_volume and to the
        // contract's extra_volume. Returns the contract it changed.
        static XElement BookSale(XElement sale)
        {
            XElement contract = Items(data, "wfContract").FirstOrDefault(c => (string)c.Element("id") == (string)sale.Element("contract_id"));
            string docnum = (string)sale.Element("docnum");
            if (contract == null || (string)sale.Element("closed") != "1" || !booked.Add(docnum))
                return null;
            File.AppendAllText(Path.Combine(stateDir, "sales.txt"), docnum + "\n");
            foreach (XElement line in sale.Elements("nomenclature").Elements())
            {
                XElement reg, sold = null;
                if (registry.TryGetValue((long)line.Element("number"), out reg))
                    sold = reg.Elements("labels").Elements().FirstOrDefault(c => (string)c.Element("doctype") == "wfSale" && (string)c.Element("docnum") == docnum);
                if (sold == null) continue;
                string breed = (string)sold.Element("breed_id");
                string group = Items(data, "wfBreed").Where(b => (string)b.Element("id") == breed).Select(b => (string)b.Element("parent_id")).FirstOrDefault();
                List<XElement> lines = contract.Elements("production").Where(x => (string)x.Element("contract_annex_docnum") == (string)sale.Element("ContractAnnexNumber")
                    && (string)x.Element("production_id") == (string)sold.Element("production_id") && (string)x.Element("sort_id") == (string)sold.Element("sort_id")
                    && ((string)x.Element("breed_id") == breed || (string)x.Element("breed_id") == group)).ToList();
                foreach (XElement item in sold.Elements("batch").Elements().DefaultIfEmpty(sold))
                {
                    XElement p = lines.FirstOrDefault(x => (string)x.Element("diameter_group_id") == (string)item.Element("diameter_group_id") || (string)item.Element("diameter_group_id") == "0");
                    decimal volume = (decimal)item.Element("volume") * ((int?)item.Element("quantity") ?? 1);
                    if (p != null)
                        p.SetElementValue("rest_volume", (decimal)p.Element("rest_volume") - volume);
                    else if (lines.Count > 0)
                    {
                        foreach (XElement total in contract.Elements("anex_totals").Where(t => (string)t.Element("annex_docnum") == (string)sale.Element("ContractAnnexNumber")))
                            total.SetElementValue("anex_extra_volume", (decimal)total.Element("anex_extra_volume") + volume);
                        contract.SetElementValue("extra_volume", (decimal)contract.Element("extra_volume") + volume);
                    }
                }
            }
            return contract;
        }

        // A check of the asked labels from the server's registry: one chkResultsTable line per label, a known one left for the
        // inspector to compare with its origin (Unknown), one the registry lacks failed (No).
        static XElement Check(string ppc, List<long> ids)
        {
            XElement pda = Items(data, "wfPDA").First(p => (string)p.Element("serial") == ppc);
            XElement doc = Item("chkResults",
                new XElement("docnum", ""), new XElement("docdate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                new XElement("closed", "0"), new XElement("marked", "0"),
                new XElement("pda_id", (string)pda.Element("id")), new XElement("division_id", (string)pda.Element("division_id")));
            XElement lines = new XElement("labels");
            foreach (long id in ids)
            {
                XElement line = new XElement("chkResultsTable", new XElement("marked", "0"), new XElement("label_id", id));
                XElement reg, last = null;
                if (registry.TryGetValue(id, out reg))
                    last = reg.Elements("labels").Elements().LastOrDefault(c => (string)c.Element("marked") != "1");
                if (last == null)
                {
                    line.Add(new XElement("description", "Бирку не знайдено в реєстрі"), new XElement("success_id", 0));
                }
                else
                {
                    foreach (string n in new[] { "production_id", "breed_id", "sort_id", "height_class_id", "diameter", "length", "height", "width", "volume" })
                        line.Add(new XElement(n, (string)last.Element(n) ?? "0"));
                    line.Add(new XElement("production_name", Name("wfProduction", last.Element("production_id"))),
                        new XElement("breed_name", Name("wfBreed", last.Element("breed_id"))),
                        new XElement("sort_name", Name("wfSort", last.Element("sort_id"))),
                        new XElement("height_class_name", Name("wfHeightClass", last.Element("height_class_id"))),
                        new XElement("field_id", (string)reg.Element("field_id") ?? "-1"),
                        new XElement("division_id", (string)pda.Element("division_id")),
                        new XElement("description", Origin(reg)),
                        new XElement("success_id", 2));
                }
                lines.Add(line);
            }
            doc.Add(lines);
            return doc;
        }

        // The origin the inspector compares with the log, as chkLineForm reads it: division; forestry; plot; store, the
        // plot's forestry and the store of the last specification that lists the label ("-" where the server has none).
        static string Origin(XElement reg)
        {
            XElement field = Items(data, "wfField").FirstOrDefault(f => (string)f.Element("id") == (string)reg.Element("field_id"));
            XElement forestry = Items(data, "wfSubDivision").FirstOrDefault(s => field != null && (string)s.Element("id") == (string)field.Element("owner_id"));
            XElement spec = Items(data, "wfSpecification").Where(s => s.Element("specification_labels").Elements().Any(l => (string)l.Element("label_id") == (string)reg.Element("id")))
                .OrderBy(s => (string)s.Element("docdate")).LastOrDefault();
            string[] parts = { Name("wfDivision", forestry == null ? null : forestry.Element("owner_id")), forestry == null ? "" : (string)forestry.Element("name"),
                field == null ? "" : (string)field.Element("name"), Name("wfStore", spec == null ? null : spec.Element("store_id")) };
            return string.Join(";", parts.Select(p => p == "" ? "-" : p));
        }

        static string Name(string type, XElement id)
        {
            XElement e = Items(data, type).FirstOrDefault(c => id != null && (string)c.Element("id") == id.Value);
            return e == null ? "" : (string)e.Element("name");
        }

        static XElement Item(string type, params object[] content)
        {
            return new XElement("anyType", new XAttribute(Xsi + "type", type), content);
        }

        static string TypeOf(XElement e)
        {
            string t = (string)e.Attribute(Xsi + "type") ?? "";
            return t.Substring(t.IndexOf(':') + 1);
        }

        static IEnumerable<XElement> Items(XElement root, string type)
        {
            return root.Elements().Where(e => TypeOf(e) == type);
        }

        // A data package: one password-protected (ZipCrypto) entry 0001.xml holding an ArrayOfAnyType document.
        static byte[] Zip(List<XElement> items, string sid)
        {
            XElement root = new XElement("ArrayOfAnyType",
                new XAttribute(XNamespace.Xmlns + "xsi", Xsi.NamespaceName), new XAttribute(XNamespace.Xmlns + "xsd", Xsd.NamespaceName),
                items.Select(e => new XElement(e)));
            byte[] xml;
            using (MemoryStream ms = new MemoryStream())
            {
                new XDocument(new XDeclaration("1.0", "utf-8", null), root).Save(new StreamWriter(ms, new UTF8Encoding(false)) { AutoFlush = true });
                xml = ms.ToArray();
            }
            MemoryStream zs = new MemoryStream();
            using (ZipOutputStream zip = new ZipOutputStream(zs) { Password = Md5(sid), IsStreamOwner = false })
            {
                zip.UseZip64 = UseZip64.Off;
                zip.PutNextEntry(new ZipEntry("0001.xml") { DateTime = DateTime.Now, Size = xml.Length });
                zip.Write(xml, 0, xml.Length);
                zip.CloseEntry();
            }
            return zs.ToArray();
        }

        static string Md5(string s)
        {
            return string.Concat(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(s ?? "")).Select(b => b.ToString("x2")));
        }

        static string DeviceDir(string ppc)
        {
            string dir = Path.Combine(stateDir, new string(ppc.Select(c => char.IsLetterOrDigit(c) || c == '-' ? c : '_').ToArray()));
            Directory.CreateDirectory(dir);
            return dir;
        }

        static XElement Queue(string ppc)
        {
            string f = Path.Combine(DeviceDir(ppc), "queue.xml");
            return File.Exists(f) ? XElement.Load(f) : new XElement("queue");
        }

        static void SaveQueue(string ppc, XElement q)
        {
            q.Save(Path.Combine(DeviceDir(ppc), "queue.xml"));
        }

        static int NextNo(string ppc)
        {
            string f = Path.Combine(DeviceDir(ppc), "message_no.txt");
            int no = File.Exists(f) ? int.Parse(File.ReadAllText(f).Trim()) + 1 : 1;
            File.WriteAllText(f, no.ToString(CultureInfo.InvariantCulture));
            return no;
        }
    }
}
