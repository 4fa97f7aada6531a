/*
 * Service menu dialog: each button opens its own tool or settings dialog modally, then this form
 * is activated again. The constructor shows the administration button from the user id and builds
 * a code that changes daily and per device. It also sets the extra options button's visibility
 * from a stored setting. OnKeyPress collects typed characters in a buffer and compares them with
 * that code. A full match flips the stored setting and the button's visibility together, so the
 * two stay in step across reopenings.
 */
using System;
using System.Windows.Forms;
using Resco.UIElements;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Systems.Printer;
using DalvaTix.AppForestry.Objects.DataProcessors.MenuForms.MainMenu.ServiceMenu;
using DalvaTix.AppForestry.wfResco;
using DalvaTix.AppForestry.Helpers;
using DalvaTix.AppForestry.DataObjects;
using System.Threading;

namespace DalvaTix.AppForestry.Objects.DataProcessors.MenuForms.MainMenu {
    public class wfService : wfBaseForm {
        private wfUIButton uiClose;
        private wfUIButton uiPrinter;
        private wfUIButton uiDataLog;
        private wfUIButton uiKeyboard;
        private wfUIButton uiCheckDB;
        private wfUIButton btnAdmin;
        private wfUIButton btnPower;
        private UIStackPanel uiStackPanel;
        private wfUIButton uiAdditionalOptions;
        /// <summary>
        /// Characters typed toward the code; it is not cleared after a match, so the next key
        /// simply fails the prefix test and starts a new buffer.
        /// </summary>
        private string _pressedCode = "";
        private readonly object _pressedCodeLock = new object();
        /// <summary>
        /// Computed once in the constructor, so a form left open past midnight keeps the previous
        /// day's code.
        /// </summary>
        private readonly string _secretCode;
        private System.ComponentModel.IContainer components = null;

        public wfService() {
            InitializeComponent();
            // Only users with a negative id see the database administration button.
            btnAdmin.Visible = wfSystem.myUser.id < 0;
            try {
                // The date is read once so every part of the formula uses the same instant. For
                // example, if the XOR gives 1000 on a Tuesday (DayOfWeek 2) and the serial ends in
                // 3, the code is (1000 << 2) >> 3 = 4000 >> 3 = 500.
                DateTime d = DateTime.Now;
                // The code changes daily and per device: the date as yyyyMMdd is XORed with a
                // constant, shifted left by the day of week (0 to 6), then right by the last
                // serial digit. Any exception, such as a non-digit last serial character, falls
                // back to a fixed code.
                _secretCode = ((Convert.ToInt32(d.ToString("yyyyMMdd")) ^ 19890312) << (int)d.DayOfWeek >> Convert.ToInt32(StringHelper.Right(wfDeviceManager.GetSerial(), 1))).ToString(System.Globalization.CultureInfo.InvariantCulture);
            } catch {
                // Used when the calculation throws, so the form still opens with a usable code.
                _secretCode = "315920";
            }
            // Button visibility follows the persisted setting, so a toggle survives reopening the
            // form.
            uiAdditionalOptions.Visible = wfApplicationParameter.GetValue<bool>(wfApplicationParameter.AddtionalOptionsEnum.AddtionalOptions);
        }

        /// <summary>
        /// Dispatches on the button's Name, so each case string must equal the Name assigned in
        /// InitializeComponent.
        /// </summary>
        private void Button_Click(object sender, UIMouseEventArgs e) {
            switch (((wfUIButton)sender).Name) {
              #region Клавиши
                case "uiClose":
                    Close();
                    break;
                case "uiCheckDB":
                    new wfCheckDB().ShowDialog();
                    break;
                case "uiDataLog":
                    using (wfDataLog f = new wfDataLog()) f.ShowDialog();
                    break;
                case "uiPrinter":
                    using (wfPrinterOptions f = new wfPrinterOptions()) f.ShowDialog();
                    break;
                case "uiKeyboard":
                    using (wfKeyboardOptions f = new wfKeyboardOptions()) f.ShowDialog();
                    break;
                case "btnAdmin":
                    using (wfAdminForm f = new wfAdminForm()) f.ShowDialog();
                    break;
                case "btnPower":
                    using (wfPowerOptions f = new wfPowerOptions()) f.ShowDialog();
                    break;
                case "uiAdditionalOptions":
                    using (AddtionalOptionsForm f = new AddtionalOptionsForm()) f.ShowDialog();
                    break;
              #endregion
            }
            // Brings this form back to the front after a dialog closes.
            Activate();
        }

        protected override void OnKeyPress(KeyPressEventArgs e) {
            base.OnKeyPress(e);
            // Each key press is handled in arrival order on the UI thread, and the lock guards the
            // shared buffer.
            lock (_pressedCodeLock) {
                _pressedCode += e.KeyChar;
                // The typed buffer must always stay a prefix of the code. On a mismatch it
                // restarts from the current key, so that key can begin a new attempt. For
                // example, with code "123", typing "1", "2", "1" leaves "1".
                if (!_secretCode.StartsWith(_pressedCode))
                    _pressedCode = e.KeyChar.ToString(System.Globalization.CultureInfo.InvariantCulture);
                if (_pressedCode == _secretCode) {
                    // The old value is read before writing, so storage and button both get its
                    // inverse.
                    bool oldValue = wfApplicationParameter.GetValue<bool>(wfApplicationParameter.AddtionalOptionsEnum.AddtionalOptions);
                    // Each full match toggles the stored setting rather than only enabling it.
                    wfApplicationParameter.SetValue(wfApplicationParameter.AddtionalOptionsEnum.AddtionalOptions, !oldValue);
                    // The visibility change is marshalled to the UI thread when required.
                    UIElementHelper.UIInvokeIfRequired(uiAdditionalOptions, ui => { ui.Visible = !oldValue; });
                }
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The order of children added to the stack panel is the top-to-bottom
        /// button order. The data log button starts hidden and nothing in this class shows it; the
        /// extra options button's visibility is set afterwards in the constructor.
        /// </summary>
        private void InitializeComponent() {
            this.uiClose = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiPrinter = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiDataLog = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiKeyboard = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiCheckDB = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnAdmin = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnPower = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiStackPanel = new Resco.UIElements.UIStackPanel();
            this.uiAdditionalOptions = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiMainPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Children.Add(this.uiClose);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            // 
            // uiCaption
            // 
            this.uiCaption.Text = "Сервіс";
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.uiStackPanel);
            // 
            // uiClose
            // 
            this.uiClose.BackColor = System.Drawing.Color.Black;
            this.uiClose.BackgroundImageProperties = new Resco.UIElements.ImageBrushProperties(new System.Drawing.Size(0, 0), new System.Drawing.Point(0, 0));
            this.uiClose.BorderColor = System.Drawing.Color.Black;
            this.uiClose.FocusedBackground.BorderColor = System.Drawing.Color.DarkGray;
            this.uiClose.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.uiClose.ForeColor = System.Drawing.Color.White;
            this.uiClose.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Bottom, 2, 2, 2, 2, 100, 40);
            this.uiClose.Name = "uiClose";
            this.uiClose.TabIndex = 2;
            this.uiClose.TabStop = false;
            this.uiClose.Text = "Вихід";
            this.uiClose.Click += new Resco.UIElements.UIMouseEventHandler(this.Button_Click);
            // 
            // uiPrinter
            // 
            this.uiPrinter.BackColor = System.Drawing.Color.Black;
            this.uiPrinter.BackgroundImageProperties = new Resco.UIElements.ImageBrushProperties(new System.Drawing.Size(0, 0), new System.Drawing.Point(0, 0));
            this.uiPrinter.BorderColor = System.Drawing.Color.Black;
            this.uiPrinter.FocusedBackground.BorderColor = System.Drawing.Color.DarkGray;
            this.uiPrinter.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.uiPrinter.ForeColor = System.Drawing.Color.White;
            this.uiPrinter.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Fill, Resco.UIElements.VAlignment.Top, 5, 0, 5, 0, 230, 30);
            this.uiPrinter.Name = "uiPrinter";
            this.uiPrinter.PressedBackground.BackColor = System.Drawing.Color.DarkGray;
            this.uiPrinter.TabIndex = 2;
            this.uiPrinter.TabStop = false;
            this.uiPrinter.Text = "Принтер";
            this.uiPrinter.Click += new Resco.UIElements.UIMouseEventHandler(this.Button_Click);
            // 
            // uiDataLog
            // 
            this.uiDataLog.BackColor = System.Drawing.Color.Black;
            this.uiDataLog.BackgroundImageProperties = new Resco.UIElements.ImageBrushProperties(new System.Drawing.Size(0, 0), new System.Drawing.Point(0, 0));
            this.uiDataLog.BorderColor = System.Drawing.Color.Black;
            this.uiDataLog.FocusedBackground.BorderColor = System.Drawing.Color.DarkGray;
            this.uiDataLog.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.uiDataLog.ForeColor = System.Drawing.Color.White;
            this.uiDataLog.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Fill, Resco.UIElements.VAlignment.Top, 5, 0, 5, 0, 230, 30);
            this.uiDataLog.Name = "uiDataLog";
            this.uiDataLog.PressedBackground.BackColor = System.Drawing.Color.DarkGray;
            this.uiDataLog.TabIndex = 2;
            this.uiDataLog.TabStop = false;
            this.uiDataLog.Text = "Логування";
            this.uiDataLog.Visible = false;
            this.uiDataLog.Click += new Resco.UIElements.UIMouseEventHandler(this.Button_Click);
            // 
            // uiKeyboard
            // 
            this.uiKeyboard.BackColor = System.Drawing.Color.Black;
            this.uiKeyboard.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.uiKeyboard.ForeColor = System.Drawing.Color.White;
            this.uiKeyboard.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Fill, Resco.UIElements.VAlignment.Top, 5, 0, 5, 0, 230, 30);
            this.uiKeyboard.Name = "uiKeyboard";
            this.uiKeyboard.PressedBackground.BackColor = System.Drawing.Color.DarkGray;
            this.uiKeyboard.TabIndex = 3;
            this.uiKeyboard.Text = "Клавіатура";
            this.uiKeyboard.Click += new Resco.UIElements.UIMouseEventHandler(this.Button_Click);
            // 
            // uiCheckDB
            // 
            this.uiCheckDB.BackColor = System.Drawing.Color.Black;
            this.uiCheckDB.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.uiCheckDB.ForeColor = System.Drawing.Color.White;
            this.uiCheckDB.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Fill, Resco.UIElements.VAlignment.Top, 5, 0, 5, 0, 230, 30);
            this.uiCheckDB.Name = "uiCheckDB";
            this.uiCheckDB.PressedBackground.BackColor = System.Drawing.Color.DarkGray;
            this.uiCheckDB.TabIndex = 4;
            this.uiCheckDB.Text = "Перевiрка БД";
            this.uiCheckDB.Click += new Resco.UIElements.UIMouseEventHandler(this.Button_Click);
            // 
            // btnAdmin
            // 
            this.btnAdmin.BackColor = System.Drawing.Color.Black;
            this.btnAdmin.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnAdmin.ForeColor = System.Drawing.Color.White;
            this.btnAdmin.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Fill, Resco.UIElements.VAlignment.Top, 5, 0, 5, 0, 230, 30);
            this.btnAdmin.Name = "btnAdmin";
            this.btnAdmin.PressedBackground.BackColor = System.Drawing.Color.DarkGray;
            this.btnAdmin.TabIndex = 5;
            this.btnAdmin.Text = "Адмiнiстрування БД";
            this.btnAdmin.Click += new Resco.UIElements.UIMouseEventHandler(this.Button_Click);
            // 
            // btnPower
            // 
            this.btnPower.BackColor = System.Drawing.Color.Black;
            this.btnPower.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnPower.ForeColor = System.Drawing.Color.White;
            this.btnPower.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Fill, Resco.UIElements.VAlignment.Top, 5, 0, 5, 0, 230, 30);
            this.btnPower.Name = "btnPower";
            this.btnPower.TabIndex = 6;
            this.btnPower.Text = "Живлення пристроїв";
            this.btnPower.Click += new Resco.UIElements.UIMouseEventHandler(this.Button_Click);
            // 
            // uiStackPanel
            // 
            this.uiStackPanel.Children.Add(this.uiPrinter);
            this.uiStackPanel.Children.Add(this.uiDataLog);
            this.uiStackPanel.Children.Add(this.uiKeyboard);
            this.uiStackPanel.Children.Add(this.uiCheckDB);
            this.uiStackPanel.Children.Add(this.btnAdmin);
            this.uiStackPanel.Children.Add(this.btnPower);
            this.uiStackPanel.Children.Add(this.uiAdditionalOptions);
            this.uiStackPanel.ChildrenSpacing = new System.Drawing.Size(0, 2);
            this.uiStackPanel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Fill, Resco.UIElements.VAlignment.Fill, 0, 0, 0, 0, 240, 228);
            this.uiStackPanel.Name = "uiStackPanel";
            // 
            // uiAdditionalOptions
            // 
            this.uiAdditionalOptions.BackColor = System.Drawing.Color.Black;
            this.uiAdditionalOptions.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.uiAdditionalOptions.ForeColor = System.Drawing.Color.White;
            this.uiAdditionalOptions.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 230, 30);
            this.uiAdditionalOptions.Name = "uiAdditionalOptions";
            this.uiAdditionalOptions.TabIndex = 6;
            this.uiAdditionalOptions.Text = "Додаткові опції";
            this.uiAdditionalOptions.Click += new Resco.UIElements.UIMouseEventHandler(this.Button_Click);
            // 
            // wfService
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfService";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);

        }
    }
}
