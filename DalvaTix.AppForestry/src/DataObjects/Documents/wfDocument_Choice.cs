/*
 * A document picker dialog lists stored documents of the given type that are not marked for
 * deletion, newest docdate first. Tapping a row stores it in Result and closes the form with
 * DialogResult.OK, while the close button leaves Result null and returns Cancel. Buttons inside
 * each row print or delete their document; printing sets cancelSelect so that highlighting the row
 * does not also close the form. The arrow buttons scroll the list by 200.
 */
namespace DalvaTix.AppForestry.DataObjects.Documents
{
    #region Using Directives

    using System;
    using System.Windows.Forms;
    using System.Linq;

    using Resco.UIElements;
    using Resco.Controls.MessageBox;
    using DalvaTix.AppForestry.wfResco;

    using DalvaTix.AppForestry.Systems;
    using DalvaTix.AppForestry.Systems.Printer;

    #endregion

    /// <summary>
    /// Форма для выбора документа.
    /// </summary>
    public class wfDocument_Choice : wfBaseForm
    {
        #region Fields (9) 

        /// <summary>
        /// Результат выполнения операции (выбрана операция или отменён выбор)
        /// </summary>
        public wfOperation Result;

        private wfUIButton uiButton_Close;
        private wfUIButton uiButton_Backward;
        private wfUIButton uiButton_Forward;
        private UIListView uiListView;
        private wfDocument_DataTemplate DataTemplate;
        private wfDocument_DataTemplate SelectTemplate;

        /// <summary>
        /// Признак отмены автоматического закрытия формы при выборе операции из списка
        /// </summary>
        private bool cancelSelect = false;

        /// <summary>
        /// Designer container, released in Dispose when non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// Конструктор возвращающий параметры выбранного документа
        /// </summary>
        /// <param name="wfDocumentType">Тип документа выбираемого в форме. Должен быть наследником класса wfOperation.</param>
        /// <param name="Caption">Заголовок формы</param>
        public wfDocument_Choice(Type wfDocumentType, string Caption)
        {
            // This must run before InitializeSource, which assigns to uiListView, and that list is
            // created here.
            InitializeComponent();
            InitializeSource(wfDocumentType);
            uiCaption.Text = Caption;
        }
        #endregion Constructors 

        #region Methods (5) 

        // Private Methods (5) 

        /// <summary>
        /// Заполняет список доступных документов
        /// </summary>
        /// <param name="wfDocumentType">Тип документа</param>
        private void InitializeSource(Type wfDocumentType)
        {
            // The query is copied into an array, so the list does not follow later store changes;
            // a delete reloads it by calling this method again. Cast throws if the stored type's
            // objects are not wfOperation.
            uiListView.DataSource = (from d in wfSqlManager.DataStore.Select(wfDocumentType).Cast<wfOperation>()
                                     where d.marked == false
                                     orderby d.docdate descending
                                     select d).ToArray();
        }

        /// <summary>
        /// Обработчик события клик по кнопкам страниц
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uiButton_Click(object sender, UIMouseEventArgs e)
        {
            // The cast is unchecked because InitializeComponent attaches this handler only to the
            // three page and close buttons.
            if ((wfUIButton)sender == uiButton_Backward)
                uiListView.PageUp(200);
            if ((wfUIButton)sender == uiButton_Forward)
                uiListView.PageDown(200);
            if ((wfUIButton)sender == uiButton_Close)
            {
                // Result keeps its previous value (null unless a row was chosen), so callers
                // should check DialogResult first.
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Обработчик события источник которого - кнопки печать/удаление документа в списке
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uiListView_TemplateElementAction(object sender, UIListViewTemplateActionEventArgs e)
        {
            // Row actions are dispatched by a case-insensitive substring match on the button name,
            // so a name containing both "print" and "del" would run both branches in order.
            if (sender is wfUIButton)
            {
                wfUIButton button = (wfUIButton)sender;
                wfOperation doc = (wfOperation)e.ItemData;
                // печать документа
                if (button.Name.ToLower().Contains("print"))
                {
                    // устанавливаем количество печатаемых экземпляров
                    wfPrinterManager.AskPrintCount(doc);
                    // если количество копий "0", то выходим
                    if (doc.print_count == 0) 
                        return;
                    // отменяем автоматическое закрытие формы при выделении строки
                    this.cancelSelect = true;
                    // выделяем строку
                    uiListView.Select(e.ItemIndex, true);
                    // сохраняем заголовок формы в переменной
                    string title = uiCaption.Text;
                    // устанавливаем новый заголовок - "Документ печатается"
                    uiCaption.Text = "Документ друкується";
                    // Pumps pending messages so that the new caption and the row highlight are
                    // painted before Print blocks the UI thread.
                    Application.DoEvents();
                    // печатаем документ и проверяем на исключение...
                    try
                    {
                        doc.Print();
                    }
                    catch (Exception ex)
                    {
                        // The error is only shown. The selection, caption and cancelSelect are
                        // restored afterwards whether or not printing failed.
                        MessageBoxEx.Show("Не вдалося роздрукувати документ!\r\n" + ex.GetBaseException().Message);
                    }
                    // снимаем выделение со строки
                    uiListView.Select(-1, false);
                    // восстанавливаем заголовок формы
                    uiCaption.Text = title;
                    // включаем автоматическое закрытие формы при выделении строки
                    this.cancelSelect = false;
                }
                // удаление документа
                if (button.Name.ToLower().Contains("del"))
                {
                    doc.Delete();
                    // The list is reloaded with the deleted document's runtime type, not the type
                    // given to the constructor, so a subtype would narrow the list.
                    InitializeSource(doc.GetType());
                }
            }
        }

        /// <summary>
        /// Обработчик изменения выделенного элемента в списке документов
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uiListView_SelectedItemChanged(object sender, EventArgs e)
        {
            // The type test also filters out a null selection, such as the one left by Select(-1,
            // false) after printing.
            if (!cancelSelect && uiListView.SelectedItem is wfOperation)
            {
                // The selected item is the document object itself, so the caller receives the same
                // instance that is shown in the list.
                Result = (wfOperation)uiListView.SelectedItem;
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The base Dispose runs in every case, while components is only disposed on an
            // explicit dispose call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Инициализация объектов
        /// </summary>
        private void InitializeComponent()
        {
            this.uiListView = new UIListView();
            this.DataTemplate = new wfDocument_DataTemplate();
            this.SelectTemplate = new wfDocument_DataTemplate();
            this.uiButton_Close = new wfUIButton();
            this.uiButton_Backward = new wfUIButton();
            this.uiButton_Forward = new wfUIButton();
            this.uiMainPanelControl.SuspendElementLayout();
            this.DataTemplate.SuspendLayout();
            this.SelectTemplate.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Children.Add(this.uiButton_Close);
            this.uiMainPanelControl.Children.Add(this.uiButton_Backward);
            this.uiMainPanelControl.Children.Add(this.uiButton_Forward);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.uiListView);
            // 
            // uiListView
            // 
            this.uiListView.AllowedScrollDirection = Resco.UIElements.ScrollDirection.Vertical;
            this.uiListView.AlternateDataTemplate = this.DataTemplate;
            this.uiListView.BorderThickness = 0;
            this.uiListView.CellMinimumSize = new System.Drawing.Size(40, 40);
            this.uiListView.CellPadding = new Resco.UIElements.Thickness(1, 3, 1, 3);
            this.uiListView.DataTemplate = this.DataTemplate;
            this.uiListView.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 240, 228);
            this.uiListView.Name = "uiListView";
            this.uiListView.ScrollBarsVisibility = System.Windows.Forms.ScrollBars.None;
            this.uiListView.SelectedDataTemplate = this.SelectTemplate;
            this.uiListView.TabIndex = 1;
            this.uiListView.SelectedItemChanged += new System.EventHandler(this.uiListView_SelectedItemChanged);
            this.uiListView.TemplateElementAction += new UIListViewTemplateActionEventHandler(this.uiListView_TemplateElementAction);
            // 
            // DataTemplate
            // 
            this.DataTemplate.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 238, 40);
            this.DataTemplate.Name = "DataTemplate";
            // 
            // SelectTemplate
            // 
            this.SelectTemplate.BackColor = System.Drawing.Color.DarkGray;
            this.SelectTemplate.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 238, 40);
            this.SelectTemplate.Name = "SelectTemplate";
            // 
            // uiButton_Close
            // 
            this.uiButton_Close.BackColor = System.Drawing.Color.Black;
            this.uiButton_Close.BackgroundImageProperties = new Resco.UIElements.ImageBrushProperties(new System.Drawing.Size(0, 0), new System.Drawing.Point(0, 0));
            this.uiButton_Close.BorderColor = System.Drawing.Color.Black;
            this.uiButton_Close.BorderThickness = 0;
            this.uiButton_Close.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.uiButton_Close.ForeColor = System.Drawing.Color.White;
            this.uiButton_Close.IsFocusable = false;
            this.uiButton_Close.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 2, 2, 2, 2, 100, 40);
            this.uiButton_Close.Name = "uiButton_Close";
            this.uiButton_Close.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiButton_Close.TabIndex = 4;
            this.uiButton_Close.Tag = "4";
            this.uiButton_Close.Text = "Закрити";
            this.uiButton_Close.Click += new Resco.UIElements.UIMouseEventHandler(this.uiButton_Click);
            // 
            // uiButton_Backward
            // 
            this.uiButton_Backward.BackColor = System.Drawing.Color.Black;
            this.uiButton_Backward.BorderThickness = 0;
            this.uiButton_Backward.Image = wfImageManager.GetImage("Iconic.White.arrow_up_32x32");
            this.uiButton_Backward.IsFocusable = false;
            this.uiButton_Backward.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 2, 2, 64, 2, 60, 40);
            this.uiButton_Backward.Name = "uiButton_Backward";
            this.uiButton_Backward.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiButton_Backward.TabIndex = 5;
            this.uiButton_Backward.Click += new Resco.UIElements.UIMouseEventHandler(this.uiButton_Click);
            // 
            // uiButton_Forward
            // 
            this.uiButton_Forward.BackColor = System.Drawing.Color.Black;
            this.uiButton_Forward.Image = wfImageManager.GetImage("Iconic.White.arrow_down_32x32");
            this.uiButton_Forward.IsFocusable = false;
            this.uiButton_Forward.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 2, 2, 2, 2, 60, 40);
            this.uiButton_Forward.Name = "uiButton_Forward";
            this.uiButton_Forward.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiButton_Forward.TabIndex = 6;
            this.uiButton_Forward.Click += new Resco.UIElements.UIMouseEventHandler(this.uiButton_Click);
            // 
            // wfDocument_Choice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfDocument_Choice";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.DataTemplate.ResumeLayout();
            this.SelectTemplate.ResumeLayout();
            this.ResumeLayout(false);

        }
        #endregion Methods 
    }
}
