/*
 * Connects to a web service, downloads a zipped data package and loads it into the local database,
 * then replays any backup XML files found on the storage card in date order. The constructor
 * switches internet power on and the Exit button switches it off. Each XML entry of the zip is
 * deserialized while ProgressShow, installed as wfExchange.objectConstructor, tracks the position
 * of the shared _progressStream. The objects are then saved one by one with Add. Log writes
 * timestamped lines into c_Log, and the exchange layer's own messages go there as well.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Xml.Schema;
using System.Xml.Serialization;
using Resco.IO.Zip;
using Resco.Controls.MessageBox;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Exchange.WS;

namespace DalvaTix.AppForestry.Exchange
{
    public partial class InitDataForm : Systems.wfBaseForm
    {
        /// <summary>
        /// Set to true in the constructor; it chooses appGetInitData over appGetData when the data
        /// is requested.
        /// </summary>
        private readonly bool _init;
        /// <summary>
        /// Stream length divided by 100, so ProgressShow repaints roughly once per percent; for
        /// entries shorter than 100 bytes it is 0, and then the label is not updated.
        /// </summary>
        private int _progressStep;
        /// <summary>
        /// The zip entry stream currently being deserialized; ProgressShow reads its Position.
        /// </summary>
        private Stream _progressStream;
        /// <summary>
        /// The percent bucket that was last repainted, used to skip repaints inside the same
        /// bucket.
        /// </summary>
        private int _progressLast;
        public InitDataForm()
        {
            InitializeComponent();
            _init = true;
            wfDeviceManager.SetInternetPower(true);
        }

        private void uiButton_Exit_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            wfDeviceManager.SetInternetPower(false);
            Close();
        }

        /// <summary>
        /// Called through wfExchange.objectConstructor during Deserialize. The bar value follows
        /// the stream position on every call, but repaints happen only when the bucket Value /
        /// _progressStep changes. Example: length 50000 gives step 500; positions 1200 and 1400 are
        /// both bucket 2, so only the first of them repaints.
        /// </summary>
        private void ProgressShow(object obj)
        {
            uiProgressBar.Value = (int)_progressStream.Position;
            if (_progressStep > 0 && uiProgressBar.Value / _progressStep != _progressLast)
            {
                uiPerfomance.Text = string.Format("Розбір [{0}/{1}]", uiProgressBar.Value,
                uiProgressBar.Maximum);
                uiProgressBar.Refresh();
                uiPerfomance.Refresh();
                _progressLast = uiProgressBar.Value / _progressStep;
            }
        }
        private void Log(string logMessage)
        {
            string time;
            var dt = DateTime.UtcNow;
            dt = dt.ToLocalTime();
            time = dt.ToLongTimeString();
            // Prepends the line, so the newest message is at the top and earlier runs stay below
            // it.
            c_Log.Text = string.Format("{0} - {1}\n", time, logMessage) + c_Log.Text;
            c_Log.Refresh();
        }

        private void bt_InitData_Click(object sender, Resco.UIElements.UIMouseEventArgs eventArgs)
        {
            // When called off the UI thread, re-enters itself on the UI thread with the same
            // arguments, because every step below touches controls.
            if(InvokeRequired)
            {
                Invoke(new Action<object, Resco.UIElements.UIMouseEventArgs>(bt_InitData_Click), sender,eventArgs);
                return;
            }
            uiProgressBar.Minimum = 0;
            uiProgressBar.Maximum = 100;
            uiProgressBar.Value = 0;
            uiPerfomance.Text = "";
            uiPerfomance.Refresh();
            uiProgressBar.Refresh();

            // Подключаемся к веб-сервису
            wfExchange.LogOperation = new LogOperation(Log);
            // This separator marks the start of each attempt, since the log is not cleared between
            // clicks.
            Log(" ====== ");
            Log("Спроба підключення до веб-сервісу ...");
            if (wfExchange.appConnect())
            {
                Log("Підключення успішне ...");
                Log("Спроба отримати і встановити час ...");
                // Устанавливаем системное время
                Log(wfExchange.SetSysTimeFromServer() ? "Час встановлено успішно ..." : "Час встановити не вдалося ...");
                Log("Спроба отримати початкові дані ...");
                // Получаем первичные данные из веб-сервиса
                if(_init)
                    wfExchange.appGetInitData();
                else
                    wfExchange.appGetData();
                // Treated as a failure if there is no result, the payload is null or empty, or the
                // result code is anything other than "0".
                if (wfExchange.result == null || wfExchange.result.Result_data == null || wfExchange.result.Result_data.Length == 0 || wfExchange.result.Result_Code != "0")
                {
                    Log("Невдалося отримати початкові дані ...");
                }
                else
                {
                    Log("Початкові дані отримано...");
                    Log("Спроба завантажити дані в БД ...");
                    // Only when the LogImportData option is on (it defaults to false): the raw
                    // package is written to the temp folder, replacing the copy from the previous
                    // run.
                    if(wfSystem.ReadOption<bool>("wfExchange", "LogImportData", false))
                    {
                        var fileName = Path.GetTempPath()+"initData.zip";
                        using (var fs=File.Create(fileName))
                        {
                            fs.Write(wfExchange.result.Result_data,0,wfExchange.result.Result_data.Length);
                            fs.Close();
                        }
                        Log(fileName + @" - записаний");
                    }
                    // The payload is read in memory as a zip; each entry is opened with a password
                    // built from the MD5 hash of the session id.
                    var zip = new ZipArchive(new MemoryStream(wfExchange.result.Result_data));
                    // Разбираем файлы каждый в своем потоке
                    var files = zip.GetFiles("", "*.xml");
                    foreach (var file in files)
                    {
                        uiProgressBar.Value = 0;
                        uiProgressBar.Refresh();
                        uiPerfomance.Text = "";
                        uiPerfomance.Refresh();
                        var zStream = zip.OpenFile(file, ZipFileMode.Read, wfSystem.GetMd5Hash(wfExchange.session_id));
                        Log(string.Format("Розбір пакету обміну ({0}) ...", file));
                        object[] values;
                        try
                        {
                            // The entry length is cast to int both for the step and for the bar
                            // maximum, so the bar counts bytes during parsing.
                            _progressStep = (int)zStream.Length / 100;
                            _progressStream = zStream;
                            uiProgressBar.Minimum = 0;
                            uiProgressBar.Maximum = (int)zStream.Length;
                            uiProgressBar.Value = 0;
                            uiProgressBar.Refresh();
                            wfExchange.objectConstructor = new ObjectConstructor(ProgressShow);
                            // ProgressShow fires from inside this call while the stream is
                            // consumed.
                            values = (object[])wfExchange.xmlSerializerImport.Deserialize(zStream);
                        }
                        catch (Exception e)
                        {
                            var msg = string.Format("Ошибка при загрузке файла {0}\n{1}", file,
                                e.Message);
                            wfErrLog.Write(msg);
                            MessageBoxEx.Show(msg);
                            // A failing entry is logged, shown to the user and skipped; the
                            // finally block still closes its stream first.
                            continue;
                        }
                        finally
                        {
                            // Clearing objectConstructor here stops ProgressShow from reading a
                            // closed stream once parsing is over.
                            zStream.Close();
                            wfExchange.objectConstructor = null;
                        }
                        // IsSubclassOf drops objects whose type is exactly wfDataObject, as well
                        // as objects of unrelated types.
                        object[] values1 = values.Where(myObject => myObject.GetType().IsSubclassOf(typeof(wfDataObject))).ToArray();
                        var docs = values1.Cast<wfDataObject>().Where(obj => obj is wfSpecification).ToArray();
                        // Each specification counts as its number of labels and every other object
                        // counts as 1. Example: 10 objects, two of them specifications with 5 and
                        // 3 labels, gives 8 + 8 = 16.
                        var max = (values1.Length - docs.Length) +
                                  docs.Cast<wfSpecification>().Sum(s => s.specification_labels.Length);
                        uiProgressBar.Minimum = 0;
                        uiProgressBar.Maximum = max; 
                        uiProgressBar.Value = 0;
                        uiProgressBar.Refresh();
                        // The speed label is refreshed when Value is a multiple of max/100.
                        // Because specifications advance the bar by more than one, some multiples
                        // can be stepped over.
                        var idx = max/100;
                        var now = DateTime.Now;
                        Log("Завантаження пакету обміну ...");
                        foreach (wfDataObject dataObj in values1)
                        {
                            var document = dataObj as wfSpecification;
                            uiProgressBar.Value += document != null ? document.specification_labels.Length : 1;
                            // The elapsed-time check guards the rate division below against a zero
                            // interval.
                            if(idx > 0 && (DateTime.Now - now).TotalSeconds > 0 && uiProgressBar.Value % idx == 0)
                            {
                                var rate = (int)(uiProgressBar.Value / (DateTime.Now - now).TotalSeconds);
                                uiPerfomance.Text = string.Format("Шв. {0} зап./сек", rate);
                                uiProgressBar.Refresh();
                                uiPerfomance.Refresh();
                            }
                            try
                            {
                                // A failed insert is logged and the loop moves on, so one bad
                                // record does not stop the package.
                                dataObj.Add();
                            }
                            catch (Exception e)
                            {
                                Log(e.GetBaseException().Message);
                            }
                        }
                    }
                    zip.Close();
                    
                    // восстановление документов из бэкапа
                    if(Directory.Exists("\\Storage Card"))
                    {
                        // The timestamp is taken from the name, which ends in yyyyMMdd-HHmmss.xml:
                        // 15 timestamp characters plus ".xml" is 19 from the end. Sorting puts the
                        // oldest backup first, so later backups are applied over it.
                        var backups =
                            Directory.GetFiles("\\Storage Card", "Backup????????-??????.xml").Select(
                                str =>
                                new
                                    {
                                        name = str,
                                        date =
                                    DateTime.ParseExact(str.Substring(str.Length - 19, 15), "yyyyMMdd-HHmmss", null)
                                    }).OrderBy(b => b.date).ToArray();
                        if(backups.Length > 0)
                        {
                            Log("Відновлення даних із резервної копії");
                            wfErrLog.Write("Відновлення даних із резервної копії");
                            uiPerfomance.Text = "";
                            uiProgressBar.Maximum = backups.Length;
                            uiProgressBar.Value = 0;
                            uiProgressBar.Refresh();
                            // Each backup is read on its own; a failure is logged to both logs and
                            // the next file is still processed.
                            foreach (var backup in backups)
                            {
                                try
                                {
                                    wfBackupManager.ReadXML(backup.name);
                                    Log(backup.date.ToString("dd.MM.yyyy HH:mm:ss") + @" - OK");
                                    wfErrLog.Write(backup.date.ToString("dd.MM.yyyy HH:mm:ss") + @" - OK");
                                }
                                catch (Exception e)
                                {
                                    Log(backup.name + @" - " + e.Message);
                                    wfErrLog.Write(backup.name + @" - " + e.Message);
                                }
                                uiProgressBar.Value ++;
                                uiProgressBar.Refresh();
                            }
                        }
                    }
                    // Reached after the package and backups are processed, even if some entries or
                    // records failed along the way.
                    Log("Завантаження виконано ...");
                    MessageBoxEx.Show("Завантаження виконано ...");
                    Close();
                }
            }
            else
            {
                Log("Підключення невдале ...");
            }
            // Drops the downloaded payload so the byte array can be released, whether or not the
            // load succeeded.
            if(wfExchange.result != null)
                wfExchange.result.Result_data = null;
        }
    }
}
