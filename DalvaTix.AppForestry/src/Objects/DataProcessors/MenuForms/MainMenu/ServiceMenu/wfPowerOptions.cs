/*
 * Lets the user choose which radios the application leaves alone when saving power, and whether
 * the screen runs at maximum brightness. Each power checkbox shows the inverse of a bool stored
 * under the SavePower option group, so a checked box means the device is not power-managed.
 * ItemChanged writes every change straight back. The brightness section appears only when the
 * additional-options application parameter is on, and it maps directly, not inverted, to the
 * brightness parameter.
 */
using System.Drawing;
using Resco.UIElements;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.DataObjects;

namespace DalvaTix.AppForestry.Objects.DataProcessors.MenuForms.MainMenu.ServiceMenu
{
    public class wfPowerOptions : wfBaseForm
    {
        private System.ComponentModel.IContainer components = null;  // Required designer variable.
        public wfPowerOptions()
        {
            InitializeComponent();
            optionPhone.Checked = !wfSystem.ReadOption<bool>("SavePower", "Phone", false);
            optionWifi.Checked = !wfSystem.ReadOption<bool>("SavePower", "WiFi", false);
            // Enable=false,Checked=true - опция не редактируемая, но живительная!!!
            optionBluetooth.Enabled = false; optionBluetooth.Checked = true;
            // Phone and Wi-Fi are pinned the same way, which replaces the values read from
            // SavePower above, so they always show as checked and locked.
            optionPhone.Enabled = false; optionPhone.Checked = true; 
            optionWifi.Enabled = false; optionWifi.Checked = true;

            optionGps.Checked = !wfSystem.ReadOption<bool>("SavePower", "GPS", false);
            if (!wfApplicationParameter.GetValue<bool>(wfApplicationParameter.AddtionalOptionsEnum.AddtionalOptions, false))
            {
                // Without additional options the brightness section is dropped from the view, so
                // its checkbox cannot raise ItemChanged.
                uiOptionView.Sections.Remove(sectionBrightness);
            }
            else
            { 
                optionBrightnessMax.Checked = wfApplicationParameter.GetValue<bool>(wfApplicationParameter.AddtionalOptionsEnum.BrightnessControl, false);
            }            
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnExit = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiOptionView = new Resco.UIElements.UIOptionView();
            this.sectionPower = new Resco.UIElements.OptionSection();
            this.optionPhone = new Resco.UIElements.OptionCheckBox();
            this.optionWifi = new Resco.UIElements.OptionCheckBox();
            this.optionBluetooth = new Resco.UIElements.OptionCheckBox();
            this.optionGps = new Resco.UIElements.OptionCheckBox();
            this.sectionBrightness = new Resco.UIElements.OptionSection();
            this.optionBrightnessMax = new Resco.UIElements.OptionCheckBox();
            this.spinButton1 = new Resco.Controls.NumericUpDown.SpinButton();
            this.uiMainPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            this.uiMainPanelControl.Children.Add(this.btnExit);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            this.uiCaption.Text = "Живлення пристроїв";
            this.uiPanel.Children.Add(this.uiOptionView);
            this.btnExit.BackColor = System.Drawing.Color.Black;
            this.btnExit.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.btnExit.ForeColor = System.Drawing.Color.White;
            this.btnExit.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 2, 2, 2, 2, 80, 40);
            this.btnExit.Name = "btnExit";
            this.btnExit.TabIndex = 2;
            this.btnExit.Text = "Вихід";
            this.btnExit.Click += new Resco.UIElements.UIMouseEventHandler(this.btnExit_Click);
            this.uiOptionView.HeaderFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.uiOptionView.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiOptionView.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 240, 228);
            this.uiOptionView.Name = "uiOptionView";
            this.uiOptionView.RowColor = System.Drawing.Color.Transparent;
            this.uiOptionView.RowHeight = 35;
            this.uiOptionView.Sections.Add(this.sectionPower);
            this.uiOptionView.Sections.Add(this.sectionBrightness);
            
            this.uiOptionView.ItemChanged += new Resco.UIElements.UIOptionActionEventArgsHandler(uiOptionView_ItemChanged);            
            this.sectionPower.Items.Add(this.optionPhone);
            this.sectionPower.Items.Add(this.optionWifi);
            this.sectionPower.Items.Add(this.optionBluetooth);
            this.sectionPower.Items.Add(this.optionGps);
            this.sectionPower.Name = "sectionPower";
            this.sectionPower.Spacing = 2;
            this.sectionPower.Text = "Не керувати живленням :";
            this.sectionPower.TextAlignment = Resco.Drawing.Alignment.BottomLeft;
            this.optionPhone.Name = "optionPhone";
            this.optionPhone.Text = "Телефон";
            this.optionWifi.Name = "optionWifi";
            this.optionWifi.Text = "Wifi";
            this.optionBluetooth.Name = "optionBluetooth";
            this.optionBluetooth.Text = "Bluetooth";
            this.optionGps.Name = "optionGps";
            this.optionGps.Text = "GPS";
            this.sectionBrightness.Items.Add(this.optionBrightnessMax);
            this.sectionBrightness.Name = "sectionBrightness";
            this.sectionBrightness.Text = "Яскравість екрану:";
            this.sectionBrightness.TextAlignment = Resco.Drawing.Alignment.BottomLeft;
            this.optionBrightnessMax.Name = "optionBrightnessMax";
            this.optionBrightnessMax.Text = "Максимальна";            
            // spinButton1
            this.spinButton1.Location = new System.Drawing.Point(0, 0);
            this.spinButton1.Name = "spinButton1";
            this.spinButton1.Size = new System.Drawing.Size(30, 30);
            this.spinButton1.TabIndex = 0;
            this.spinButton1.Text = "spinButton1";

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfPowerOptions";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }

        private DalvaTix.AppForestry.wfResco.wfUIButton btnExit;
        private UIOptionView uiOptionView;
        private OptionSection sectionPower;
        private OptionCheckBox optionPhone;
        private OptionCheckBox optionWifi;
        private OptionCheckBox optionBluetooth;
        private OptionCheckBox optionGps;
        private OptionSection sectionBrightness;
        private Resco.Controls.NumericUpDown.SpinButton spinButton1;
        private OptionCheckBox optionBrightnessMax;

        private void btnExit_Click(object sender, UIMouseEventArgs e) { this.Close(); }

        /// <summary>
        /// Dispatches on the changed item's Name and saves the negated check state, so a checked
        /// box stores false under SavePower.
        /// </summary>
        private void uiOptionView_ItemChanged(object sender, UIOptionActionEventArgs eventArgs)
        {
            string optionName = eventArgs.Item.Name;
            // Checking Phone also forces GPS checked and locks it, so GPS stays unmanaged while
            // the phone is; unchecking Phone unlocks GPS without changing its state.
            if (optionName == optionPhone.Name){ wfSystem.WriteOption<bool>("SavePower", "Phone", !optionPhone.Checked); optionGps.Enabled  = !optionPhone.Checked; if (optionPhone.Checked) { optionGps.Checked = optionPhone.Checked; } }
            else if (optionName == optionWifi.Name) wfSystem.WriteOption<bool>("SavePower", "Wifi", !optionWifi.Checked);
            else if (optionName == optionBluetooth.Name) wfSystem.WriteOption<bool>("SavePower", "Bluetooth", !optionBluetooth.Checked);
            else if (optionName == optionGps.Name) wfSystem.WriteOption<bool>("SavePower", "GPS", !optionGps.Checked);
            else if (optionName == optionBrightnessMax.Name) wfApplicationParameter.SetValue<bool>(wfApplicationParameter.AddtionalOptionsEnum.BrightnessControl, optionBrightnessMax.Checked);
        }
    }
}
