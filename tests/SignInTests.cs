// The start behind the licence and the sign-in: each role lands on its own main menu.
using System.Windows.Forms;
using DalvaTix.AppForestry;
using DalvaTix.AppForestry.Appraiser;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Inspector;
using DalvaTix.AppForestry.Objects.DataProcessors;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Planting;
using DalvaTix.AppForestry.Systems;
using Xunit;

namespace AppForestry.Tests
{
    public class SignInTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from a store copied
        /// again from the seeded template and no sign-in state carries over.
        /// </summary>
        public SignInTests()
        {
            TestEnv.FreshStore();
        }

        /// <summary>
        /// Queues the answers for the forms in opening order, then shows LoginForm modally and
        /// returns its result; onMenu gets the first wfBaseForm other than LoginForm that opens,
        /// which is then closed.
        /// </summary>
        private static DialogResult SignIn(int userId, wfCatalog forestry, string password, int tries = 1, System.Action<Form> onMenu = null)
        {
            DialogResult result = DialogResult.None;
            Ui.Run(() =>
            {
                Ui.When<LoginForm>(f =>
                {
                    Ui.Field<Resco.UIElements.UITextBox>(f, "e_User").DataContext = wfSqlManager.DataStore.Select<wfUser>(userId);
                    Ui.Field<Resco.UIElements.UITextBox>(f, "e_SubDivision").DataContext = forestry;
                    for (int i = 0; i < tries; i++)
                    {
                        Ui.Field<Resco.UIElements.UITextBox>(f, "e_password").Text = password;
                        Ui.Click(f, "uiButton_Login");
                    }
                    // After the last try the form may still be open, so it is closed here so that
                    // ShowDialog returns.
                    if (f.Visible) f.Close();
                });
                // Steps match in queue order, so this one can only take a form that opens after
                // the login step has run.
                if (onMenu != null) Ui.When(m => m is wfBaseForm && !(m is LoginForm), m => { onMenu(m); m.Close(); });
                // Each try with a password other than "1" gets one OK answer, and from three tries
                // on one more is queued: tries = 3 gives four answers.
                for (int i = 0; password != "1" && i < tries + (tries >= 3 ? 1 : 0); i++) Ui.Answer("OK");
                // ShowDialog blocks this thread while the Ui timer works through the queued steps.
                using (var login = new LoginForm()) result = login.ShowDialog();
            });
            return result;
        }

        [Fact]
        public void InspectorLandsOnTheCheckMenu()
        {
            Form menu = null;
            SignIn(3, wfSqlManager.DataStore.Select<wfSubDivision>(101), "1", onMenu: m => menu = m);
            Assert.IsType<chkMainMenu>(menu);
            Assert.Equal(wfApplicationType.Inspector, wfSystem.appType);
        }

        [Fact]
        public void PlantingForestryLandsOnThePlantingMenu()
        {
            Form menu = null;
            SignIn(1, wfSqlManager.DataStore.Select<pmSubdivision>(201), "1", onMenu: m => menu = m);
            Assert.IsType<pmMainMenu>(menu);
        }

        [Fact]
        public void AppraiserInAnUnboundForestryLandsOnTheTreeMarkingMenu()
        {
            Form menu = null;
            SignIn(2, wfSqlManager.DataStore.Select<wfSubDivision>(102), "1", onMenu: m => menu = m);
            Assert.IsType<aprMainMenu>(menu);
            Assert.Equal(102, wfSystem.mySubDivision.id);
        }

        [Fact]
        public void ForesterLandsOnTheTimberMenu()
        {
            Form menu = null;
            SignIn(1, wfSqlManager.DataStore.Select<wfSubDivision>(101), "1", onMenu: m => menu = m);
            Assert.IsType<wfMainMenu>(menu);
            Assert.Equal("Лicозаготiвля", menu.Text);
        }

        [Fact]
        public void ThreeWrongPasswordsCloseTheFormWithNo()
        {
            // Three wrong passwords queue four OK answers, and the form's result is expected to be
            // No.
            Assert.Equal(DialogResult.No, SignIn(1, wfSqlManager.DataStore.Select<wfSubDivision>(101), "2", tries: 3));
        }

        [Fact]
        public void LicenceIsRefusedWithoutOneIssuedByTheServer()
        {
            // The check fails both before and after asking the server, because no licence is on
            // record.
            Assert.False(wfSystem.LicenseCheck());
            Assert.False(wfSystem.GetLicenseFromServer());
            Assert.False(wfSystem.LicenseCheck());
        }
    }
}
