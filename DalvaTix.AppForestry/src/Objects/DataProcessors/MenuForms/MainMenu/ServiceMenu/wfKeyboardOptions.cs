/*
 * Lets the user pick between a PocketPC and a WindowsCE keyboard library and saves the pick as the
 * Keyboard/Type option, defaulting to WindowsCE. The form only writes the option. The static Init
 * reads it and extracts the matching embedded native DLL next to the running assembly. A change
 * made here therefore takes effect only when Init next runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using Resco.Controls.NumericUpDown;
using Resco.UIElements;
using DalvaTix.AppForestry.Helpers;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.wfResco;

namespace DalvaTix.AppForestry.Objects.DataProcessors.MenuForms.MainMenu.ServiceMenu
{
    public class wfKeyboardOptions : wfBaseForm
    {
        private wfUIButton btnExit;
        private UIOptionView uiOptionView;
        private OptionSection sectionKeyboard;
        private SpinButton spinButton1;
        private OptionRadioBox optionPocketPC;
        private OptionRadioBox optionWindowsCE;
        private System.ComponentModel.IContainer components = null;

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
            this.sectionKeyboard = new Resco.UIElements.OptionSection();
            this.optionPocketPC = new Resco.UIElements.OptionRadioBox();
            this.optionWindowsCE = new Resco.UIElements.OptionRadioBox();
            this.spinButton1 = new Resco.Controls.NumericUpDown.SpinButton();
            this.uiMainPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Children.Add(this.btnExit);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            // 
            // uiCaption
            // 
            this.uiCaption.Text = "Клавіатура";
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.uiOptionView);
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.Black;
            this.btnExit.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.btnExit.ForeColor = System.Drawing.Color.White;
            this.btnExit.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 2, 2, 2, 2, 80, 40);
            this.btnExit.Name = "btnExit";
            this.btnExit.TabIndex = 2;
            this.btnExit.Text = "Вихід";
            this.btnExit.Click += new Resco.UIElements.UIMouseEventHandler(this.btnExit_Click);
            // 
            // uiOptionView
            // 
            this.uiOptionView.HeaderFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.uiOptionView.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiOptionView.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 240, 228);
            this.uiOptionView.Name = "uiOptionView";
            this.uiOptionView.RowColor = System.Drawing.Color.Transparent;
            this.uiOptionView.RowHeight = 35;
            this.uiOptionView.Sections.Add(this.sectionKeyboard);
            this.uiOptionView.ItemChanged += new Resco.UIElements.UIOptionActionEventArgsHandler(this.uiOptionView_ItemChanged);
            // 
            // sectionKeyboard
            // 
            this.sectionKeyboard.Items.Add(this.optionPocketPC);
            this.sectionKeyboard.Items.Add(this.optionWindowsCE);
            this.sectionKeyboard.Name = "sectionKeyboard";
            this.sectionKeyboard.Spacing = 2;
            this.sectionKeyboard.Text = "Бібліотека клавіатури :";
            this.sectionKeyboard.TextAlignment = Resco.Drawing.Alignment.Left;
            // 
            // optionPocketPC
            // 
            this.optionPocketPC.Name = "optionPocketPC";
            this.optionPocketPC.Text = "PocketPC";
            // 
            // optionWindowsCE
            // 
            this.optionWindowsCE.Name = "optionWindowsCE";
            this.optionWindowsCE.Text = "WindowsCE";
            // 
            // spinButton1
            // 
            this.spinButton1.Location = new System.Drawing.Point(0, 0);
            this.spinButton1.Name = "spinButton1";
            this.spinButton1.Size = new System.Drawing.Size(30, 30);
            this.spinButton1.TabIndex = 0;
            this.spinButton1.Text = "spinButton1";
            // 
            // wfKeyboardOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfKeyboardOptions";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);

        }

        public static void Init()
        {
            try
            {
                var asm = Assembly.GetExecutingAssembly();
                var kbType = wfSystem.ReadOption("Keyboard", "Type", "WindowsCE");
                var fileName = "Resco.KeyboardPro.Native.dll";
                string path = Path.GetDirectoryName(asm.Location);

                var asmName = asm.GetName().Name;
                // With kbType "PocketPC" and an assembly named A, this yields
                // "A.Resources.PocketPC.Resco.KeyboardPro.Native.dll", so each keyboard type needs
                // its own embedded copy.
                var resource = string.Format("{0}.Resources.{1}.{2}", asmName, kbType, fileName);
                var dstPath = Path.Combine(path, fileName);
                // The existing DLL is moved aside rather than overwritten, so the new copy can be
                // written even while the old file cannot be deleted in place.
                if (File.Exists(dstPath))
                {
                    var tmpFile = dstPath + ".del";
                    // File.Move throws if the target exists, so a .del left from an earlier run is
                    // removed first.
                    if (File.Exists(tmpFile)) File.Delete(tmpFile);
                    File.Move(dstPath, tmpFile);
                }
                StreamHelper.CopyToFile(asm.GetManifestResourceStream(resource), dstPath);
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so Init never stops its caller.
                wfErrLog.Write(ex, "wfKeyboardOptions.Init");
            }
        }

        public wfKeyboardOptions()
        {
            InitializeComponent();
            var kbType = wfSystem.ReadOption("Keyboard", "Type", "WindowsCE");
            // A stored value other than the two known names leaves both boxes unchecked.
            optionWindowsCE.Checked = kbType == "WindowsCE";
            optionPocketPC.Checked = kbType == "PocketPC";
        }

        private void btnExit_Click(object sender, UIMouseEventArgs e)
        {
            // Nothing is saved here, because each selection is written the moment it changes.
            Close();
        }

        private void uiOptionView_ItemChanged(object sender, UIOptionActionEventArgs eventArgs)
        {
            var name = eventArgs.Item.Name;
            // The option is written immediately and the other box is unchecked by hand, keeping at
            // most one library selected.
            if (name == optionWindowsCE.Name)
            {
                wfSystem.WriteOption("Keyboard", "Type", "WindowsCE");
                optionPocketPC.Checked = false;
            }
            else if (name == optionPocketPC.Name)
            {
                wfSystem.WriteOption("Keyboard", "Type", "PocketPC");
                optionWindowsCE.Checked = false;
            }
        }
    }
}
