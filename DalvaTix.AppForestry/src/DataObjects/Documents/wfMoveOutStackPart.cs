/*
 * Splits a part off a stack in a move-out document. The user first scans or types the source stack
 * tag, then a fresh tag for the part, enters the part's sizes in stackPanel, and presses Save.
 * Scans arrive through the scanner event while the form is active, or through Enter in either text
 * box. parent_label decides which step a scanner read belongs to. ProcessLabel loads the source
 * entry into the grid and shows the remaining volume, CheckLabel vets the part tag, and Save
 * persists a new line and replaces theDoc's nomenclature array. The remaining volume lives only as
 * text in l_ResultV between saves.
 */
namespace DalvaTix.AppForestry.DataObjects.Documents {
  using DalvaTix.AppForestry.DataObjects.Catalogs;
  using DalvaTix.AppForestry.Objects.Enumerations;
  using DalvaTix.AppForestry.Systems;
  using DalvaTix.AppForestry.Systems.Scanner;
  using DalvaTix.AppForestry.wfResco;
  using Resco.Controls.MessageBox;
  using Resco.UIElements;
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Linq;

  public class wfMoveOutStackPart : wfBaseForm {

    /// <summary>
    /// -1 means no source stack is accepted yet. While it is below zero, scans go to the first tag
    /// box, and Save is refused. Only ProcessLabel sets it, and ClearScreen resets it.
    /// </summary>
    long parent_label = -1;
    /// <summary>
    /// The document being edited. Its nomenclature array supplies line numbers, duplicate tag
    /// checks and already-split volumes, and Save replaces that array with a new one.
    /// </summary>
    wfMoveOut theDoc;

    public wfMoveOutStackPart(wfMoveOut doc) {
      InitializeComponent();

      theDoc = doc;
      // This blank line object is what Save fills in and persists. A new one is put in place after
      // each save.
      stackPanel.DataContext = new wfMoveOutNomenclature();
      // All text in the second tag box is selected, so the next scan or key press replaces it.
      stackPanel.GiveAwayFocus = () => { tbPart.SelectionStart = 0; tbPart.SelectionLength = tbPart.Text.Length; tbPart.Focus(); };
    }

    private void Form_Activated(object sender, EventArgs e) {
      wfScannerManager.Init();
      // Subscribing on activate and unsubscribing on deactivate means only the foreground form
      // receives scans.
      wfScannerManager.OnGotBarcodeEvent += this.BarcodeEventHandler;
    }

    private void Form_Deactivate(object sender, EventArgs e) {
      wfScannerManager.OnGotBarcodeEvent -= this.BarcodeEventHandler;
    }

    /// <summary>
    /// Both buttons share this handler and are told apart by reference.
    /// </summary>
    private void btn_Click(object sender, UIMouseEventArgs e) {
      wfUIButton obj = (wfUIButton)sender;

      // OK closes at once when no part volume is entered. Otherwise it asks for confirmation,
      // because the entered part would be lost.
      if (obj == btnOK && (stackPanel.volume == 0 || MessageBoxEx.ShowYesCancel("Існує незбережена інформація", true, new string[] { "Продовжити", "Відмінити" })) ) {
          this.DialogResult = System.Windows.Forms.DialogResult.OK;
          this.Close();
          return;
      }

      if (obj == btnSave) {

        // The grid DataContext is set only by ProcessLabel, so this also requires a source stack
        // to have been accepted.
        if (parent_label < 1 || !(this.uiGridPanel1.DataContext is wfLabelRegistryChild)) {
          MessageBoxEx.Show("Відскануйте першу бирку!", "Помилка!");
          return;
        }

        // The part tag is parsed and checked again here because the text box may have changed
        // since the last Enter or scan.
        long number = -1;
        try { number = Int64.Parse(tbPart.Text); }
        catch { MessageBoxEx.Show("Відскануйте другу бирку!", "Помилка!"); return; }
        if (!CheckLabel(number)) return;

        wfLabelRegistryChild p = (wfLabelRegistryChild)uiGridPanel1.DataContext;
        wfMoveOutNomenclature stack = (wfMoveOutNomenclature)stackPanel.DataContext;

        decimal parent_volume = 0;
        // The remaining volume is read back from the label text. If parsing fails, it stays 0, so
        // the check below rejects any part.
        try { parent_volume = decimal.Parse(l_ResultV.Text);} catch { }
          
        // A part must be non-zero and strictly smaller than what remains, so a part equal to the
        // remainder is refused. For example, remaining 12.5000 with a part of 2.0 leaves 10.5000.
        if (stack.volume == 0 || stack.volume >= parent_volume) {
          MessageBoxEx.Show("Увага, невiрно введенi данi по розмiрам штабеля!", "Помилка!");
          return;
        }

        // A coefficient of exactly 1 is refused for a stack part, even when the sizes pass.
        if (stack.koef == 1) {
          MessageBoxEx.Show("Коефіцієнт для штабеля не може бути рівним одиниці");
          return;
        }

        // The updated remainder is written back to the label, so the next Save on the same source
        // subtracts from this new value.
        l_ResultV.Text = (parent_volume - stack.volume).ToString("0.0000");

        // The next line number is one above the current maximum, not the count, so gaps stay.
        // Lines 1, 2 and 5 give 6, and an empty document gives 1.
        int line_no = 1;
        if (theDoc.nomenclature.Length > 0) {
          line_no = theDoc.nomenclature.Max(n => n.line_no) + 1;
        }

        // Breed and production come from the source registry entry. parent_label ties the part to
        // its source, so ProcessLabel can subtract it later.
        stack.parent_id = theDoc.id;
        stack.line_no = line_no;
        stack.breed_id = p.breed_id;
        stack.production_id = p.production_id;
        stack.number = number;
        stack.parent_label = parent_label;
        stack.Save();

        // A line whose tag number is the parent tag itself is deleted from storage and dropped
        // from the in-memory array, leaving the new part in its place.
        var n1 = theDoc.nomenclature.FirstOrDefault(n => n.number == parent_label);
        if (n1 != null) {
          n1.Delete();
        }

        // Rebuilding the array drops every line whose tag equals the parent tag, not only the
        // first one found above, and appends the saved part.
        var ns2 = theDoc.nomenclature.Where(n => n.number != parent_label).ToList();
        ns2.Add(stack);
        theDoc.nomenclature = ns2.ToArray();

        // A fresh object is needed so the next Save creates a new line. Koef, width and sort are
        // carried over from the saved part and kept locked.
        stackPanel.DataContext = new wfMoveOutNomenclature();

        stackPanel.koef = stack.koef;
        stackPanel.width = stack.width;
        stackPanel.SetSort(stack.sort);
        stackPanel.EnableSort(false);
        stackPanel.EnableWidth(false);
        // The line is already saved by this point, so a failure here is only logged and Save still
        // completes.
        try {
            // The argument is false only when the production id is one of the three listed ids,
            // the same rule as in ProcessLabel.
            stackPanel.ChangeProduction(!(new int[] { 59, 52, 58 }).Contains(stack.production.id));
        }
        catch (Exception ex) {
            wfErrLog.Write(ex, "wfMoveOutStackPart");
        }

        // The second tag is cleared, so each part needs a new tag.
        tbPart.Text = "";

      }
    }

    /// <summary>
    /// Selecting all text lets the next typed value replace it.
    /// </summary>
    private void tb_Click(object sender, UIMouseEventArgs e) {
      UITextBox tb = (UITextBox)sender;
      tb.SelectionStart = 0; tb.SelectionLength = tb.Text.Length;
    }

    /// <summary>
    /// Enter routes by which box sent it, unlike the scanner handler, which routes by parent_label.
    /// Text that is not a number is ignored silently.
    /// </summary>
    private void tb_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
      if (e.KeyCode == System.Windows.Forms.Keys.Return || e.KeyCode == System.Windows.Forms.Keys.Enter) {
        UITextBox tb = (UITextBox)sender;
        long i = 0;
        try { i = Int64.Parse(tb.Text); }
        catch { return; }
        if ( sender == tbSource) ProcessLabel(i);
        else if (CheckLabel(i)) stackPanel.TakeFocus();
      }
    }

    /// <summary>
    /// Each read vibrates the device before anything is checked, so a read is signalled even when
    /// it is later rejected.
    /// </summary>
    public void BarcodeEventHandler() {
      string ss = wfScannerManager.LastBarcode;
      wfDeviceManager.Vibrate(500);
      // The scanned text is shown in the box matching the current step, even if it later fails to
      // parse.
      if (parent_label<0) tbSource.Text = ss; else tbPart.Text = ss;

      long i = 0;
      try { i = Int64.Parse(ss); }
      catch { return; }

      if (parent_label < 0) ProcessLabel(i);
      else if (CheckLabel(i)) stackPanel.TakeFocus();
    }

    /// <summary>
    /// Looks up the registry, takes its newest child by reg_datetime, and accepts it only when its
    /// production type is Stack and theDoc.CheckLabel passes. Any rejection resets to the first
    /// step and shows a message.
    /// </summary>
    private void ProcessLabel(long i) {

      bool fetchRequested;
      wfLabelRegistry p = wfLabelRegistry.FindLabel(i, out fetchRequested);
      if (p == null || p.labels.Length == 0) {
        // A message is shown only when fetchRequested is set; otherwise the scan is ignored silently.
        if (fetchRequested) MessageBoxEx.Show("Бирку за № " + i.ToString("D9") + " не знайдено в базi даних КПК");
        return;
      }

      // ЗНАЙДЕННЯ ПОСЛЕДНЬОЇ СВІЖОЇ ПЕРНЕОПРЕДЕЛЕНИХ БИРОК
      wfLabelRegistryChild ch = p.labels.OrderByDescending(s => s.reg_datetime).FirstOrDefault();

      // ch is not null here, because labels was checked to be non-empty above.
      if (ch.production.type == wfTypeProduction.Stack) {

        // ПЕРЕВІРКА НАЯВНОСТІ САЛЬДО  
        string msg;
        if (theDoc.CheckLabel(p, out msg)) {
 
          uiGridPanel1.DataContext = ch;

          // РОЗРАХУНОК ОСТАТКА
          l_ResultV.Text = (ch.volume - theDoc.nomenclature.Where(n => n.parent_label == i).Sum(n => n.volume)).ToString("0.0000");
          // Setting parent_label moves later scans to the part box. For example, a stack of 12.5
          // with earlier parts of 2.0 and 1.5 from this tag shows 9.0000.
          parent_label = i;

          stackPanel.koef = ch.koef;
          stackPanel.width = ch.width;
          stackPanel.SetSort(ch.sort);
          stackPanel.EnableSort(false);
          stackPanel.EnableWidth(false);
          stackPanel.ChangeProduction(!(new int[] { 59, 52, 58 }).Contains(ch.production.id));
          stackPanel.Refresh();
          tbPart.Focus();
          return;
        }
        else {
            // The screen is cleared before the message, so after a refusal the form is back at the
            // first step.
            ClearScreen();
            MessageBoxEx.Show(msg);
            return;
        }
      }

      string s = "";

      // Production types not listed leave s empty, so only the closing prompt is shown.
      switch (ch.production.type) {

        case wfTypeProduction.Assortment: s = "Бирка за № " + i.ToString("D9") + " вiдноситься до сортиментiв.\n"; break;
        case wfTypeProduction.Package: s = "Бирка за № " + i.ToString("D9") + " вiдноситься до партiї.\n"; break;
        case wfTypeProduction.Whip: s = "Бирка за № " + i.ToString("D9") + " вiдноситься до хлистiв.\n"; break;
      }

      ClearScreen();
      MessageBoxEx.Show(s + "Виберiть штабель!");
    }

    /// <summary>
    /// The checks run in this order: the tag must be assigned to this device, unused in the
    /// registry, and not already a line in this document. Only the first failure is reported.
    /// </summary>
    private bool CheckLabel(long i) {

      bool checkOk = true;
      string s = "";

      if (!wfLabelAssignment.CheckLabel(i)) {
        checkOk = false;
        s = " не занесена в реєстр даного КПК.\r\nПрив’яжіть нумерацію бирок до КПК в центральному рівні Системи.";
      }
      else if (!wfLabelRegistry.CheckLabel(i)) {
        checkOk = false;
        s = " вже використана.\r\nВідскануйте наступну бирку.";
      }
      else if (theDoc.nomenclature.Count(n => (n.number == i)) > 0) {
        checkOk = false;
        s = " вже використана.\r\nВідскануйте наступну бирку.";
      }

      // D9 pads the tag to nine digits, so 123 is shown as 000000123.
      if (!checkOk) MessageBoxEx.Show("Бирка за № " + i.ToString("D9") + s, "ДОВІДКА");

      return checkOk;
    }

    /// <summary>
    /// Only labels in the grid whose names start with "l_" are blanked. The grid DataContext is
    /// left as it was.
    /// </summary>
    private void ClearScreen() {
        // Resetting parent_label sends the next scan to the source box again and makes Save
        // refuse.
        parent_label = -1;
        foreach (UIElement e in uiGridPanel1.Children) {
            if (e is UILabel && e.Name.StartsWith("l_")) ((UILabel)e).Text = "";
        }
    }

    /// <summary>
    /// The clear button on the source box returns the form to the first step.
    /// </summary>
    private void tbSource_ButtonClick(object sender, UITextBoxButtonEventArgs e) {
        ClearScreen();
    }

    #region Windows Form Designer generated code
    private System.ComponentModel.IContainer components = null;
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The l_ labels except l_ResultV are bound to height, length, width, koef and volume of the
    /// grid DataContext. l_ResultV is unbound and written only in code. The Activated and
    /// Deactivate handlers are attached at the end.
    /// </summary>
    private void InitializeComponent() {
        this.btnOK = new wfUIButton();
        this.btnSave = new wfUIButton();
        this.stackPanel = new DalvaTix.AppForestry.DataObjects.Documents.wfStackPanel();
        this.tbSource = new wfUITextBox();
        this.uiTextBoxButton1 = new Resco.UIElements.UITextBoxButton();
        Resco.UIElements.UILabel uiLabel1 = new Resco.UIElements.UILabel();
        this.uiGridPanel1 = new Resco.UIElements.UIGridPanel();
        this.l_Height = new Resco.UIElements.UILabel();
        this.l_Length = new Resco.UIElements.UILabel();
        this.l_Width = new Resco.UIElements.UILabel();
        this.l_Koef = new Resco.UIElements.UILabel();
        this.l_Volume = new Resco.UIElements.UILabel();
        this.l_ResultV = new Resco.UIElements.UILabel();
        Resco.UIElements.UILabel uiLabel2 = new Resco.UIElements.UILabel();
        Resco.UIElements.UILabel uiLabel3 = new Resco.UIElements.UILabel();
        Resco.UIElements.UILabel uiLabel4 = new Resco.UIElements.UILabel();
        Resco.UIElements.UILabel uiLabel5 = new Resco.UIElements.UILabel();
        Resco.UIElements.UILabel uiLabel6 = new Resco.UIElements.UILabel();
        Resco.UIElements.UILabel uiLabel7 = new Resco.UIElements.UILabel();
        Resco.UIElements.UILabel uiLabel8 = new Resco.UIElements.UILabel();
        this.tbPart = new wfUITextBox();
        this.uiTextBoxButton2 = new Resco.UIElements.UITextBoxButton();
        this.uiMainPanelControl.SuspendElementLayout();
        this.stackPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // uiMainPanelControl
        // 
        this.uiMainPanelControl.Children.Add(this.btnOK);
        this.uiMainPanelControl.Children.Add(this.btnSave);
        this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
        this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
        // 
        // uiCaption
        // 
        this.uiCaption.Text = "ШТАБЕЛЬ";
        // 
        // uiPanel
        // 
        this.uiPanel.Children.Add(this.stackPanel);
        this.uiPanel.Children.Add(uiLabel1);
        this.uiPanel.Children.Add(this.tbSource);
        this.uiPanel.Children.Add(this.uiGridPanel1);
        this.uiPanel.Children.Add(uiLabel2);
        this.uiPanel.Children.Add(this.tbPart);
        // 
        // btnOK
        // 
        this.btnOK.BackColor = System.Drawing.Color.Black;
        this.btnOK.Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_right_32x32");
        this.btnOK.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 200, 275, 0, 0, 60, 40);
        this.btnOK.Name = "btnOK";
        this.btnOK.TabIndex = 2;
        this.btnOK.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
        // 
        // btnSave
        // 
        this.btnSave.BackColor = System.Drawing.Color.Black;
        this.btnSave.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
        this.btnSave.ForeColor = System.Drawing.Color.White;
        this.btnSave.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Bottom, 0, 274, 0, 0, 110, 40);
        this.btnSave.Name = "btnSave";
        this.btnSave.TabIndex = 3;
        this.btnSave.Text = "Зберегти";
        this.btnSave.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
        // 
        // stackPanel
        // 
        this.stackPanel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Bottom, 0, 156, 0, 0, 240, 78);
        this.stackPanel.Name = "stackPanel";
        // 
        // tbSource
        // 
        this.tbSource.BackColor = System.Drawing.Color.Black;
        this.tbSource.Buttons.Add(this.uiTextBoxButton1);
        this.tbSource.CaretColor = System.Drawing.Color.White;
        this.tbSource.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
        this.tbSource.ForeColor = System.Drawing.Color.White;
        this.tbSource.IsNumeric = true;
        this.tbSource.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 140, 0, 10, 0, 150, 30);
        this.tbSource.Name = "tbSource";
        this.tbSource.TabIndex = 2;
        this.tbSource.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
        this.tbSource.ButtonClick += new Resco.UIElements.UITextBoxButtonEventHandler(this.tbSource_ButtonClick);
        this.tbSource.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
        // 
        // uiTextBoxButton1
        // 
        this.uiTextBoxButton1.Action = (Resco.UIElements.TextBoxAction)(Resco.UIElements.TextBoxAction.Clear);
        this.uiTextBoxButton1.BackColor = System.Drawing.Color.Transparent;
        this.uiTextBoxButton1.BorderThickness = 0;
        this.uiTextBoxButton1.HorizontalAlignment = Resco.UIElements.HAlignment.Right;
        this.uiTextBoxButton1.Name = "uiTextBoxButton1";
        this.uiTextBoxButton1.PressedBackground.BackColor = System.Drawing.Color.Transparent;
        this.uiTextBoxButton1.Size = new System.Drawing.Size(18, 18);
        this.uiTextBoxButton1.StateIcon = Resco.UIElements.StateIcon.Normal;
        this.uiTextBoxButton1.VisibleMode = (Resco.UIElements.UITextBoxButtonVisibleMode)(Resco.UIElements.UITextBoxButtonVisibleMode.Editing);
        // 
        // uiLabel1
        // 
        uiLabel1.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
        uiLabel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 10, 0, 0, 0, 60, 23);
        uiLabel1.Name = "uiLabel1";
        uiLabel1.TabIndex = 1;
        uiLabel1.Text = "Бирка";
        // 
        // uiGridPanel1
        // 
        this.uiGridPanel1.CellPadding = new Resco.UIElements.Thickness(2);
        this.uiGridPanel1.Children.Add(uiLabel3, 0, 0);
        this.uiGridPanel1.Children.Add(uiLabel4, 2, 0);
        this.uiGridPanel1.Children.Add(uiLabel5, 4, 0);
        this.uiGridPanel1.Children.Add(uiLabel6, 0, 1);
        this.uiGridPanel1.Children.Add(uiLabel7, 2, 1);
        this.uiGridPanel1.Children.Add(uiLabel8, 4, 1);
        this.uiGridPanel1.Children.Add(this.l_Height, 1, 0);
        this.uiGridPanel1.Children.Add(this.l_Length, 3, 0);
        this.uiGridPanel1.Children.Add(this.l_Width, 5, 0);
        this.uiGridPanel1.Children.Add(this.l_Koef, 1, 1);
        this.uiGridPanel1.Children.Add(this.l_Volume, 3, 1);
        this.uiGridPanel1.Children.Add(this.l_ResultV, 5, 1);
        this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(11D, Resco.UIElements.GridLineValueType.ProportionalSize, true));
        this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(22D, Resco.UIElements.GridLineValueType.ProportionalSize, true));
        this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(11D, Resco.UIElements.GridLineValueType.ProportionalSize, true));
        this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(22D, Resco.UIElements.GridLineValueType.ProportionalSize, true));
        this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(11D, Resco.UIElements.GridLineValueType.ProportionalSize, true));
        this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(23D, Resco.UIElements.GridLineValueType.ProportionalSize, true));
        this.uiGridPanel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 0, 32, 0, 0, 240, 86);
        this.uiGridPanel1.Name = "uiGridPanel1";
        this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.ProportionalSize, true));
        this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.ProportionalSize, true));
        this.uiGridPanel1.TabIndex = 3;
        // 
        // l_Height
        // 
        this.l_Height.AutoSize = false;
        this.l_Height.BackColor = System.Drawing.Color.Black;
        this.l_Height.DataBindings.Add((Resco.UIElements.ElementBinding)(new Resco.UIElements.ElementBinding("Text", "height", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false)));
        this.l_Height.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
        this.l_Height.ForeColor = System.Drawing.Color.White;
        this.l_Height.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Stretch, 0, 5, 0, 5, 48, 29);
        this.l_Height.Name = "l_Height";
        this.l_Height.TabIndex = 6;
        this.l_Height.TextAlignment = Resco.Drawing.Alignment.Left;
        // 
        // l_Length
        // 
        this.l_Length.AutoSize = false;
        this.l_Length.BackColor = System.Drawing.Color.Black;
        this.l_Length.DataBindings.Add((Resco.UIElements.ElementBinding)(new Resco.UIElements.ElementBinding("Text", "length", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false)));
        this.l_Length.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
        this.l_Length.ForeColor = System.Drawing.Color.White;
        this.l_Length.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 5, 0, 5, 48, 29);
        this.l_Length.Name = "l_Length";
        this.l_Length.TabIndex = 7;
        this.l_Length.TextAlignment = Resco.Drawing.Alignment.Left;
        // 
        // l_Width
        // 
        this.l_Width.AutoSize = false;
        this.l_Width.BackColor = System.Drawing.Color.Black;
        this.l_Width.DataBindings.Add((Resco.UIElements.ElementBinding)(new Resco.UIElements.ElementBinding("Text", "width", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false)));
        this.l_Width.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
        this.l_Width.ForeColor = System.Drawing.Color.White;
        this.l_Width.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 5, 0, 5, 51, 29);
        this.l_Width.Name = "l_Width";
        this.l_Width.TabIndex = 8;
        this.l_Width.TextAlignment = Resco.Drawing.Alignment.Left;
        // 
        // l_Koef
        // 
        this.l_Koef.AutoSize = false;
        this.l_Koef.BackColor = System.Drawing.Color.Black;
        this.l_Koef.DataBindings.Add((Resco.UIElements.ElementBinding)(new Resco.UIElements.ElementBinding("Text", "koef", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false)));
        this.l_Koef.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
        this.l_Koef.ForeColor = System.Drawing.Color.White;
        this.l_Koef.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 5, 0, 5, 48, 29);
        this.l_Koef.Name = "l_Koef";
        this.l_Koef.TabIndex = 9;
        this.l_Koef.TextAlignment = Resco.Drawing.Alignment.Left;
        // 
        // l_Volume
        // 
        this.l_Volume.AutoSize = false;
        this.l_Volume.BackColor = System.Drawing.Color.Black;
        this.l_Volume.DataBindings.Add((Resco.UIElements.ElementBinding)(new Resco.UIElements.ElementBinding("Text", "volume", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false)));
        this.l_Volume.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
        this.l_Volume.ForeColor = System.Drawing.Color.White;
        this.l_Volume.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 5, 0, 5, 48, 29);
        this.l_Volume.Name = "l_Volume";
        this.l_Volume.TabIndex = 10;
        this.l_Volume.TextAlignment = Resco.Drawing.Alignment.Left;
        // 
        // l_ResultV
        // 
        this.l_ResultV.AutoSize = false;
        this.l_ResultV.BackColor = System.Drawing.Color.Black;
        this.l_ResultV.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
        this.l_ResultV.ForeColor = System.Drawing.Color.White;
        this.l_ResultV.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 5, 0, 5, 51, 29);
        this.l_ResultV.Name = "l_ResultV";
        this.l_ResultV.TabIndex = 11;
        this.l_ResultV.TextAlignment = Resco.Drawing.Alignment.Left;
        // 
        // uiLabel2
        // 
        uiLabel2.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
        uiLabel2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 10, 123, 0, 0, 60, 23);
        uiLabel2.Name = "uiLabel2";
        uiLabel2.TabIndex = 4;
        uiLabel2.Text = "Бирка";
        // 
        // uiLabel3
        // 
        uiLabel3.AutoSize = false;
        uiLabel3.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
        uiLabel3.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 22, 39);
        uiLabel3.Name = "uiLabel3";
        uiLabel3.Text = "H,\r\nм";
        uiLabel3.TextAlignment = Resco.Drawing.Alignment.Center;
        // 
        // uiLabel4
        // 
        uiLabel4.AutoSize = false;
        uiLabel4.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
        uiLabel4.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 22, 39);
        uiLabel4.Name = "uiLabel4";
        uiLabel4.TabIndex = 1;
        uiLabel4.Text = "L,\r\nм";
        uiLabel4.TextAlignment = Resco.Drawing.Alignment.Center;
        // 
        // uiLabel5
        // 
        uiLabel5.AutoSize = false;
        uiLabel5.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
        uiLabel5.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 22, 39);
        uiLabel5.Name = "uiLabel5";
        uiLabel5.TabIndex = 2;
        uiLabel5.Text = "W,\r\nм";
        uiLabel5.TextAlignment = Resco.Drawing.Alignment.Center;
        // 
        // uiLabel6
        // 
        uiLabel6.AutoSize = false;
        uiLabel6.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
        uiLabel6.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 22, 39);
        uiLabel6.Name = "uiLabel6";
        uiLabel6.TabIndex = 3;
        uiLabel6.Text = "K";
        uiLabel6.TextAlignment = Resco.Drawing.Alignment.Center;
        // 
        // uiLabel7
        // 
        uiLabel7.AutoSize = false;
        uiLabel7.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
        uiLabel7.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 22, 39);
        uiLabel7.Name = "uiLabel7";
        uiLabel7.TabIndex = 4;
        uiLabel7.Text = "V,\r\nм3";
        uiLabel7.TextAlignment = Resco.Drawing.Alignment.Center;
        // 
        // uiLabel8
        // 
        uiLabel8.AutoSize = false;
        uiLabel8.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
        uiLabel8.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 22, 39);
        uiLabel8.Name = "uiLabel8";
        uiLabel8.TabIndex = 5;
        uiLabel8.Text = "V\r\nОст\r\nм3";
        uiLabel8.TextAlignment = Resco.Drawing.Alignment.Center;
        // 
        // tbPart
        // 
        this.tbPart.BackColor = System.Drawing.Color.Black;
        this.tbPart.Buttons.Add(this.uiTextBoxButton2);
        this.tbPart.CaretColor = System.Drawing.Color.White;
        this.tbPart.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
        this.tbPart.ForeColor = System.Drawing.Color.White;
        this.tbPart.IsNumeric = true;
        this.tbPart.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 0, 119, 10, 0, 150, 30);
        this.tbPart.Name = "tbPart";
        this.tbPart.TabIndex = 5;
        this.tbPart.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
        this.tbPart.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
        // 
        // uiTextBoxButton2
        // 
        this.uiTextBoxButton2.Action = (Resco.UIElements.TextBoxAction)(Resco.UIElements.TextBoxAction.Clear);
        this.uiTextBoxButton2.BackColor = System.Drawing.Color.Transparent;
        this.uiTextBoxButton2.BorderThickness = 0;
        this.uiTextBoxButton2.HorizontalAlignment = Resco.UIElements.HAlignment.Right;
        this.uiTextBoxButton2.Name = "uiTextBoxButton2";
        this.uiTextBoxButton2.PressedBackground.BackColor = System.Drawing.Color.Transparent;
        this.uiTextBoxButton2.Size = new System.Drawing.Size(18, 18);
        this.uiTextBoxButton2.StateIcon = Resco.UIElements.StateIcon.Normal;
        this.uiTextBoxButton2.VisibleMode = (Resco.UIElements.UITextBoxButtonVisibleMode)(Resco.UIElements.UITextBoxButtonVisibleMode.Editing);
        // 
        // wfMoveOutStackPart
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.ClientSize = new System.Drawing.Size(240, 294);
        this.Name = "wfMoveOutStackPart";
        this.Deactivate += new System.EventHandler(this.Form_Deactivate);
        this.Activated += new System.EventHandler(this.Form_Activated);
        this.uiMainPanelControl.ResumeElementLayout(false);
        this.stackPanel.ResumeLayout();
        this.ResumeLayout(false);

    }

    private wfUIButton btnOK;
    private wfUIButton btnSave;
    private wfStackPanel stackPanel;
    private wfUITextBox tbSource;
    private Resco.UIElements.UITextBoxButton uiTextBoxButton1;
    private Resco.UIElements.UIGridPanel uiGridPanel1;
    private wfUITextBox tbPart;
    private Resco.UIElements.UITextBoxButton uiTextBoxButton2;
    private Resco.UIElements.UILabel l_Height;
    private Resco.UIElements.UILabel l_Length;
    private Resco.UIElements.UILabel l_Width;
    private Resco.UIElements.UILabel l_Koef;
    private Resco.UIElements.UILabel l_Volume;
    /// <summary>
    /// Holds the remaining volume as text with four decimals. ProcessLabel writes it, and Save both
    /// reads and rewrites it.
    /// </summary>
    private Resco.UIElements.UILabel l_ResultV;

    #endregion

  }

}
