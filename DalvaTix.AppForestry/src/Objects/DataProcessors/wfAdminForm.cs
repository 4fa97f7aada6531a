/*
 * Administrative actions for the local database, dispatched from one click handler by button name:
 * cancel pending change registration, close the form, delete the database file after a yes/cancel
 * prompt, or open a free-form SQL dialog.
 */
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.wfResco;
using Resco.UIElements;
using Resco.Controls.AdvancedList;
using OpenNETCF.ORM;
using DalvaTix.AppForestry.Exchange;

namespace DalvaTix.AppForestry.Objects.DataProcessors
{
	public partial class wfAdminForm : wfBaseForm
	{
		public wfAdminForm()
		{
			InitializeComponent();
		}

		#region Код событий

		/// <summary>
		/// All buttons share this handler, so each case string must match a Name set in
		/// InitializeComponent; renaming a button silently disables its case.
		/// </summary>
		private void btn_Click( object sender, UIMouseEventArgs e )
		{
			switch( ( ( UIButton )sender ).Name )
			{
				case "btnClearUpdateLog":
					wfExchange.LocalConfirm();
					wfErrLog.Write( "Отмена регистрации изменений" );
					break;

				case "btnClose":
					Close();
					break;

				case "btnDropDatabase":
					if( Resco.Controls.MessageBox.MessageBoxEx.ShowYesCancel( "Ви впевненi, що хочете видалити базу даних?", true, new string [] { "Так", "Нi" } ) )
					{
						// The store is disposed before its file is deleted, and the application
						// then exits rather than continuing without a database.
						wfSqlManager.DataStore.Dispose();
						wfSqlManager.DataStore.DeleteStore();
						wfErrLog.Write( "Удаление файла БД" );
						Resco.Controls.MessageBox.MessageBoxEx.Show( "Тепер програма має бути закрита." );
						System.Windows.Forms.Application.Exit();
					}
					break;

				case "btnSQL":
					new wfSqlForm().ShowDialog();
					break;
			}
		}

		#endregion Код событий
	}
}
