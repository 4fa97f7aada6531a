/*
 * Runs a two-way data exchange with a server on a background thread and writes each step into a
 * read-only log box. Clicking the exchange button disables it and starts thread_proc, which waits
 * for a connection and connects. It then calls DoExchange, which sets the clock, sends local data
 * and confirms it locally, then fetches server data, imports it and confirms remotely. All UI
 * updates from the worker go through UIInvokeIfRequired. The back button aborts the worker,
 * switches internet power off and closes the form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Resco.UIElements;
using System.Threading;
using Resco.UIElements.Controls;

using DalvaTix.AppForestry.Service;
using DalvaTix.AppForestry.wfResco;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.Helpers;
using DalvaTix.AppForestry.DataObjects.Catalogs;

using OpenNETCF.ORM;

namespace DalvaTix.AppForestry.Exchange
{
    public class ExchangeData : wfBaseForm
    {
        private wfUIButton uiBack;
        private UIProgressBar uiProgressBar;
        private wfUIButton uiDoExchange;
        private UITextBox uiLog;
        private UILabel uiProgressLabel;
        /// <summary>
        /// Static, so it is shared by every instance of the form; thread_proc sets it at its start
        /// and clears it at its end.
        /// </summary>
        public static bool IsProcessing = false; // Выполняется ли обработка экрана или нет

        #region PrivateVariables
        /// <summary>
        /// Last worker started by uiDoExchange_Click, kept so uiBack_Click can abort it; null until
        /// the first click.
        /// </summary>
        private Thread _connectThread;
        #endregion

        /// <summary>
        /// With the parameterless constructor it stays -1, so DoExchange calls the parameterless
        /// RemoteGetData; only a value above zero requests that label.
        /// </summary>
        private readonly long _requestLabel = -1;
        /// <summary>
        /// Stays false if the connection or connect step fails, because DoExchange never runs;
        /// otherwise false only when some exchange step failed.
        /// </summary>
        public bool IsSuccess = false;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.uiBack = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiProgressBar = new Resco.UIElements.UIProgressBar();
            this.uiDoExchange = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiLog = new Resco.UIElements.UITextBox();
            this.uiProgressLabel = new Resco.UIElements.UILabel();
            ((Resco.UIElements.Controls.UIElementControl)(this.uiMainPanelControl)).SuspendElementLayout();
            this.SuspendLayout();
            //
            // uiMainPanelControl
            //
            this.uiMainPanelControl.Children.Add((Resco.UIElements.UIElement)(this.uiBack));
            this.uiMainPanelControl.Children.Add((Resco.UIElements.UIElement)(this.uiDoExchange));
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            //
            // uiCaption
            //
            this.uiCaption.Text = "Обмін";
            //
            // uiPanel
            //
            this.uiPanel.Children.Add((Resco.UIElements.UIElement)(this.uiProgressBar));
            this.uiPanel.Children.Add((Resco.UIElements.UIElement)(this.uiLog));
            this.uiPanel.Children.Add((Resco.UIElements.UIElement)(this.uiProgressLabel));
            //
            // uiBack
            //
            this.uiBack.BackColor = System.Drawing.Color.Black;
            this.uiBack.DisabledBackground.BackColor = System.Drawing.Color.DimGray;
            this.uiBack.FocusedBackground.BorderColor = System.Drawing.Color.Black;
            this.uiBack.Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.uiBack.ImageTransparentColor = System.Drawing.Color.Black;
            this.uiBack.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 2, 2, 2, 2, 40, 40);
            this.uiBack.Name = "uiBack";
            this.uiBack.TabIndex = 2;
            this.uiBack.Click += new Resco.UIElements.UIMouseEventHandler(this.uiBack_Click);
            //
            // uiProgressBar
            //
            this.uiProgressBar.BackColor = System.Drawing.Color.Transparent;
            this.uiProgressBar.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.uiProgressBar.ForeColor = System.Drawing.Color.DarkGray;
            this.uiProgressBar.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Bottom, 0, 2, 0, 2, 240, 19);
            this.uiProgressBar.Name = "uiProgressBar";
            this.uiProgressBar.ProgressFill.BackColor = System.Drawing.Color.Black;
            //
            // uiDoExchange
            //
            this.uiDoExchange.BackColor = System.Drawing.Color.Black;
            this.uiDoExchange.FocusedBackground.BorderColor = System.Drawing.Color.Black;
            this.uiDoExchange.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.uiDoExchange.ForeColor = System.Drawing.Color.White;
            this.uiDoExchange.ImageTransparentColor = System.Drawing.Color.Black;
            this.uiDoExchange.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Bottom, 2, 2, 2, 2, 100, 40);
            this.uiDoExchange.Name = "uiDoExchange";
            this.uiDoExchange.TabIndex = 2;
            this.uiDoExchange.Text = "Обмін";
            this.uiDoExchange.wfDisableOnClick = false;
            this.uiDoExchange.Click += new Resco.UIElements.UIMouseEventHandler(this.uiDoExchange_Click);
            //
            // uiLog
            //
            this.uiLog.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.uiLog.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Fill, 0, 0, 0, 42, 240, 186);
            this.uiLog.Multiline = true;
            this.uiLog.Name = "uiLog";
            this.uiLog.ReadOnly = true;
            this.uiLog.ScrollBarsVisibility = System.Windows.Forms.ScrollBars.Vertical;
            this.uiLog.TabIndex = 1;
            this.uiLog.VerticalScrollBarSize = 10;
            //
            // uiProgressLabel
            //
            this.uiProgressLabel.AutoSize = false;
            this.uiProgressLabel.Font = new System.Drawing.Font("Tahoma", 12F);
            this.uiProgressLabel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 21, 240, 21);
            this.uiProgressLabel.Name = "uiProgressLabel";
            this.uiProgressLabel.TabIndex = 2;
            this.uiProgressLabel.TextAlignment = Resco.Drawing.Alignment.Center;
            //
            // ExchangeData
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "ExchangeData";
            ((Resco.UIElements.Controls.UIElementControl)(this.uiMainPanelControl)).ResumeElementLayout(false);
            this.ResumeLayout(false);
        }

        public ExchangeData()
        {
            InitializeComponent();
            // The button starts disabled when the service already reports an exchange in progress.
            if (wfExchangeService.GetInstance().IsProcessing)
                uiDoExchange.Enabled = false;
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the controls exist before the label id is
        /// stored.
        /// </summary>
        public ExchangeData(long labelId)
            : this()
        {
            _requestLabel = labelId;
        }

        #endregion

        #region Overrides
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Internet power is switched on as the form loads; uiBack_Click switches it off again.
            wfDeviceManager.SetInternetPower(true);
        }
        #endregion

        #region Interface Methods
        /// <summary>
        /// Also passed to wfExchange as its logging callback, so it is called from the worker
        /// thread; the text box update is marshalled and the caret moved to the end so the newest
        /// line stays in view.
        /// </summary>
        private void LogOperation(string message)
        {
            wfErrLog.Write(message);
            uiLog.UIInvokeIfRequired(ui =>
            {
                ui.Text += String.Format("{0}:{1} \n", DateTime.Now.ToLocalTime().ToLongTimeString(), message);
                ui.Select(ui.Text.Length, 0);
                ui.ScrollToCaret();
            });
        }
        #endregion

        #region Events
        private void uiBack_Click(object sender, UIMouseEventArgs e)
        {
            if (_connectThread != null)
            {
                try
                {
                    // Any exception thrown by Abort itself is logged and ignored, so the form
                    // still powers down and closes.
                    _connectThread.Abort();
                }
                catch (Exception exception)
                {
                    wfErrLog.Write(exception, "DalvaTix.AppForestry.Exchange.ExchangeData.uiBack_Click(connect_thread.Abort())");
                    // Silence the exception
                }
            }

            wfDeviceManager.SetInternetPower(false);
            this.Close();
        }
        /// <summary>
        /// Passed to wfExchange.setProgressValue; maximum, value and text are applied together in
        /// one marshalled call.
        /// </summary>
        private void SetProgressValue(int max, int value, string text)
        {
            this.uiProgressBar.UIInvokeIfRequired(ui =>
            {
                ui.Maximum = max;
                ui.Value = value;
                ui.Text = text;
            });
        }

        #region Thread procedures
        private void thread_proc()
        {
            IsProcessing = true;

            // Чекаємо на установку зв'язку
            string errDescr;
            LogOperation("Чекаємо на встановлення зв'язку");
            // On failure the returned errDescr is logged and no connection attempt is made.
            if (wfExchange.WaitForConnection(true, out errDescr))
            {
                LogOperation("Спроба підключитися до серверу.");
                // Set before RemoteConnect so messages from the connection attempt already reach
                // uiLog.
                wfExchange.LogOperation = this.LogOperation;
                if (wfExchange.RemoteConnect())
                    DoExchange();
                else
                    LogOperation(wfExchange.result.Result_Text + "\r\n" + "Підключитися не вдалося.");
            }
            else
                LogOperation(errDescr + "\r\n" + "Зв'язок встановити не вдалося");

            // Runs on every path, whether connecting failed or the exchange finished, so the
            // button is usable again.
            uiDoExchange.UIInvokeIfRequired(ui => ui.Enabled = true);
            IsProcessing = false;
        }
        #endregion

        private void uiDoExchange_Click(object sender, UIMouseEventArgs e)
        {
            // Disabled before the thread starts, so a second click cannot start a second worker.
            uiDoExchange.UIInvokeIfRequired(ui => ui.Enabled = false);

            _connectThread = new Thread(thread_proc);
            _connectThread.Start();
        }

        private void DoExchange()
        {
            IsSuccess = true;

            // While disabled, the back button cannot abort the worker or close the form
            // mid-exchange; it is re-enabled at the end.
            uiBack.UIInvokeIfRequired(ui => ui.Enabled = false);

            // Collects failures without stopping: every later step still runs after an earlier one
            // fails.
            bool CommonError = false;

            // Отримуємо час і встановлюємо його в системі
            LogOperation("Підключення уcпішне.");
            LogOperation("Спроба отримати і встановити час ...");
            // A failed time sync counts as an error but the data steps still proceed.
            if (wfExchange.SetSysTimeFromServer())
            {
                LogOperation("Час встановлено успішно ...");
            }
            else
            {
                LogOperation("Час встановити не вдалося ...");
                CommonError = true;
            }

            // Установка событий
            wfExchange.LogOperation = this.LogOperation;
            wfExchange.setProgressValue = this.SetProgressValue;

            // 1. Local - отримуємо дані які потрібно відправити на сервер
            LogOperation("Спроба отримати дані для відправки.");
            // Null means the local data could not be gathered, and the export step is skipped.
            string requestData = wfExchange.LocalGetData(null);
            if (requestData != null)
            {
                LogOperation("Дані отримано.");
                // 2. Remote - Відправляєм дані на сервер        
                LogOperation("Спроба надіслати дані.");
                if (wfExchange.ExportData(requestData, LogOperation))
                {
                    LogOperation("Дані надіслано.");
                    // 2.1 Local - Пробуєм на месте установить зштамп для отправленных даннных (их больше не надо отправлять)
                    LogOperation("Фіксуємо зміни.");
                    // Runs only after a successful export, so unsent data is not marked as sent.
                    wfExchange.LocalConfirm();
                    LogOperation("Зміни зафіксовано.");
                }
                else
                {
                    LogOperation("Дані надіслати не вдалося.");
                    CommonError = true;
                }
            }
            else
            {
                LogOperation("Дані отримати не вдалося.");
                CommonError = true;
            }

            // 3. Remote - Получаем данные
            // 3.1 Если невозможно до сервера достучатся, то обмен зкончить неудачно
            LogOperation("Спроба отримати дані.");
            if (_requestLabel > 0)
                wfExchange.RemoteGetData(_requestLabel);
            else
                wfExchange.RemoteGetData();

            // Received data counts as valid only if a result exists, its data is non-empty and its
            // code is "0"; an empty payload or any other code is treated as failure.
            if (wfExchange.result != null && wfExchange.result.Result_data != null && wfExchange.result.Result_data.Length > 0 && wfExchange.result.Result_Code == "0")
            {
                LogOperation("Дані отримано.");

                // 4. Local - Пробуєм потом загрузить ответ от сервера в pro db
                LogOperation("Спроба завантажити дані в БД.");
                if (wfExchange.ImportData())
                {
                    LogOperation("Дані завантажено.");

                    // 5. Remote - Посылаем на сервер запрос - запись этого обмена зштамповать ;

                    LogOperation("Надсилаємо підтвердження.");
                    // The server is confirmed only after the import succeeded.
                    if (wfExchange.RemoteConfirm())
                        LogOperation("Підтвердження надіслано.");
                    else
                    {
                        LogOperation("Підтвердження НЕ БУЛО надіслано.");
                        CommonError = true;
                    }
                }
                else
                {
                    LogOperation("Завантижити дані не вдалося.");
                    CommonError = true;
                }
            }
            else
            {
                LogOperation("Дані отримати не вдалося.");
                CommonError = true;
            }

            LogOperation(" = = = = = =");

            if (!CommonError)
            {
                Resco.Controls.MessageBox.MessageBoxEx.Show("Операцію обміну виконано успішно.", "Обмін даними", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);

                try
                {
                    // Exceptions from UpdateData are swallowed, so they neither change the
                    // reported outcome nor skip the deletion below.
                    ExchangeManager.GetInstance().UpdateData();
                }
                catch
                {
                }
                // Sale labels flagged DeleteAfterExchange are removed only when no step failed.
                wfSqlManager.DataStore.Delete<SaleLabel>(new FilterCondition[] { new FilterCondition("DeleteAfterExchange", true) });
            }
            else
            {
                IsSuccess = false;
                Resco.Controls.MessageBox.MessageBoxEx.Show("При обміні виникли помилки !", "Обмін даними", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }

            // Drops the received payload after every run, whether it succeeded or failed.
            if (wfExchange.result != null)
                wfExchange.result.Result_data = null;
            // Reloads the cached device record from the store; FirstOrDefault yields null if no
            // wfPDA row exists.
            wfSystem.myPDA = wfSqlManager.DataStore.Select<wfPDA>().FirstOrDefault();
            uiBack.UIInvokeIfRequired(ui => ui.Enabled = true);
        }
        #endregion
    }

}
