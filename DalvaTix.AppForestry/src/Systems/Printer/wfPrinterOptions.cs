/*
 * A printer settings screen that copies stored printer settings from wfPrinterManager into its
 * controls on Load. After that, each control's change handler writes its value straight back to
 * wfPrinterManager, so the screen has no separate save step. The address field is kept in
 * colon-separated hex form by passing it through wfPrinterManager.btMac during key and text
 * events, and scanned barcodes also fill it. Choosing a printer model may open the print library's
 * setup dialog. When no driver info is present, it offers to fetch a driver from the server and
 * stores it, serialized, under that model's key.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Resco.UIElements;
using DalvaTix.AppForestry.wfResco;
using DalvaTix.AppForestry.Systems.Printer;
using DalvaTix.AppForestry.Systems.Scanner;
using Resco.Controls.MessageBox;

namespace DalvaTix.AppForestry.Systems.Printer
{
    /// <summary>
    /// Builds on wfBaseForm, whose uiMainPanelControl, uiPanel and uiCaption receive the controls
    /// created here.
    /// </summary>
    public class wfPrinterOptions : wfBaseForm
    {
        private wfUIButton uiBack;
        private UILabel uiLabel;
        private UITextBox e_PrinterAddress;
        private UITextBoxButton uiTextBoxButton;
        private wfUIButton btTestPrinter;
        private UICheckBox cbPrint2Dcode;
        private UICheckBox cbAskPrint2Dcode;
        
        private UIComboBox uiDriverList;
        private UIStackPanel uiStackPanel;
        private UILabel uiVersion;
        private UICheckBox cbDrawFSC;
        private UICheckBox cbDrawPEFC;

        /// <summary>
        /// InitializeComponent never assigns this, so the check in Dispose finds it null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public wfPrinterOptions()
        {
            InitializeComponent();
            // Subscribes to a static scanner event. It is removed in uiBack_Click, and while
            // attached every scan overwrites the address field.
            wfScannerManager.OnGotBarcodeEvent += OnGotBarcodeEvent;
            
        }

        private void OnGotBarcodeEvent()
        {
            // Setting Text raises e_PrinterAddress_TextChanged, so a scanned address is saved
            // straight away.
            e_PrinterAddress.Text = wfScannerManager.LastBarcode;
        }

        private void wfPrinterOptions_Load(object sender, EventArgs e)
        {
            uiVersion.Text = wfPrinterManager.PrinterCe.Version.ToString();
            
            e_PrinterAddress.Text = wfPrinterManager.btMac(wfPrinterManager.GetPrinterAddress());
            // Setting Checked raises the CheckedChanged handlers, which write the same values back
            // to wfPrinterManager.
            cbDrawFSC.Checked = wfPrinterManager.DrawFSC;
            cbDrawPEFC.Checked = wfPrinterManager.DrawPEFC;
            
            // A single read of print2Dcode sets both the box's check and whether the "ask" option
            // is shown.
            cbAskPrint2Dcode.Visible = cbPrint2Dcode.Checked = wfPrinterManager.print2Dcode;
            cbAskPrint2Dcode.Checked = wfPrinterManager.askPrint2Dcode;
            
            // The stored printerModel is used as an index into this list, so it must lie within
            // the range of GetPrinterModels.
            uiDriverList.StringData = wfPrinterManager.GetPrinterModels();
            uiDriverList.SelectedIndex = wfPrinterManager.printerModel;
            // The handler is attached only after the stored model is selected, so opening the
            // screen does not show the setup dialog or offer a driver download.
            uiDriverList.SelectedIndexChanged += new EventHandler(uiDriverList_SelectedIndexChanged);
        }

       private void uiDriverList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The new model is stored first, so the setup key and the driver request below both
            // use it.
            wfPrinterManager.printerModel = uiDriverList.SelectedIndex;
            // Filled either by the setup dialog or by the server download below.
            PrintCENet.PrintInfo printSetup;
            // The shown form of the address serves as the value name for the stored setup, is
            // passed to the server, and appears in the question box.
            string Prefix = wfPrinterManager.btMac(wfPrinterManager.GetPrinterAddress());

            // Manual setup lets the user tune the driver in the library dialog. The result is
            // stored under wfPrinterManager\<model name>, with the printer address as the value
            // name.
            if (wfSystem.ReadOption<bool>("wfPrinterManager", "ManualSetup", false))
            {
                // A zero handle opens the dialog with no owner window.
                wfPrinterManager.PrinterCe.SetupDlg(new IntPtr(0));
                // A null result means nothing is stored from the dialog.
                wfPrinterManager.PrinterCe.GetCurrentSetup(out printSetup);
                if(printSetup != null)
                 wfSystem.WriteOption<string>(string.Format("{0}\\{1}", "wfPrinterManager", wfPrinterManager.GetPrinterModels()[wfPrinterManager.printerModel]), Prefix, wfSystem.Serialize<PrintCENet.PrintInfo>(printSetup));              
            }

            // This check runs whether or not manual setup was used. When printerInfo is null, the
            // user is told and then asked about a download.
            if (wfPrinterManager.printerInfo == null)
            {
                MessageBoxEx.Show("Драйвер принтеру не знайдено"); 
                // The download is attempted only when ShowYesCancel returns true.
                if (MessageBoxEx.ShowYesCancel(string.Format("Отримати драйвер з сервера?\n{0}", Prefix), true, new string[] { "Так", "Ні" }))
                {
                    // Lets the screen repaint after the question box closes, before the server
                    // request.
                    Application.DoEvents();
                    // Sends both the address and the model index. A null result is treated as a
                    // failed download.
                    printSetup = wfPrinterManager.GetDriverFromServer(Prefix, wfPrinterManager.printerModel);
                    if(printSetup == null) MessageBoxEx.Show("Драйвер отримати не вдалося !!!");
                    else
                    {
                        // Uses the same key and value name as the manual setup path, so a download
                        // replaces any manual setup stored for this address and model.
                        wfSystem.WriteOption<string>(string.Format("{0}\\{1}", "wfPrinterManager", wfPrinterManager.GetPrinterModels()[wfPrinterManager.printerModel]),
                            Prefix, wfSystem.Serialize<PrintCENet.PrintInfo>(printSetup));
                        MessageBoxEx.Show("Драйвер втановлено !!!");  
                    }
                    
                }
            }
        }

        private void uiBack_Click(object sender, UIMouseEventArgs e)
        {
            // Detach from the static event before closing so a later scan no longer writes into
            // this form.
            wfScannerManager.OnGotBarcodeEvent -= OnGotBarcodeEvent;
            Close();
        }

        private void btTestPrinter_Click(object sender, UIMouseEventArgs e)
        {
            // Prints through wfPrinterManager using whatever settings are stored at that moment.
            wfPrinterManager.TestPage();
        }

        private void cbPrint2Dcode_CheckedChanged(object sender, EventArgs e)
        {
            wfPrinterManager.print2Dcode = cbPrint2Dcode.Checked;
            // Unchecking only hides the "ask" box. Its stored askPrint2Dcode value is left as it
            // was.
            cbAskPrint2Dcode.Visible = cbPrint2Dcode.Checked;
        }

        private void cbAskPrint2Dcode_CheckedChanged(object sender, EventArgs e)
        {
            wfPrinterManager.askPrint2Dcode = cbAskPrint2Dcode.Checked;
        }

        /// <summary>
        /// Only Backspace, Left and Right pass through unhandled. All other keys are marked handled
        /// here, and their characters are dealt with in KeyPress.
        /// </summary>
        private void e_PrinterAddress_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifier keys, so Shift+Left, for example, does not match Keys.Left
            // and is marked handled.
            switch (e.KeyData)
            {
                case Keys.Back:
                case Keys.Left:
                case Keys.Right:
                    break;
                default:
                    e.Handled = true;
                    break;
            }
        }

        private void e_PrinterAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepts a single hex digit. Any other character, except Backspace, is dropped.
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"^[a-fA-F0-9]*$");
            if (!reg.IsMatch(e.KeyChar.ToString(System.Globalization.CultureInfo.InvariantCulture)))
            {
                // Backspace (char 8) is left to the text box, and the text is then rebuilt through
                // btMac.
                if (e.KeyChar == 8)
                {
                    e_PrinterAddress.Text = wfPrinterManager.btMac(wfPrinterManager.btMac(e_PrinterAddress.Text));
                }
                else
                {
                    e.Handled = true;
                }
            }
            else
            {
                // The text is rebuilt through btMac before the caret position is used, so the
                // caret is read against the same formatted text that the digit goes into.
                e_PrinterAddress.Text = wfPrinterManager.btMac(wfPrinterManager.btMac(e_PrinterAddress.Text));
                // If the caret sits on a ':' separator, the new digit goes after it into the next
                // byte pair.
                if (e_PrinterAddress.SelectionStart < e_PrinterAddress.Text.Length
                && e_PrinterAddress.Text[e_PrinterAddress.SelectionStart] == ':')
                {
                    // Example: with text "AB:CD" and the caret at 2, position 2 holds ':', so the
                    // caret moves to 3 and the digit goes in front of 'C'.
                    e_PrinterAddress.SelectionStart += 1;
                }
                // Inserts the digit upper-cased so it matches the field's upper-case casing
                // setting.
                e_PrinterAddress.Text = e_PrinterAddress.Text.Insert(e_PrinterAddress.SelectionStart, e.KeyChar.ToString(System.Globalization.CultureInfo.InvariantCulture).ToUpper());
                // Moves the caret past the digit just inserted.
                e_PrinterAddress.SelectionStart += 1;
                // Each Text assignment in this handler may raise TextChanged, so a single key
                // press can save the address more than once.
                e_PrinterAddress.Text = wfPrinterManager.btMac(wfPrinterManager.btMac(e_PrinterAddress.Text));
                // The digit was already inserted by hand, so the text box must not add it a second
                // time.
                e.Handled = true;
            }
        }

        private void e_PrinterAddress_TextChanged(object sender, EventArgs e)
        {
            // Each edit, including clearing, is stored at once. btMac is used to turn the shown
            // text back into the stored form.
            e_PrinterAddress.Text = wfPrinterManager.btMac(wfPrinterManager.btMac(e_PrinterAddress.Text));
            wfPrinterManager.SetPrinterAddress(wfPrinterManager.btMac(e_PrinterAddress.Text));
        }

        private void cbDrawFSC_CheckedChanged(object sender, EventArgs e)
        {
            wfPrinterManager.DrawFSC = cbDrawFSC.Checked;
        }

        private void cbDrawPEFC_CheckedChanged(object sender, EventArgs e)
        {
            wfPrinterManager.DrawPEFC = cbDrawPEFC.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is released only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form

        /// <summary>
        /// The address placeholder is set before its handlers are attached, so it is never saved.
        /// uiDriverList gets no handler here, because Load attaches it later.
        /// </summary>
        private void InitializeComponent()
        {
            this.uiBack = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiLabel = new Resco.UIElements.UILabel();
            this.e_PrinterAddress = new Resco.UIElements.UITextBox();
            this.uiTextBoxButton = new Resco.UIElements.UITextBoxButton();
            this.btTestPrinter = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.cbPrint2Dcode = new Resco.UIElements.UICheckBox();
            this.cbAskPrint2Dcode = new Resco.UIElements.UICheckBox();
            this.uiDriverList = new Resco.UIElements.UIComboBox();
            this.uiStackPanel = new Resco.UIElements.UIStackPanel();
            this.cbDrawFSC = new Resco.UIElements.UICheckBox();
            this.cbDrawPEFC = new Resco.UIElements.UICheckBox();
            this.uiVersion = new Resco.UIElements.UILabel();
            this.uiMainPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Children.Add(this.uiBack);
            this.uiMainPanelControl.Children.Add(this.btTestPrinter);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            this.uiCaption.Text = "Принтер";
            this.uiPanel.Children.Add(this.uiStackPanel);
            // 
            // uiBack
            // 
            this.uiBack.BackColor = Color.Black;
            this.uiBack.FocusedBackground.BorderColor = System.Drawing.Color.Silver;
            this.uiBack.Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.uiBack.ImageTransparentColor = System.Drawing.Color.Black;
            this.uiBack.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 2, 2, 2, 2, 40, 40);
            this.uiBack.Name = "uiBack";
            this.uiBack.TabIndex = 2;
            this.uiBack.Click += new Resco.UIElements.UIMouseEventHandler(this.uiBack_Click);
            // 
            // uiLabel
            // 
            this.uiLabel.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.uiLabel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 147, 23);
            this.uiLabel.Name = "uiLabel";
            this.uiLabel.Text = "Адреса принтеру";
            // 
            // e_PrinterAddress
            // 
            this.e_PrinterAddress.Buttons.Add(this.uiTextBoxButton);
            this.e_PrinterAddress.CharacterCasing = Resco.UIElements.UITextBoxCharacterCasing.Upper;
            this.e_PrinterAddress.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.e_PrinterAddress.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 2, 0, 2, 0, 236, 26);
            this.e_PrinterAddress.Name = "e_PrinterAddress";
            this.e_PrinterAddress.TabIndex = 1;
            this.e_PrinterAddress.Text = "00:00:00:00:00:00";
            this.e_PrinterAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.e_PrinterAddress_KeyPress);
            this.e_PrinterAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.e_PrinterAddress_KeyDown);
            this.e_PrinterAddress.TextChanged += new System.EventHandler(this.e_PrinterAddress_TextChanged);
            // 
            // uiTextBoxButton
            // 
            this.uiTextBoxButton.Action = Resco.UIElements.TextBoxAction.Clear;
            this.uiTextBoxButton.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton.BorderThickness = 0;
            this.uiTextBoxButton.HorizontalAlignment = Resco.UIElements.HAlignment.Right;
            this.uiTextBoxButton.Name = "uiTextBoxButton";
            this.uiTextBoxButton.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton.Size = new System.Drawing.Size(18, 18);
            this.uiTextBoxButton.StateIcon = Resco.UIElements.StateIcon.Cancel;
            this.uiTextBoxButton.VisibleMode = Resco.UIElements.UITextBoxButtonVisibleMode.VisibleWhenTextNotEmpty;
            // 
            // btTestPrinter
            // 
            this.btTestPrinter.BackColor = Color.Black;
            this.btTestPrinter.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btTestPrinter.ForeColor = System.Drawing.Color.White;
            this.btTestPrinter.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 46, 2, 2, 2, 192, 40);
            this.btTestPrinter.Name = "btTestPrinter";
            this.btTestPrinter.TabIndex = 2;
            this.btTestPrinter.Text = "Перевірка";
            this.btTestPrinter.Click += new Resco.UIElements.UIMouseEventHandler(this.btTestPrinter_Click);
            // 
            // cbPrint2Dcode
            // 
            this.cbPrint2Dcode.AutoSize = false;
            this.cbPrint2Dcode.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.cbPrint2Dcode.IsFocusable = false;
            this.cbPrint2Dcode.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 2, 0, 0, 0, 238, 29);
            this.cbPrint2Dcode.Name = "cbPrint2Dcode";
            this.cbPrint2Dcode.TabIndex = 3;
            this.cbPrint2Dcode.Text = "Друк 2D коду\r\n";
            this.cbPrint2Dcode.TextImageSpacing = 10;
            this.cbPrint2Dcode.CheckedChanged += new System.EventHandler(this.cbPrint2Dcode_CheckedChanged);
            // 
            // cbAskPrint2Dcode
            // 
            this.cbAskPrint2Dcode.AutoSize = false;
            this.cbAskPrint2Dcode.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.cbAskPrint2Dcode.IsFocusable = false;
            this.cbAskPrint2Dcode.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 2, 0, 0, 0, 238, 29);
            this.cbAskPrint2Dcode.Name = "cbAskPrint2Dcode";
            this.cbAskPrint2Dcode.TabIndex = 3;
            this.cbAskPrint2Dcode.Text = "   запитувати";
            this.cbAskPrint2Dcode.TextImageSpacing = 10;
            this.cbAskPrint2Dcode.CheckedChanged += new System.EventHandler(this.cbAskPrint2Dcode_CheckedChanged);
            // 
            // uiDriverList
            // 
            this.uiDriverList.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.uiDriverList.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 236, 30);
            this.uiDriverList.Name = "uiDriverList";
            this.uiDriverList.Padding = new Resco.UIElements.Thickness(4, 0, 0, 0);
            this.uiDriverList.TabIndex = 4;
            // 
            // uiStackPanel
            // 
            this.uiStackPanel.Children.Add(this.uiLabel);
            this.uiStackPanel.Children.Add(this.e_PrinterAddress);
            this.uiStackPanel.Children.Add(this.cbDrawFSC);
            this.uiStackPanel.Children.Add(this.cbDrawPEFC);
            this.uiStackPanel.Children.Add(this.cbPrint2Dcode);
            this.uiStackPanel.Children.Add(this.cbAskPrint2Dcode);
            this.uiStackPanel.Children.Add(this.uiDriverList);
            this.uiStackPanel.Children.Add(this.uiVersion);
            this.uiStackPanel.ChildrenSpacing = new System.Drawing.Size(4, 4);
            this.uiStackPanel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 240, 228);
            this.uiStackPanel.Name = "uiStackPanel";
            // 
            // cbDrawFSC
            // 
            this.cbDrawFSC.AutoSize = false;
            this.cbDrawFSC.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.cbDrawFSC.IsFocusable = false;
            this.cbDrawFSC.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 238, 29);
            this.cbDrawFSC.Name = "cbDrawFSC";
            this.cbDrawFSC.TabIndex = 3;
            this.cbDrawFSC.Text = "Друк FSC";
            this.cbDrawFSC.TextImageSpacing = 10;
            this.cbDrawFSC.CheckedChanged += new System.EventHandler(this.cbDrawFSC_CheckedChanged);
            // 
            // cbDrawPEFC
            // 
            this.cbDrawPEFC.AutoSize = false;
            this.cbDrawPEFC.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.cbDrawPEFC.IsFocusable = false;
            this.cbDrawPEFC.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 238, 29);
            this.cbDrawPEFC.Name = "cbDrawPEFC";
            this.cbDrawPEFC.TabIndex = 3;
            this.cbDrawPEFC.Text = "Друк PEFC";
            this.cbDrawPEFC.TextImageSpacing = 10;
            this.cbDrawPEFC.CheckedChanged += new System.EventHandler(this.cbDrawPEFC_CheckedChanged);
            // 
             // uiVersion
             // 
             this.uiVersion.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 38, 15);
             this.uiVersion.Name = "uiVersion";
             this.uiVersion.TabIndex = 5;
             this.uiVersion.Text = "0.0.0.0";
             // 
            // wfPrinterOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfPrinterOptions";
            this.Load += new System.EventHandler(this.wfPrinterOptions_Load);
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
