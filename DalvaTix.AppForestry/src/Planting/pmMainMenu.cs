/*
 * Shows the planting-material main menu and sends each button click to its own dialog. The
 * Operations button runs a page-by-page wizard over one pmTreeMarking document. It first resumes a
 * document that is neither closed nor marked, or else creates a new one. It then steps through
 * pages 1 to 4. Finishing saves the document, and cancelling deletes a saved document that has no
 * lines. The Journal button lists the current subdivision's documents, and the Exchange and
 * Service buttons open their own dialogs.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DalvaTix.AppForestry.Exchange;
using DalvaTix.AppForestry.Objects.DataProcessors;
using DalvaTix.AppForestry.Objects.DataProcessors.MenuForms.MainMenu;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.wfResco;

namespace DalvaTix.AppForestry.Planting
{
    public class pmMainMenu : wfBaseForm
    {
        #region DESIGNER

        private wfUIButton uiClose;
        private wfUIButton uiOperations;
        private wfUIButton uiJournal;
        private wfUIButton uiExchange;
        private wfUIButton uiService;
        /// <summary>
        /// Wrap panel that lays out the four large menu buttons; the exit button sits outside it,
        /// in uiMainPanelControl.
        /// </summary>
        private Resco.UIElements.UIWrapPanel uiMainPanel;

        /// <summary>
        ///   Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        public pmMainMenu()
        {
            InitializeComponent();

            // Operations and Journal are enabled only while the current user's id is positive, so
            // with no user they stay disabled.
            uiOperations.Enabled = uiJournal.Enabled = wfSystem.myUser.id > 0;
        }

        /// <summary>
        /// One handler serves all five buttons and is wired in InitializeComponent. It dispatches
        /// on the Name strings set there, so a renamed button with no matching case silently does
        /// nothing.
        /// </summary>
        private void ui_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            var uiButton = (wfUIButton) sender;
            switch (uiButton.Name)
            {
                case "uiClose":
                    {
                        Close();
                        break;
                    }
                case "uiOperations":
                    {
                        // Taking the first document with closed and marked both false resumes
                        // unfinished work instead of starting another document; FirstOrDefault
                        // yields null when none exists.
                        pmTreeMarking Marking = wfSqlManager.DataStore.Select<pmTreeMarking>(new[] { new OpenNETCF.ORM.FilterCondition("closed", false), new OpenNETCF.ORM.FilterCondition("marked", false) }).FirstOrDefault();
                        if (Marking == null)
                        {
                            // The new document starts with an empty nomenclature array, so the
                            // Length checks below work. It is not saved here: the Marking.id
                            // checks on pages 2 and 4 decide when it is first saved.
                            Marking = new pmTreeMarking
                            {
                                pda_id = wfSystem.myPDA.id,
                                create_date = DateTime.Now,
                                create_version = wfSystem.Version.ToString(),
                                docdate = DateTime.Now,
                                subdivision_id = wfSystem.mySubDivision.id,
                                nomenclature = new pmTreeMarkingNomenclature[0]
                            };
                            Marking.GenerateDocnum();
                        }

                        var NumPage = 1;
                        // The loop runs while NumPage is 1 to 4, and each page sets the next
                        // value. 0 means the wizard was left, 5 means it finished. For example,
                        // cancelling page 1 gives 0 and exits, while OK on page 4 gives 5.
                        for (NumPage = 1; 0 < NumPage && NumPage < 5; )
                        {
                            switch (NumPage)
                            {
                                case 1: // первая страница - тип операции
                                    {
                                        // The operation type is asked only while the document has
                                        // no lines; once lines exist the type stays as it is and
                                        // page 1 is passed over.
                                        if (Marking.nomenclature.Length == 0)
                                        {
                                            var TypeOperation = new pmOperationMenu();
                                            if (TypeOperation.ShowDialog() == DialogResult.OK)
                                            {
                                                Marking.type = TypeOperation.Result;
                                                NumPage++;
                                            }
                                            else
                                                NumPage--;
                                            TypeOperation.Dispose();
                                        }
                                        else
                                            NumPage++;
                                        break;
                                    }
                                case 2: // вторая страница - шапка накладной
                                    {
                                        // Only the Accounting type goes through the header and
                                        // line pages. Other types set field, section and quarter
                                        // to -1, save if needed and jump straight to the table on
                                        // page 4.
                                        if (Marking.type == pmMarkingType.Accounting)
                                        {
                                            var HeadForm = new pmHeadForm(Marking);
                                            if (HeadForm.ShowDialog() == DialogResult.OK)
                                            {
                                                // Saving on the first confirmed header gives the
                                                // document its id before lines are added; later
                                                // passes skip the save because the id is already
                                                // set.
                                                if (Marking.id == 0)
                                                    Marking.Save();
                                                NumPage++;
                                            }
                                            else
                                            {
                                                // Cancelling the header goes back to the type choice
                                                // only while there are no lines; otherwise 0 ends
                                                // the wizard.
                                                NumPage = Marking.nomenclature.Length == 0 ? 1 : 0;
                                            }
                                            HeadForm.Dispose();
                                        }
                                        else
                                        {
                                            Marking.field = Marking.section = Marking.quarter = -1;
                                            if (Marking.id == 0)
                                                Marking.Save();
                                            NumPage = 4;
                                        }
                                        break;
                                    }
                                case 3: // третья страница - данные по номенклатуре
                                    {
                                        var LineForm = new pmLineForm(Marking, null);
                                        // OK moves on to the table; cancel goes back to the header
                                        // page.
                                        if (LineForm.ShowDialog() == DialogResult.OK)
                                            NumPage++;
                                        else
                                            NumPage--;
                                        LineForm.Dispose();
                                        break;
                                    }
                                case 4: // четвертая страница - таблица
                                    {
                                        // Lets pending window messages be handled before the table
                                        // form is built.
                                        Application.DoEvents();
                                        var ctlTableForm = new pmTableForm(Marking, false);
                                        if (ctlTableForm.ShowDialog() == DialogResult.OK)
                                            NumPage++;
                                        else
                                        {
                                            // Cancelling the table sends Accounting back to the
                                            // line page. Other types never visited pages 2 and 3,
                                            // so they return to page 1 if empty, or exit with 0.
                                            if (Marking.type == pmMarkingType.Accounting)
                                                NumPage--;
                                            else
                                            {
                                                NumPage = Marking.nomenclature.Length == 0 ? 1 : 0;
                                            }
                                        }
                                        ctlTableForm.Dispose();
                                        break;
                                    }
                            }
                        }

                        // Save(true) runs only when the wizard reached page 5 and the document is
                        // not closed.
                        if (NumPage == 5 && !Marking.closed)
                        {
                            Marking.Save(true);
                        }
                        else
                        {
                            // On any other exit, a document that was saved but still has no lines
                            // is deleted. A document with lines stays open and unmarked, so the
                            // query at the top resumes it next time.
                            if (Marking.id > 0 && Marking.nomenclature.Length == 0)
                                Marking.Delete();
                        }
                        break;
                    }
                case "uiJournal":
                    {
                        // Lists every marking of the current subdivision, closed or not.
                        var dl = new wfDocList(wfSqlManager.DataStore.Select<pmTreeMarking>("subdivision_id", wfSystem.mySubDivision.id), "Облiк садивного матерiалу");
                        dl.ShowDialog();
                        break;
                    }
                case "uiExchange":
                    {
                        new ExchangeData().ShowDialog();
                        break;
                    }
                case "uiService":
                    {
                        var Service = new wfService();
                        Service.ShowDialog();
                        break;
                    }
            }
        }

        #region DESIGNER

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, before the base form
            // cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.uiClose = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiOperations = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiJournal = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiExchange = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiService = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiMainPanel = new Resco.UIElements.UIWrapPanel();
            this.uiMainPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Children.Add(this.uiClose);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            // 
            // uiCaption
            // 
            this.uiCaption.Text = "Головне МЕНЮ";
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.uiMainPanel);
            // 
            // uiClose
            // 
            this.uiClose.BackColor = System.Drawing.Color.Black;
            this.uiClose.BackgroundImageProperties = new Resco.UIElements.ImageBrushProperties(new System.Drawing.Size(0, 0), new System.Drawing.Point(0, 0));
            this.uiClose.BorderColor = System.Drawing.Color.Black;
            this.uiClose.FocusedBackground.BorderColor = System.Drawing.Color.DarkGray;
            this.uiClose.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.uiClose.ForeColor = System.Drawing.Color.White;
            this.uiClose.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 2D, 2D, 2D, 2D, 100D, 40D);
            this.uiClose.Name = "uiClose";
            this.uiClose.TabIndex = 2;
            this.uiClose.TabStop = false;
            this.uiClose.Text = "Вихід";
            this.uiClose.Click += new Resco.UIElements.UIMouseEventHandler(this.ui_Click);
            // 
            // uiOperations
            // 
            this.uiOperations.BackColor = System.Drawing.Color.Black;
            this.uiOperations.BackgroundImageProperties = new Resco.UIElements.ImageBrushProperties(new System.Drawing.Size(0, 0), new System.Drawing.Point(0, 0));
            this.uiOperations.BorderColor = System.Drawing.Color.Black;
            this.uiOperations.FocusedBackground.BorderColor = System.Drawing.Color.DarkGray;
            this.uiOperations.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.uiOperations.ForeColor = System.Drawing.Color.White;
            this.uiOperations.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0D, 0D, 0D, 0D, 100D, 100D);
            this.uiOperations.Name = "uiOperations";
            this.uiOperations.RoundedCornerRadius = 10;
            this.uiOperations.TabIndex = 2;
            this.uiOperations.Text = "ОПЕРАЦІЇ";
            this.uiOperations.Click += new Resco.UIElements.UIMouseEventHandler(this.ui_Click);
            // 
            // uiJournal
            // 
            this.uiJournal.BackColor = System.Drawing.Color.Black;
            this.uiJournal.BackgroundImageProperties = new Resco.UIElements.ImageBrushProperties(new System.Drawing.Size(0, 0), new System.Drawing.Point(0, 0));
            this.uiJournal.BorderColor = System.Drawing.Color.Black;
            this.uiJournal.FocusedBackground.BorderColor = System.Drawing.Color.DarkGray;
            this.uiJournal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.uiJournal.ForeColor = System.Drawing.Color.White;
            this.uiJournal.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0D, 0D, 0D, 0D, 100D, 100D);
            this.uiJournal.Name = "uiJournal";
            this.uiJournal.RoundedCornerRadius = 10;
            this.uiJournal.TabIndex = 2;
            this.uiJournal.Text = "РЕЄСТРИ";
            this.uiJournal.Click += new Resco.UIElements.UIMouseEventHandler(this.ui_Click);
            // 
            // uiExchange
            // 
            this.uiExchange.BackColor = System.Drawing.Color.Black;
            this.uiExchange.BackgroundImageProperties = new Resco.UIElements.ImageBrushProperties(new System.Drawing.Size(0, 0), new System.Drawing.Point(0, 0));
            this.uiExchange.BorderColor = System.Drawing.Color.Black;
            this.uiExchange.FocusedBackground.BorderColor = System.Drawing.Color.DarkGray;
            this.uiExchange.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.uiExchange.ForeColor = System.Drawing.Color.White;
            this.uiExchange.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0D, 0D, 0D, 0D, 100D, 100D);
            this.uiExchange.Name = "uiExchange";
            this.uiExchange.RoundedCornerRadius = 10;
            this.uiExchange.TabIndex = 2;
            this.uiExchange.Text = "ОБМІН ДАНИМИ";
            this.uiExchange.Click += new Resco.UIElements.UIMouseEventHandler(this.ui_Click);
            // 
            // uiService
            // 
            this.uiService.BackColor = System.Drawing.Color.Black;
            this.uiService.BackgroundImageProperties = new Resco.UIElements.ImageBrushProperties(new System.Drawing.Size(0, 0), new System.Drawing.Point(0, 0));
            this.uiService.BorderColor = System.Drawing.Color.Black;
            this.uiService.FocusedBackground.BorderColor = System.Drawing.Color.DarkGray;
            this.uiService.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.uiService.ForeColor = System.Drawing.Color.White;
            this.uiService.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0D, 0D, 0D, 0D, 100D, 100D);
            this.uiService.Name = "uiService";
            this.uiService.RoundedCornerRadius = 10;
            this.uiService.TabIndex = 2;
            this.uiService.Text = "СЕРВІС";
            this.uiService.Click += new Resco.UIElements.UIMouseEventHandler(this.ui_Click);
            // 
            // uiMainPanel
            // 
            this.uiMainPanel.BorderColor = System.Drawing.Color.Transparent;
            this.uiMainPanel.Children.Add(this.uiOperations);
            this.uiMainPanel.Children.Add(this.uiJournal);
            this.uiMainPanel.Children.Add(this.uiExchange);
            this.uiMainPanel.Children.Add(this.uiService);
            this.uiMainPanel.ChildrenHorizontalAlignment = Resco.UIElements.HAlignment.Center;
            this.uiMainPanel.ChildrenSpacing = new System.Drawing.Size(10, 10);
            this.uiMainPanel.ChildrenVerticalAlignment = Resco.UIElements.VAlignment.Center;
            this.uiMainPanel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0D, 0D, 0D, 0D, 240D, 228D);
            this.uiMainPanel.Name = "uiMainPanel";
            this.uiMainPanel.Padding = new Resco.UIElements.Thickness(10D);
            // 
            // pmMainMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "pmMainMenu";
            this.Text = "Садивний матерiал";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
