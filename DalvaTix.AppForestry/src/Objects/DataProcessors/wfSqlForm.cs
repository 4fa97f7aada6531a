/*
 * Form for typing a free SQL command, with an on-screen keyboard, and running it as a non-query
 * against the shared data store. The result line shows either "OK" or the error message.
 */
using System;
using System.Windows.Forms;
using Resco.UIElements;
using Resco.Controls.KeyboardPro;
using DalvaTix.AppForestry.Systems;


namespace DalvaTix.AppForestry.Objects.DataProcessors
{
    /// <summary>
    /// Клас відповідає за відображення форми БД-повідомлень.
    /// </summary>
    public partial class wfSqlForm : Systems.wfBaseForm
    {
        public wfSqlForm()
        {
            InitializeComponent();

            // Docks the keyboard along the bottom of the form; the button toggles its visibility.
            keyboardPro1.Size = new System.Drawing.Size(240, 135);
            keyboardPro1.PanelPlacement=PanelPlacementType.Bottom;
        } 

        private void btn_Click(object sender, UIMouseEventArgs e)
        {
            switch (((UIRectangle)sender).Name)
            {
                case "btnClose":
                    this.Close();
                    break;
                case "btnKeyboard":
                    keyboardPro1.Visible = !keyboardPro1.Visible;
                    break;
                case "btnLanguage":
                    // Switches between English and Ukrainian; the button text shows the layout now
                    // in use.
                    if (keyboardPro1.Language == "English")
                    {
                        keyboardPro1.Language = "Ukrainian";
                        btnLanguage.Text = "Ua";
                    }
                    else
                    {
                        keyboardPro1.Language = "English";
                        btnLanguage.Text = "En";
                    }
                    break;
              
                case "btnRun":
                    // A blank or whitespace-only command is not run.
                    if (tbCommand.Text.Trim()!="")
                    {
                        try
                        {
                            wfSqlManager.DataStore.ExecuteNonQuery(tbCommand.Text.Trim(), true);
                            l_Result.Text = "OK";
                        }
                        catch (Exception ex)
                        { l_Result.Text = ex.GetBaseException().Message; }
                    }
                    break;            
           }
        }

    }
}
