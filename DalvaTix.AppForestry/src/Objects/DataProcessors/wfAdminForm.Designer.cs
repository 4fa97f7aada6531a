namespace DalvaTix.AppForestry.Objects.DataProcessors
{
	partial class wfAdminForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.btnClose = new DalvaTix.AppForestry.wfResco.wfUIButton();
			this.btnDropDatabase = new DalvaTix.AppForestry.wfResco.wfUIButton();
			this.btnClearUpdateLog = new DalvaTix.AppForestry.wfResco.wfUIButton();
			this.btnSQL = new DalvaTix.AppForestry.wfResco.wfUIButton();
			this.uiMainPanelControl.SuspendElementLayout();
			this.SuspendLayout();
			// 
			// uiMainPanelControl
			// 
			this.uiMainPanelControl.Children.Add( this.btnClose );
			this.uiMainPanelControl.Font = new System.Drawing.Font( "Tahoma", 9F, System.Drawing.FontStyle.Regular );
			this.uiMainPanelControl.Size = new System.Drawing.Size( 240, 294 );
			// 
			// uiCaption
			// 
			this.uiCaption.Text = "Адмiнiстрування БД";
			// 
			// uiPanel
			// 
			this.uiPanel.Children.Add( this.btnDropDatabase );
			this.uiPanel.Children.Add( this.btnClearUpdateLog );
			this.uiPanel.Children.Add( this.btnSQL );
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.Color.Black;
			this.btnClose.Font = new System.Drawing.Font( "Tahoma", 16F, System.Drawing.FontStyle.Bold );
			this.btnClose.ForeColor = System.Drawing.Color.White;
			this.btnClose.Layout = new Resco.UIElements.ElementLayout( Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 100, 40 );
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "Вихід";
			this.btnClose.Click += new Resco.UIElements.UIMouseEventHandler( this.btn_Click );
			// 
			// btnDropDatabase
			// 
			this.btnDropDatabase.BackColor = System.Drawing.Color.Black;
			this.btnDropDatabase.Font = new System.Drawing.Font( "Tahoma", 12F, System.Drawing.FontStyle.Bold );
			this.btnDropDatabase.ForeColor = System.Drawing.Color.White;
			this.btnDropDatabase.Layout = new Resco.UIElements.ElementLayout( Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 5, 5, 5, 0, 230, 30 );
			this.btnDropDatabase.Name = "btnDropDatabase";
			this.btnDropDatabase.PressedBackground.BackColor = System.Drawing.Color.DarkGray;
			this.btnDropDatabase.TabIndex = 2;
			this.btnDropDatabase.Text = "Видалити файл БД";
			this.btnDropDatabase.Click += new Resco.UIElements.UIMouseEventHandler( this.btn_Click );
			// 
			// btnClearUpdateLog
			// 
			this.btnClearUpdateLog.BackColor = System.Drawing.Color.Black;
			this.btnClearUpdateLog.Font = new System.Drawing.Font( "Tahoma", 11F, System.Drawing.FontStyle.Bold );
			this.btnClearUpdateLog.ForeColor = System.Drawing.Color.White;
			this.btnClearUpdateLog.Layout = new Resco.UIElements.ElementLayout( Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 5, 44, 5, 0, 230, 30 );
			this.btnClearUpdateLog.Name = "btnClearUpdateLog";
			this.btnClearUpdateLog.PressedBackground.BackColor = System.Drawing.Color.DarkGray;
			this.btnClearUpdateLog.TabIndex = 3;
			this.btnClearUpdateLog.Text = "Скасувати вiдправку даних";
			this.btnClearUpdateLog.Click += new Resco.UIElements.UIMouseEventHandler( this.btn_Click );
			// 
			// btnSQL
			// 
			this.btnSQL.BackColor = System.Drawing.Color.Black;
			this.btnSQL.Font = new System.Drawing.Font( "Tahoma", 12F, System.Drawing.FontStyle.Bold );
			this.btnSQL.ForeColor = System.Drawing.Color.White;
			this.btnSQL.Layout = new Resco.UIElements.ElementLayout( Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 5, 83, 5, 0, 230, 30 );
			this.btnSQL.Name = "btnSQL";
			this.btnSQL.PressedBackground.BackColor = System.Drawing.Color.DarkGray;
			this.btnSQL.TabIndex = 4;
			this.btnSQL.Text = "Довільний SQL запит";
			this.btnSQL.Click += new Resco.UIElements.UIMouseEventHandler( this.btn_Click );
			// 
			// wfAdminForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size( 240, 294 );
			this.Name = "wfAdminForm";
			this.uiMainPanelControl.ResumeElementLayout( false );
			this.ResumeLayout( false );
		}

		#endregion

		private DalvaTix.AppForestry.wfResco.wfUIButton btnClose;
		private DalvaTix.AppForestry.wfResco.wfUIButton btnDropDatabase;
		private DalvaTix.AppForestry.wfResco.wfUIButton btnClearUpdateLog;
		private DalvaTix.AppForestry.wfResco.wfUIButton btnSQL;
	}
}
