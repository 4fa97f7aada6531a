/*
 * Runs a background upload of pending stock operations to the server. Start creates a thread-pool
 * timer only when the update log holds rows for one of the listed operation classes. Each tick,
 * Process checks that work is pending, that no exchange is running and that the last failed
 * connection is over an hour old. It then powers connectivity, waits for a link, connects and
 * hands over to DoExchange. DoExchange sets the clock, uploads the log snapshot and, on success,
 * deletes the uploaded rows, the error log and card backups.
 */
using AE = DalvaTix.AppForestry.Exchange;
using System;
using System.Linq;
using OpenNETCF.ORM;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.Exchange
{
    public class wfExchangeService
    {

        #region Singleton
        private static wfExchangeService _instance = null;      
        private wfExchangeService() { }
        #endregion

        #region Private Fields
        private bool isInitialized = false;
        private readonly TimeSpan _timerPeriod = TimeSpan.FromSeconds(20.0);
        private System.Threading.Timer checkTimer = null;
        /// <summary>
        /// Only update-log rows whose class_name is one of these count as pending work.
        /// </summary>
        private static string[] _operations = new string[] { "wfAccept", "wfMove", "wfSale", "wfMoveOut", "wfInvent" };
        #endregion
        #region Public Methods
        public static wfExchangeService GetInstance()
        {
            if (_instance == null)
            {
                _instance = new wfExchangeService();
            }
            return _instance;
        }

        private bool NeedExchange
        {
            get
            {
                // Reads every wfUpdateLog row, so each timer tick scans the whole table.
                return wfSqlManager.DataStore.Select<wfUpdateLog>().Any(e => _operations.Contains(e.class_name));
            }
        }

        public DateTime LastBadConnection
        {
            set
            {
                // Stored as ticks. With no saved option the default 0 gives DateTime ticks 0, so
                // NeedConnect passes on first use.
                long tmp = value.Ticks;
                wfSystem.WriteOption<long>("wfExchangeService", "LastBadConnection", tmp);

            }
            get
            {
                long tmp = wfSystem.ReadOption<long>("wfExchangeService", "LastBadConnection", 0);
                return new DateTime(tmp);
            }
        }

        public bool NeedConnect()
        {
            // Example: a failure logged at 10:00 blocks ticks until 11:00, because at 10:59 only
            // 59 minutes have passed.
            if ((DateTime.Now - LastBadConnection).TotalMinutes < 60.0)
                return false;
            return true;
        }
        private bool _isProcessing;
        public bool IsProcessing
        {
            get
            {
                return _isProcessing;
            }
            set
            {
                _isProcessing = value;
            }
        }
        public void Start()
        {
            // If nothing is pending, isInitialized stays false, so a later Start call can still
            // create the timer.
            if (!isInitialized)
            {
                if (NeedExchange)
                {
                    // A dueTime of zero fires the first check at once, then every 20 seconds. The
                    // state argument is not read by Process.
                    checkTimer = new System.Threading.Timer(Process, _instance, TimeSpan.Zero, _timerPeriod);
                    isInitialized = true;
                }
            }
        }
        #endregion   

        #region Private Methods

        private void Process(object sender)
        {
            // Timer callbacks can overlap on pool threads, so IsProcessing and
            // AE.ExchangeData.IsProcessing keep a second pass from starting.
            if (NeedExchange && !IsProcessing && !AE.ExchangeData.IsProcessing && NeedConnect())
            {
                try
                {
                    wfDeviceManager.SetInternetPower(true);
                    IsProcessing = true;
                    LogOperation("Чекаємо на встановлення зв'язку");
                    string errorMessage;
                    if (wfExchange.WaitForConnection(false, out errorMessage))
                    {
                        LogOperation("Спроба підключитися до серверу.");
                        // The delegate is set before RemoteConnect so messages raised while
                        // connecting reach this log.
                        wfExchange.LogOperation = new LogOperation(this.LogOperation);
                        if (wfExchange.RemoteConnect())
                        {
                            DoExchange();
                        }
                        else
                        {
                            // A refused server connection does not set LastBadConnection, so the
                            // next tick tries again after 20 seconds.
                            LogOperation(wfExchange.result.Result_Text + "\r\n" + "Підключитися не вдалося.");
                        }
                    }
                    else
                    {
                        LogOperation(errorMessage + "\r\n" + "Зв'язок встановити не вдалося");
                        // Only a failure to bring up the link triggers the one-hour back-off.
                        LastBadConnection = DateTime.Now;
                    }
                }
                catch (Exception ex)
                {
                    wfErrLog.Write(ex, "DalvaTix.AppForestry.Exchange.wfExchangeService.Process");
                }
                finally
                {
                    // Cleared on every path that entered the block, so the next tick may run
                    // again.
                    IsProcessing = false;
                }
            }
        }

        /// <summary>
        /// Progress reports from wfExchange are accepted and discarded.
        /// </summary>
        private void SetProgressValue(int max, int value, string text)
        {
        }

        private void DoExchange()
        {
            // b records any failed step and blocks the SaleLabel cleanup at the end. A clock
            // failure sets it but the upload still goes ahead.
            bool b = false;
            LogOperation("Підключення уcпішне.");
            LogOperation("Спроба отримати і встановити час ...");
            if (wfExchange.SetSysTimeFromServer())
            {
                LogOperation("Час встановлено успішно ...");
            }
            else
            {
                LogOperation("Час встановити не вдалося ...");
                b = true;
            }

            wfExchange.LogOperation = new LogOperation(this.LogOperation);
            wfExchange.setProgressValue = new SetProgressValue(this.SetProgressValue);
            LogOperation("Спроба отримати дані для відправки.");
            // This snapshot is what gets uploaded. Its highest row_id later bounds the delete.
            var updateLog = wfSqlManager.DataStore.Select<wfUpdateLog>();
            var szData = wfExchange.LocalGetData(updateLog);
            if (szData != null)
            {
                LogOperation("Дані отримано.");
                LogOperation("Спроба надіслати дані.");
                if (wfExchange.ExportData(szData, LogOperation))
                {
                    LogOperation("Дані надіслано.");
                    LogOperation("Фіксуємо зміни.");
                    try
                    {
                        var filters = new FilterCondition[] {
                                new FilterCondition("row_id", updateLog.Max(e=>e.row_id), FilterCondition.FilterOperator.LessThanOrEqual)
                            };
                        wfSqlManager.DataStore.Delete<wfUpdateLog>(filters);
                        // The progress messages written above go to this same log, so they are
                        // cleared too.
                        wfErrLog.Clear();
                        if (System.IO.Directory.Exists(@"\Storage Card"))
                        {
                            var files = System.IO.Directory.GetFiles(@"\Storage Card", "Backup????????-??????.xml");
                            foreach (var f in files)
                                System.IO.File.Delete(f);
                        }
                        LogOperation("Зміни зафіксовано.");
                    }
                    catch (Exception ex)
                    {
                        // A cleanup failure is logged, and the success message is not written.
                        wfErrLog.Write(ex, "DalvaTix.AppForestry.Exchange.wfExchange.LocalConfirm");
                    }
                }
                else
                {
                    LogOperation("Дані надіслати не вдалося.");
                    b = true;
                }
            }
            else
            {
                LogOperation("Дані отримати не вдалося.");
                b = true;
            }
            LogOperation(" = = = = = =");


            if (!b)
            {
                var filters = new FilterCondition[] { new FilterCondition("DeleteAfterExchange", true) };
                // Labels marked DeleteAfterExchange are removed only when the clock, data
                // gathering and upload all succeeded.
                wfSqlManager.DataStore.Delete<SaleLabel>(filters);
            }

            // Drops the returned data so it is not held until the next exchange.
            if (wfExchange.result != null) wfExchange.result.Result_data = null;
        }

     
        private void LogOperation(string message)
        {
            wfErrLog.Write(message);
        }

        #endregion
    }
}
