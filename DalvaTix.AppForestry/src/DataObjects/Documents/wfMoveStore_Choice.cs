/*
 * Modal dialog that asks which kind of storage point a transfer goes to; the caller checks
 * DialogResult and then reads Result. All five buttons share btn_Click, which tells them apart by
 * reference, records the choice and closes the form.
 */
using Resco.UIElements;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Objects.Enumerations;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    /// <summary>
    /// Диалог выбора типа склада
    /// </summary>
    public partial class wfMoveStore_Choice : wfBaseForm
    {
        /// <summary>
        /// Keeps Other when the dialog is cancelled, so it means nothing unless DialogResult is OK.
        /// </summary>
        public wfTypeStore Result = wfTypeStore.Other;

        /// <summary>
        /// Конструктор
        /// </summary>
        public wfMoveStore_Choice()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Событие обработки  нажатий кнопок
        /// </summary>
        private void btn_Click(object sender, UIMouseEventArgs e)
        {
            wfResco.wfUIButton btn = (wfResco.wfUIButton)sender;
            if (btn == btnCancel) DialogResult = System.Windows.Forms.DialogResult.Cancel;
            else
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                if (btn == btnTrill) Result = wfTypeStore.Trill;
                if (btn == btnMedium) Result = wfTypeStore.Medium;
                if (btn == btnFactory) Result = wfTypeStore.Factory;
                if (btn == btnUnbark) Result = wfTypeStore.Unbark;
            }
            Close();
        }
    }
}
