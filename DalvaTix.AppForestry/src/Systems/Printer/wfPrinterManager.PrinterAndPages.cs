/*
 * Keeps the printer settings, turns Bluetooth addresses between registry bytes and text, prepares
 * the PrintCE printer for a print job, and supplies helpers that draw page headers and
 * certification blocks. Settings are read and written through wfSystem options under
 * "wfPrinterManager", and the printer address is kept in the registry under RootKey. printerModel
 * picks an entry of PrintInfos by index, and printerInfo caches the driver for it until the model
 * changes. StartDoc must run before any drawing, since it fills LG, LG_code, userPosition,
 * userName and PW, which the title helpers read. Most drawing helpers return the height they used
 * so callers can move Y down, but the FSC and PEFC text helpers return the new Y itself.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using PrintCENet;
using Microsoft.Win32;
using Resco.Controls.MessageBox;
using System.Threading;
using DalvaTix.AppForestry.Properties;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Exchange;
using DalvaTix.AppForestry.Exchange.WS;

namespace DalvaTix.AppForestry.Systems.Printer
{
  abstract partial class wfPrinterManager
  {
    public static string[] GetPrinterModels()
    {
      // The model index kept in printerModel counts positions in this array.
      return PrintInfos.Keys.ToArray();
    }

    public static int printerModel
    {
      // Defaults to index 0 when no option has been saved.
      get { return wfSystem.ReadOption<int>("wfPrinterManager", "printerModel", 0); }
      set
      {
        wfSystem.WriteOption("wfPrinterManager", "printerModel", value);
        // Dropping the cached driver makes the next printerInfo read look it up again for the new
        // model.
        _printerInfo = null;
      }
    }

    public static bool print2Dcode
    {
      get { return wfSystem.ReadOption<bool>("wfPrinterManager", "print2Dcode", false); }
      set { wfSystem.WriteOption("wfPrinterManager", "print2Dcode", value); }
    }

    public static bool askPrint2Dcode
    {
      get { return wfSystem.ReadOption<bool>("wfPrinterManager", "askPrint2Dcode", false); }
      set { wfSystem.WriteOption("wfPrinterManager", "askPrint2Dcode", value); }
    }

    public static bool DrawFSC
    {
      // The FSC and PEFC flags default to true, unlike the 2D code flags, which default to false.
      get { return wfSystem.ReadOption<bool>("wfPrinterManager", "DrawFSC", true); }
      set { wfSystem.WriteOption("wfPrinterManager", "DrawFSC", value); }
    }

    public static bool DrawPEFC
    {
      get { return wfSystem.ReadOption<bool>("wfPrinterManager", "DrawPEFC", true); }
      set { wfSystem.WriteOption("wfPrinterManager", "DrawPEFC", value); }
    }

    internal static PrintCE PrinterCe
    {
      // Created on first use; the setter lets the instance be swapped or cleared.
      get { return _printerCE ?? (_printerCE = new PrintCE()); }
      set { _printerCE = value; }
    }

    internal static PrintInfo printerInfo
    {
      get
      {
        if (_printerInfo == null)
        {
          // Starts from the built-in PrintInfo for the chosen model. Models 0 and 1, and an
          // all-zero address, keep this built-in entry.
          _printerInfo = PrintInfos[GetPrinterModels()[printerModel]];
          string printerAddress = btMac(GetPrinterAddress());
          if (printerModel == 0 || printerAddress == "00:00:00:00:00:00")
            return _printerInfo;
          if (printerModel == 1)
          {
            return _printerInfo;
          }
          // Other models need a serialized driver kept per printer: the option section is
          // "wfPrinterManager\<model name>" and the value name is the MAC text.
          string driverInfo = wfSystem.ReadOption<string>(string.Format("{0}\\{1}", "wfPrinterManager", GetPrinterModels()[printerModel]), printerAddress, "");
          if (driverInfo != "")
          {
            try {
              _printerInfo = driverInfo.Deserialize<PrintInfo>();
            } catch {
              // A stored driver that fails to deserialize is erased, so it is not tried again on
              // the next read.
              wfSystem.WriteOption<string>(string.Format("{0}\\{1}", "wfPrinterManager", GetPrinterModels()[printerModel]), printerAddress, "");
              _printerInfo = null;
            }
          }
          // With no stored driver the result is null, and StartDoc then warns that the printer is
          // not set up.
          if (driverInfo == "") _printerInfo = null;
        }
        return _printerInfo;
      }
      set { _printerInfo = value; }
    }

    public static PrintInfo GetDriverFromServer(string mac, int i)
    {
      Cursor.Current = Cursors.WaitCursor;
      Cursor.Show();
      wfDeviceManager.SetInternetPower(true);
      try
      {
        // Sends the MAC, the index as text and the device serial; a Result_Code of "0" means
        // Result_Text holds an encrypted, serialized PrintInfo. Any other code is shown to the
        // user and the method returns null.
        request r = wfExchange.ws_app.get_printer_driver(mac, i.ToString(), wfDeviceManager.GetSerial());
        if (r.Result_Code == "0") 
        {
          PrintInfo pi = Crypto.DecryptIt(r.Result_Text).Deserialize<PrintInfo>();
          wfDeviceManager.SetInternetPower(false);
          Cursor.Current = Cursors.Default;
          Cursor.Hide();
          return pi;
        }
        else MessageBoxEx.Show(r.Result_Text);
      }
      catch (Exception ex) {
        Cursor.Current = Cursors.Default;
        Cursor.Hide();
        ex.Write("GetDriverFromServer");
        MessageBoxEx.Show(ex.Message);
      }
      // This line runs only on failure; the success path switches internet power off before
      // returning.
      wfDeviceManager.SetInternetPower(false);
      Cursor.Current = Cursors.Default;
      Cursor.Hide();
      return null;
    }

    internal static byte[] GetPrinterAddress()
    {
      // The 8-byte default is returned when the "Address" value is missing, and btMac turns it
      // into the all-zero address that printerInfo treats as unset.
      return (byte[])Registry.GetValue(RootKey, "Address", new byte[8]);
    }

    internal static void SetPrinterAddress(byte[] printerAddress)
    {
      Registry.SetValue(RootKey, "Address", printerAddress, RegistryValueKind.Binary);
    }

    internal static string btMac(byte[] bMac)
    {
      // A null input gives an empty string.
      string sMac = "";
      byte[] b = new byte[8];
      if (bMac != null)
      {
        for (int i = 0; i < bMac.Length; i++)
          b[i] = bMac[i];
        // Writes the first six bytes in reverse order, so {0x11,0x22,0x33,0x44,0x55,0x66,0,0}
        // becomes "66:55:44:33:22:11".
        for (int i = 0; i <= 5; i++)
          sMac = sMac + b[5 - i].ToString("X2") + (i < 5 ? ":" : "");
      }
      return (sMac);
    }

    internal static byte[] btMac(string sMac)
    {
      byte[] b = new byte[8];
      // Any character that is not a hex digit is dropped after upper-casing, so separators such as
      // ':' or '-' are removed.
      Regex r = new Regex("[^0-9A-F]");
      sMac = r.Replace(sMac.ToUpper(), "");
      sMac = sMac.PadRight(12, '0');
      sMac = sMac.Substring(0, 12);
      // Short input is filled with '0' on the right up to 12 digits and longer input is cut to 12.
      // Four leading zeros then make 16 digits.
      sMac = sMac.PadLeft(16, '0');
      for (int i = 0; i <= 7; i++)
      {
        // Pairs are read from the end, so "66:55:44:33:22:11" gives b[0]=0x11 … b[5]=0x66 and
        // b[6]=b[7]=0, the reverse of btMac(byte[]).
        b[i] = BitConverter.GetBytes(int.Parse(sMac.Substring(14 - i * 2, 2),
           System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite |
           System.Globalization.NumberStyles.AllowHexSpecifier))[0];
      }
      return (b);
    }

    internal static void StartDoc()
    {
      wfDeviceManager.SetBluetoothPowerOn();

      wfDivision division = wfSystem.myPDA.division;
      // The organisation name falls back to the short name when full_name is null or blank.
      LG = (division.full_name == null || division.full_name.Trim() == "" ? division.name : division.full_name);
      LG_code = division.okpo;
      userPosition = wfSystem.myUser.person == null ? "" : wfSystem.myUser.person.position;
      userName = wfSystem.myUser.person == null ? wfSystem.myUser.name : wfSystem.myUser.person.name;

      // Init runs only while there is no connection, so repeated StartDoc calls reuse it.
      if (PrinterCe.Connection == 0)
        PrinterCe.Init();
      // With no driver the user is warned, but the rest of the setup still runs without
      // SilentPrintSetup.
      if (printerInfo == null)
        MessageBoxEx.Show("Принтер не налаштовано !!!");
      else
        PrinterCe.SilentPrintSetup(new IntPtr(0), printerInfo);
      PrinterCe.SilentMode = true;
      PrinterCe.MeasureUnit = MeasureUnit.Millimeters;
      PrinterCe.TopMargin = 0;
      PrinterCe.LeftMargin = 0;
      PrinterCe.RightMargin = 0;
      PrinterCe.BottomMargin = 4;
      
      PrinterCe.FontName = "Calibri";
      PrinterCe.FontSize = 10;
      PrinterCe.FontBold = false;
      PrinterCe.FontItalic = false;
      PrinterCe.FontStrike = false;
      PrinterCe.FontUnderline = false;
      // PW is read after the unit is set to millimetres, which matches the millimetre offsets used
      // by every drawing helper here.
      PW = PrinterCe.PageWidth;
      PrinterCe.StartDoc();
      PrinterCe.StartPage();
      double Y = 0;
      // Draws a full-width rule 10 mm from the top of the first page.
      EndPage(PW, Y);
    }

    private static void UnInit()
    {
    }

    private static void EndDoc()
    {
      PrinterCe.EndDoc();
    }

    private static void StartPage(int pageNumber = 0)
    {
      PrinterCe.StartPage();
      // Only pages after the first wait three seconds before returning.
      if (pageNumber > 0)
        Thread.Sleep(3000);
    }

    public static void EndPage(double PW, double Y)
    {
      // Y is a value parameter, so the caller's position does not move. This method only draws a
      // rule 10 mm below Y and does not end a page in PrintCE.
      Y = Y + 10;
      PrinterCe.DrawLine(0, Y, PW, Y);
    }

    internal static void TestPage()
    {
      StartDoc();
      StartPage(0);
      PrinterCe.FontSize = 16;
      double Y = PrinterCe.DrawHorAlignedText("Тестовий друк !!!", PW / 2, 0, TextHorAlign.Center);
      PrinterCe.FontSize = 10;
      Y = Y + PrinterCe.DrawHorAlignedText(string.Format("{0} {1}", GetPrinterModels()[printerModel],
        btMac(GetPrinterAddress())), PW / 2, Y, TextHorAlign.Center);
      Y = Y + 2;
      // A sample license string is used here only to show the logo; DrawFscLogo returns its fixed
      // 12 mm height.
      Y = Y + DrawFscLogo(10, Y, "C000000");
      // Any State other than 2 is reported as a printer that is not working or cannot be reached.
      if (PrinterCe.State != 2)
        MessageBoxEx.Show("Принтер не працює або недосяжний, або невiрно вказано його адресу");
      EndPage(PW, Y);
      EndDoc();
      UnInit();
    }

    private static double DrawFscText(double x, double y, string cert, string lic)
    {
      // Adds 5 mm before and after the block even when nothing is printed: y=20 with an empty cert
      // or lic returns 30. The result is the new absolute Y, not a height.
      y = y + 5;
      if (!string.IsNullOrEmpty(cert) && !string.IsNullOrEmpty(lic))
      {
        y = y + PrinterCe.DrawHorAlignedText("Деревина зазначена в цій ТТН відпущена з", x, y, TextHorAlign.Left);
        y = y + PrinterCe.DrawHorAlignedText("заявою FSC 100% відповідно до сертифікату", x, y, TextHorAlign.Left);
        y = y + PrinterCe.DrawHorAlignedText(cert, x, y, TextHorAlign.Left);
        y = y + PrinterCe.DrawHorAlignedText(string.Format("та ліцензії {0}", lic), x, y, TextHorAlign.Left);
      }
      return y + 5;
    }

    private static double DrawPefcText(double x, double y, string cert, string lic)
    {
      y = y + 5;
      // Same spacing rules as DrawFscText, with the certificate lines first and the PEFC statement
      // last.
      if (!string.IsNullOrEmpty(cert) && !string.IsNullOrEmpty(lic))
      {
        y = y + PrinterCe.DrawHorAlignedText(cert, x, y, TextHorAlign.Left);
        y = y + PrinterCe.DrawHorAlignedText(string.Format("та ліцензії {0}", lic), x, y, TextHorAlign.Left);
        y = y + PrinterCe.DrawHorAlignedText("100% PEFC сертифікований", x, y, TextHorAlign.Left);
      }
      return y + 5;
    }

    private static double DrawFscLogo(double x, double y, string license)
    {
      double Y = y;
      double X = x;
      // LineWidth and FontSize are left changed (0.5 and 8) when this method returns.
      PrinterCe.LineWidth = 0.5;
      PrinterCe.DrawRoundRect(X, Y, X + 30, Y + 12, 2, 2);
      PrinterCe.FontSize = 7;
      // Text lines are wrapped to 20 mm and aligned about X+20, to the right of the 10 mm bitmap
      // placed at X+1.
      Y = Y + DrawTextFlow(Y, TextHorAlign.Center, 20, "100%", X + 20);
      Y = Y + DrawTextFlow(Y, TextHorAlign.Center, 20, "From well-", X + 20);
      Y = Y + DrawTextFlow(Y, TextHorAlign.Center, 20, "managed forests", X + 20);
      PrinterCe.FontSize = 8;
      Y = Y + DrawTextFlow(Y, TextHorAlign.Center, 20, string.Format("FSC® {0}", license), X + 20);
      PrinterCe.DrawBitmap(Resources.fsc, X + 1, y + 1, 10, 10, true);
      // Always reports the 12 mm frame height, whatever height the wrapped text took.
      return 12;
    }

    private static double DrawTextFlow(double Y, TextHorAlign textHorAlign, double TextWidth, string Text, double dx = 0)
    {
      double Y0 = Y;
      // Each wrapped line is drawn below the one before it, and the sum of their heights is
      // returned, which is 0 if WrapText yields no lines.
      Y = PrinterCe.WrapText(Text, TextWidth).Aggregate(Y, (y, s) =>
        y = y + PrinterCe.DrawHorAlignedText(s, dx, y, textHorAlign));
      return Y - Y0;
    }

    private static double DrawNullableText(string caption, string text, double x, double y, double width)
    {
      if (text != null && text.Trim() != "")
        return PrinterCe.DrawHorAlignedText(caption + " " + text, x, y, TextHorAlign.Left);
      else
      {
        // An empty value prints the caption and underlines from the caption's end to the absolute
        // X given by width, leaving a blank to fill in. With x=0, a caption 20 wide and width=PW,
        // the line runs from 20 to PW.
        double hi = PrinterCe.DrawHorAlignedText(caption, x, y, TextHorAlign.Left);
        PrinterCe.DrawLine(x + PrinterCe.GetTextWidth(caption), y + hi, width, y + hi);
        return hi;
      }
    }

    private static void DrawTest()
    {
      // Saves the four font and colour properties so the gray 45° watermark leaves the caller's
      // text settings as they were.
      double fontSize = PrinterCe.FontSize;
      bool fontBold = PrinterCe.FontBold;
      Color textColor = PrinterCe.TextColor;
      int fontAngle = PrinterCe.FontAngle;
      PrinterCe.FontSize = 40;
      PrinterCe.FontBold = true;
      PrinterCe.TextColor = Color.Gray;
      PrinterCe.FontAngle = 45;
      PrinterCe.DrawText("Тестовий друк", 0, 60);
      PrinterCe.FontSize = fontSize;
      PrinterCe.FontBold = fontBold;
      PrinterCe.TextColor = textColor;
      PrinterCe.FontAngle = fontAngle;
    }

    static void DrawDocumentTitle(int formNumber, wfDocument doc, ref double Y)
    {
      PrinterCe.FontSize = 7;
      // Throws, not just warns, when State is not 2, so callers must handle the exception.
      if (PrinterCe.State != 2)
        throw new Exception("Принтер не працює або недосяжний, або невiрно вказано його адресу");
      PrinterCe.FontLineHeightKoef = 0.8;
      Y = Y + PrinterCe.DrawHorAlignedText(string.Format("Форма ЕО-{0}", formNumber), PW, Y, TextHorAlign.Right);
      // The line-height factor is reset to 1, not to any earlier value, and the font stays at 7.
      PrinterCe.FontLineHeightKoef = 1;
      PrinterCe.FontSize = 7;
    }

    static void DrawDocumentTitle_110()
    {
      PrinterCe.FontSize = 7;
      if (PrinterCe.State != 2)
        throw new Exception("Принтер не працює або недосяжний, або невiрно вказано його адресу");
      // Y is local and starts at the page top, so the height of this right-half header is not
      // passed back.
      double Y = 0;
      PrinterCe.FontLineHeightKoef = 0.8;
      Y = Y + PrinterCe.DrawHorAlignedText("Форма СПО", PW / 2, Y, TextHorAlign.Left);
      Y = Y + DrawTextFlow(Y, TextHorAlign.Left, PW / 2,
        @"Затверджена наказом Держлісагенства України від 27.03.2015р. №110", PW / 2);
      PrinterCe.FontLineHeightKoef = 1;
      PrinterCe.FontSize = 7;
    }

    static void DrawDocumentTitle_110(string formName, wfDocument doc, ref double Y)
    {
      double userDY = Y;
      double fontSize = PrinterCe.FontSize;
      double lineFeed = PrinterCe.FontLineHeightKoef;
      PrinterCe.FontSize = 7;
      PrinterCe.FontLineHeightKoef = 0.8;
      // Narrows the line spacing for the header and keeps the caller's font size and factor so
      // they can be restored at the end.
      double hdr_height = PrinterCe.GetTextWidth(formName);
      Y = Y + PrinterCe.DrawHorAlignedText(formName, PW, Y, TextHorAlign.Right);
      PrinterCe.CheckState();
      // Going back to the saved Y puts the left column beside the right-aligned form name, so ref
      // Y ends below the left column only.
      Y = userDY;
      Y = Y + PrinterCe.DrawHorAlignedText(string.Format("{0:dd.MM.yy}", DateTime.Now), 0, Y, TextHorAlign.Left);
      // The organisation name wraps within 30 mm to stay clear of the right-hand column.
      Y = Y + DrawTextFlow(Y, TextHorAlign.Left, 30, LG, 0);
      Y = Y + PrinterCe.DrawHorAlignedText("код ЄДРПОУ " + LG_code, 0, Y, TextHorAlign.Left);
      wfSubDivision subDivision = (wfSubDivision)wfSystem.mySubDivision;
      Y = Y + PrinterCe.DrawHorAlignedText(subDivision.full_name == null || subDivision.full_name.Trim() == "" ?
        subDivision.name : subDivision.full_name, 0, Y, TextHorAlign.Left);
      PrinterCe.FontLineHeightKoef = lineFeed;
      PrinterCe.FontSize = fontSize;
    }
  }
}
