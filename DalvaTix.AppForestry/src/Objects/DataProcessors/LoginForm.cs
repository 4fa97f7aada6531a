/*
 * Login screen that fills the device, region and division labels from the current device record,
 * lets the user pick a forestry unit and a user from catalogs, checks the password, and then opens
 * the main menu matching the user's role and the kind of unit picked. The two pickers depend on
 * each other: the unit list grows with the roles of the selected user, or of any device user when
 * none is chosen, and the user list is narrowed by the kind of unit chosen. After a successful
 * login the main menu runs modally; when it closes, the password is cleared and the form waits for
 * another login.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using OpenNETCF.ORM;

using Resco.UIElements;
using Resco.Controls.MessageBox;
using Resco.Drawing;
using Resco.Controls.SmartGrid;

using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Exchange;
using DalvaTix.AppForestry.Helpers;
using DalvaTix.AppForestry.Objects;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Service;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.wfResco;
using DalvaTix.AppForestry.Planting;
using DalvaTix.AppForestry.Appraiser;
using DalvaTix.AppForestry.Inspector;


namespace DalvaTix.AppForestry.Objects.DataProcessors
{
  public partial class LoginForm : wfBaseForm
  {
    /// <summary>
    /// Remaining wrong-password attempts. Only a failed password check lowers it, and it is never
    /// reset, even after a successful login.
    /// </summary>
    private Int32  _loginTry = 3;

    // Constructors
    public LoginForm()
    {
      InitializeComponent();
    }

    // Methods

    #region Override fn section

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      wfSystem.WriteOption<bool>("SavePower", "Phone", false);
      wfSystem.WriteOption<bool>("SavePower", "Wifi", false);
      wfDeviceManager.EnableInternetPower();

      this.c_pdaNumber.Text = wfSystem.myPDA.name;
      this.c_RegionalOffice.Text = wfSystem.myPDA.division.owner.name;
      this.c_Division.Text = wfSystem.myPDA.division.name;

      this.c_programVersion.Text = String.Format("{0} ({1})", wfSystem.Version, wfExchange.ExchangeServer);

      // Both text boxes bind Text to "name" of their DataContext, so these assignments show the
      // names; the picker and login handlers later cast DataContext back to wfUser and wfCatalog.
      this.e_User.DataContext = wfSystem.myPDA.GetLastUser();
      this.e_password.Text = "";
      this.e_SubDivision.DataContext = wfSystem.myPDA.GetLastSubDivision();

      // The splash stops only once every field has been filled.
      wfSystem.StartSplash.Stop();
    }

    #endregion

    #region Events section

    private void uiButton_Exit_Click(object sender, UIMouseEventArgs e)
    {
      // Login sets myUser and mySubDivision, so exiting before any login in this session saves
      // only what was already set.
      if (wfSystem.myUser != null)
        new wfApplicationParameter() { Name = "LastUser", IntValue = wfSystem.myUser.id }.Save();

      if (wfSystem.mySubDivision != null)
        new wfApplicationParameter() { Name = "LastSubDivision", IntValue = wfSystem.mySubDivision.id }.Save();

      this.Close();
    }

    // Ввод наименования (логин, пароль) очищает пароль
    private void e_TextChanged(object sender, EventArgs e)
    {
      // Bound only to the user box, so any change there, including a new pick from the catalog,
      // wipes the typed password.
      this.e_password.Text = "";
    }

    // Обработка клика по полям ввода
    private void e_Click(object sender, UIMouseEventArgs e)
    {
      UITextBox uiEdit = (UITextBox)sender;
      wfCatalog catalog = null;
      // Device users with null entries dropped; used both for role tests when picking a unit and
      // as the base list for the user picker.
      wfUser[]  users = wfSystem.myPDA.users.Select(u => u.user).Where(u => u != null).ToArray();

      switch (uiEdit.Name)
      {
        // Search forestry
        case "e_SubDivision" :
            wfUser selUser = (wfUser)e_User.DataContext;

            wfCatalog[] lstForestry = wfSystem.myPDA.subdivisions.Select(s => s.subdivision).Distinct().ToArray();

            // With no real user selected (id 0 or below), the Appraiser test runs over all device
            // users. If it passes, the division's unmarked Forestry-type subdivisions are added to
            // the device-bound ones, and Distinct drops any already bound.
            if ((selUser.id <= 0 && users.Count(x => x.roles.Count(r => r.role == wfEnumRoles.Appraiser) > 0) > 0) ||
                (selUser.id > 0  && selUser.roles.Count(r => r.role == wfEnumRoles.Appraiser) > 0))
              lstForestry = lstForestry.Concat(wfSqlManager.DataStore.Select<wfSubDivision>("owner_id", wfSystem.myPDA.division_id).Where(s => s.type == wfTypeSubdivision.Forestry && !s.marked).ToArray()).Distinct().ToArray();

            // The same test for Planting adds the division's unmarked pmSubdivision records; this
            // Concat has no Distinct.
            if ((selUser.id <= 0 && users.Count(x => x.roles.Count(r => r.role == wfEnumRoles.Planting) > 0) > 0) ||
                (selUser.id > 0  && selUser.roles.Count(r => r.role == wfEnumRoles.Planting) > 0))
              lstForestry = lstForestry.Concat(wfSqlManager.DataStore.Select<pmSubdivision>("owner_id", wfSystem.myPDA.division_id).Where(s => !s.marked).ToArray()).ToArray();

            catalog = wfCatalog.Choice(lstForestry, "Вибір лісництва ...");
            break;

        // Search user
        case "e_User":
             // The list is narrowed only for a real unit (id > 0): a Planting unit keeps Planting
             // users, a forestry not bound to the device keeps Appraisers, and a bound forestry
             // keeps all users.
             if (((wfCatalog)e_SubDivision.DataContext).id > 0)
             {
               if (e_SubDivision.DataContext is pmSubdivision)
                 users = users.Where(u => u.roles.Count(r => r.role == wfEnumRoles.Planting) > 0).ToArray();
               else if (wfSystem.myPDA.subdivisions.Count(s => s.subdivision_id == ((wfSubDivision)e_SubDivision.DataContext).id) == 0)
                 users = users.Where(u => u.roles.Count(r => r.role == wfEnumRoles.Appraiser) > 0).ToArray();
              }
              // Users with negative ids from the data store are appended after the filter, so they
              // are offered whatever unit is picked.
              users = users.Concat(wfSqlManager.DataStore.Select<wfUser>().Where(u => u.id < 0).ToArray()).ToArray();
              catalog = wfCatalog.Choice(users, "Вибір користувача ...");
              break;
      }

      // A null result from Choice leaves the current binding unchanged.
      if (catalog != null)
        uiEdit.DataContext = catalog;
    }

    // Кнопка входа в систему
    private void uiButton_Login_Click(object sender, UIMouseEventArgs e)
    {
      wfUser     user   = (wfUser)e_User.DataContext;
      wfCatalog  subDiv = (wfCatalog)e_SubDivision.DataContext;

      // Users with negative ids pass this check and also skip the unit check below, so they can
      // log in with no unit selected.
      if (user.id == 0)
      {
        MessageBoxEx.Show("Вкажiть користувача !!!");
      }
      else
      {
        if (subDiv.id < 1 && user.id > 0)
        {
          MessageBoxEx.Show("Виберiть лiсництво !!!\nБудь ласка ...");
        }
        else
        {
          if (user.CheckPassword(this.e_password.Text))
          {
            // The Inspector role takes precedence over the unit kind; otherwise a Planting unit
            // gives Planting mode, and any other unit is cast to wfSubDivision for the forestry
            // test.
            if (user.roles.Count(r => r.role == wfEnumRoles.Inspector) > 0)
              wfSystem.appType = wfApplicationType.Inspector;
            else
            {
              if (subDiv is pmSubdivision)
                wfSystem.appType = wfApplicationType.Planting;
              else
              {
                wfSystem.appType = wfApplicationType.VallevelPro;

                // Appraiser mode is possible only for an Appraiser in a Forestry-type unit. If the
                // forestry is not bound to the device, it is the only choice. If it is bound, the
                // user picks, with VallevelPro as the default.
                if (((wfSubDivision)subDiv).type != wfTypeSubdivision.Forestry ||
                    user.roles.Count(r => r.role == wfEnumRoles.Appraiser) == 0)
                  wfSystem.appType = wfApplicationType.VallevelPro;
                else if (wfSystem.myPDA.subdivisions.Count(s => s.subdivision_id == subDiv.id) == 0)
                  wfSystem.appType = wfApplicationType.Appraiser;
                else
                  wfSystem.appType = MessageBoxEx.Show<wfApplicationType>(MessageBoxIcon.Question, false,
                     "Виберiть програму",
                     wfApplicationType.VallevelPro,
                     EnumHelper.ToMenuItem(wfApplicationType.VallevelPro),
                     EnumHelper.ToMenuItem(wfApplicationType.Appraiser));
              }
            }

            // The form stays open behind the modal main menu; this DialogResult stays set only if
            // the form is later closed.
            this.DialogResult     = DialogResult.OK;
            wfSystem.mySubDivision = subDiv;
            wfSystem.myUser        = user;

            wfBaseForm main;

            switch (wfSystem.appType)
            {
                case wfApplicationType.Appraiser: main = new aprMainMenu();
                                                  break;

                case wfApplicationType.Planting:  main = new pmMainMenu();
                                                  break;

                case wfApplicationType.Inspector: main = new chkMainMenu();
                                                  break;

                default                 :         main = new wfMainMenu();
                                                  break;
            }

            // Track session and exchange
            SessionManager.GetInstance().StartTrackSession();
            // Session and exchange tracking start before the modal main menu is shown.
            ExchangeManager.GetInstance().StartTrackExchange();

            // Show Main Window for application
            main.ShowDialog();
            // Once the main menu closes, it is disposed, this form regains focus and the password
            // is cleared, ready for the next login.
            main.Dispose();
            this.Activate();
            e_password.Text = "";
          }
          else
          {
            MessageBoxEx.Show("Невірний пароль !!!");
            _loginTry--;
          }

          // Checked after either outcome, but only a failure lowers the counter. Starting at 3,
          // the third wrong password shows the limit message and closes the form with
          // DialogResult.No.
          if (_loginTry <= 0)
          {
            MessageBoxEx.Show("Вичерпано кількість спроб !!!");
            this.DialogResult = DialogResult.No;
            this.Close();
          }
        }
      }
    }

    // Clear attribute button click
    private void uiClearForestry_Click(object sender, UIMouseEventArgs e)
    {
      // An empty object is bound instead of null, so the casts and id checks in the picker and
      // login handlers still have something to read.
      this.e_SubDivision.DataContext = new wfSubDivision();
    }
    private void uiClearUser_Click(object sender, UIMouseEventArgs e)
    {
      this.e_User.DataContext = new wfUser();
    }

    #endregion
  }
}
