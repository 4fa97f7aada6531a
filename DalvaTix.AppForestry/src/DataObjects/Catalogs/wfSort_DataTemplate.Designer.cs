namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    partial class wfSort_DataTemplate
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.uiButton1 = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.SuspendLayout();
            // 
            // uiButton1
            // 
            this.uiButton1.BackColor = System.Drawing.Color.Black;
            this.uiButton1.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "display_name", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.uiButton1.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold);
            this.uiButton1.ForeColor = System.Drawing.Color.White;
            this.uiButton1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 25F, 5F, 0F, 0F, 70F, 70F);
            this.uiButton1.Name = "uiButton1";
            this.uiButton1.RoundedCornerRadius = 10;
            // 
            // wfSort_DataTemplate
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Children.Add(this.uiButton1);
            this.Size = new System.Drawing.Size(119, 80);
            this.ResumeLayout();

        }

        #endregion

        private DalvaTix.AppForestry.wfResco.wfUIButton uiButton1;
    }
}
