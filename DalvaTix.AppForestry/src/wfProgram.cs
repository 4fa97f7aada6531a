/*
 * Starts the handheld application and runs its whole session from start to shutdown. Main stops
 * early when another instance is running, when the license cannot be confirmed or fetched, or when
 * the data store fails to initialize; the later exits first undo the device settings and dispose
 * the scanner. After a successful start it offers a time sync, posts open journals, and runs the
 * login form as the message loop. When that loop ends, it restores device state, may offer
 * power-off and logs the exit. Unhandled exceptions are reported, logged and end the application.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using DalvaTix.AppForestry.Service;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Systems.Scanner;
using DalvaTix.AppForestry.Objects.DataProcessors;
using DalvaTix.AppForestry.DataObjects.Documents;

using OpenNETCF.ORM;
using Resco.Controls.MessageBox;

namespace DalvaTix.AppForestry
{
  internal static class wfProgram
  {
    [MTAThread]
    static void Main(string[] args)
    {
      AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

      // If a process with this process's name is found, its window is brought forward and this
      // start returns before any initialization or logging.
      wfProcess proc = wfProcess.GetProcesses(true).Where(p => p.Name == wfProcess.CurrentProcess.Name).FirstOrDefault();
      if( proc != null )
      {
        proc.SetForegroundMainWindow();
        return;
      }

      wfErrLog.Write("Вход в программу");
      wfDeviceManager.DontSleep(true);
      wfSystem.StartSplash = new StartSplash();
      wfSystem.StartSplash.Show();

      // A failed Init ends startup immediately, before message box settings or the license check.
      if (!wfSystem.Init())
        return;
      
      // Must run before the first MessageBoxEx call so every dialog below uses these fonts, labels
      // and sizing.
      SetMessageBoxSettings();
      wfSystem.StartSplash.SetProgressText("Перевірка ліцензії ...");
      bool licensed = wfSystem.LicenseCheck();
      // The server is offered once; declining or a failed download leaves licensed false, and a
      // successful download is only trusted after a fresh LicenseCheck.
      if (!licensed)
      {
        MessageBoxEx.Show("Не пройшла перевірка ліцензії !!!");
        if (MessageBoxEx.ShowYesCancel("Отримати ліцензію з сервера?\n" + wfDeviceManager.GetSerial(), true, "Так", "Ні"))
        {
          Application.DoEvents();
          if (wfSystem.GetLicenseFromServer())
            licensed = wfSystem.LicenseCheck();
          else
            MessageBoxEx.Show("Ліцензію отримати не вдалося !!!");
        }
        if (!licensed)
        {
          MessageBoxEx.Show("Не пройшла перевірка ліцензії !!!");

          Application.DoEvents();
          
          wfScannerManager.Dispose();
          
          return;
        }
      }

      wfSystem.StartSplash.SetProgressText("Ініціалізація БД ...");
      try
      {
        // On failure the sleep setting, splash and scanner are all released here, because this
        // path returns without reaching the shutdown steps at the end of Main.
        wfSqlManager.InitDataStore();
      }
      catch (Exception exc)
      {
        wfErrLog.Write(exc, "Ініціалізація БД не виконана !!!");
        MessageBox.Show("Ініціалізація БД не виконана !!!");
        wfDeviceManager.DontSleep(false);
        wfSystem.StartSplash.Close();
        wfScannerManager.Dispose();
        return;
      }

      wfDeviceManager.SetMaxBrightness();
      Application.DoEvents();

      if (wfSystem.myPDA != null)
      {
        wfSystem.StartSplash.SetProgressText("Запуск ...");

        // When a sync is already required the date question is skipped by short-circuiting;
        // otherwise any answer other than the first option (index 0) opens the sync form.
        if (wfSystem.TimeSyncRequired || MessageBoxEx.ShowList(string.Format("Поточна дата - {0:dd.MM.yyyy}.\nПоточний час - {1:HH:mm:ss}.\nВірно ?", DateTime.Today, DateTime.Now), true, null, "Так", "Нi") > 0)
          new wfTimeSyncForm().ShowDialog();

        if (string.IsNullOrEmpty(wfSystem.myPDA.prefix_ttn) || wfSystem.TimeSyncRequired)
          MessageBoxEx.Show("Увага!\nПеред початком роботи ОБОВ'ЯЗКОВО необхідно зробити ОБМІН, та переконатись, що він був УСПІШНИМ!");

        // Loads unclosed, unmarked journals dated today or earlier so they are posted before
        // login.
        wfJournal_Accept_CuttingArea[] d = wfSqlManager.DataStore.Select<wfJournal_Accept_CuttingArea>(new[]{
            new FilterCondition("closed", false),
            new FilterCondition("marked", false),
            new FilterCondition("docdate", DateTime.Today, FilterCondition.FilterOperator.LessOrEqual)
          }, false);

        if (d.Length > 0)
        {
          wfSystem.StartSplash.SetProgressText("Проведення щоденників");
          wfSystem.StartSplash.SetProgressValue(0);
          for (int i = 0; i < d.Length; i++)
          {
            // Each failure is logged and skipped, so one bad journal does not stop the others from
            // being posted.
            try { d[i].Save(true); }
            catch (Exception exc) { wfErrLog.Write(exc, "Ошибка при проведении дневника № " + d[i].docnum); }
            // Integer percentage of journals done: with 3 journals the bar shows 33, 66, then 100.
            wfSystem.StartSplash.SetProgressValue(((i + 1) * 100) / d.Length);
          }
        }

        Application.DoEvents();

        wfDeviceManager.SetAllPower(false);

        wfSystem.StartSplash.Close();

        // Blocks until the login form closes; everything after this is shutdown.
        Application.Run(new LoginForm());

        // The database timestamp is recorded in UTC only when the database file still exists.
        if (File.Exists(wfSqlManager.dbFileName))
          wfSystem.DataBaseTime = DateTime.UtcNow;
      }
      else
        MessageBoxEx.Show("Ініцілізація БД не виконана !!!");

      wfDeviceManager.DontSleep(false);
      wfDeviceManager.RestoreBrightness();

      // Runs after sleep and brightness are restored, so a power-off happens with the device
      // settings already reverted.
      AskPowerOff();

      wfScannerManager.Dispose();
      wfErrLog.Write("Выход из программы");
    }

    private static void AskPowerOff()
    {
      // The prompt appears only when the AskPowerOff flag is set and the session manager does not
      // report an exit from the session.
      if (!wfSystem.AskPowerOff) return;

      if (!SessionManager.GetInstance().IsExitFromSession())
        if (MessageBox.Show("Виключити КПК?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
          wfDeviceManager.PowerOff();
    }

    private static void SetMessageBoxSettings()
    {
      // These settings are global and apply to every later MessageBoxEx dialog.
      MessageBoxEx.Settings.TextFont = new Font(Resco.UIElements.UIControl.DefaultFont.Name, 10, FontStyle.Bold);
      MessageBoxEx.Settings.TitleFont = new Font(Resco.UIElements.UIControl.DefaultFont.Name, 10, FontStyle.Bold);
      MessageBoxEx.Settings.InputBoxTextFont = new Font(Resco.UIElements.UIControl.DefaultFont.Name, 20, FontStyle.Bold);
      MessageBoxEx.DefaultButtonLabels[DialogResult.OK] = "Так";
      MessageBoxEx.DefaultButtonLabels[DialogResult.Cancel] = "Скасувати";
      MessageBoxEx.Settings.TopMost = true;
      MessageBoxEx.Settings.AutoDefaultButton = true;
      MessageBoxEx.Settings.AutoDefaultResult = false;
      MessageBoxEx.Settings.WidthWeight = 80;
    }

    /// <summary>
    /// Shows the base exception's message when the thrown object is an Exception, otherwise its
    /// string form, logs it, and then exits the application.
    /// </summary>
    static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs exceptionEventArgs)
    {
      Exception exc = exceptionEventArgs.ExceptionObject as Exception;
      if (exc != null)
      {
        MessageBox.Show(string.Format("Виникла непередбачувана помилка !!!\n{0}", exc.GetBaseException().Message));
        wfErrLog.Write(exc, "Виникла непередбачувана помилка !!!");
      }
      else
      {
        MessageBox.Show(string.Format("Виникла непередбачувана помилка !!!\n{0}", exceptionEventArgs.ExceptionObject));
        wfErrLog.Write(string.Format("Виникла непередбачувана помилка !!!{0}", exceptionEventArgs.ExceptionObject));
      }

      Application.Exit();
    }
  }
}
