/*
 * Keeps a wfNomenclature held in DataContext in step with the length, diameter and quality-class
 * boxes, and shows its volume to four decimals. Leaving either numeric box recomputes the volume
 * through wfCubature. Text that does not parse as a decimal zeroes the edited field and the volume
 * at once. Enter moves from length to diameter to the quality-class picker, and Enter on that box
 * calls GiveAwayFocus. Every handler casts DataContext, so it must already hold a wfNomenclature.
 */
using System;
using System.Windows.Forms;
using Resco.UIElements;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.wfResco;
using DalvaTix.AppForestry.DataObjects.Documents;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    public partial class wfAssortmentPanel : UIUserPanel
    {
        /// <summary>
        /// Set by the host; called when Enter is pressed on tb_Sort, and skipped while null.
        /// </summary>
        public Action GiveAwayFocus = null;
        public wfAssortmentPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on LostFocus of both numeric boxes. The warning only appears when leaving the
        /// length box with a length over 10, and it does not stop the recalculation.
        /// </summary>
        public void RecalcVolume(Object sender, EventArgs e)
        {
            wfNomenclature n = (wfNomenclature)this.DataContext;
            if (sender == tb_Length &&  n.length > 10) Resco.Controls.MessageBox.MessageBoxEx.Show("Ви впевненi, що довжина сортименту вiдповiдає дiйсностi?");
            // Length is rounded to two places before the lookup and diameter uses wfMath.Round's
            // default.
            n.volume = wfCubature.GetVolume(n.breed, n.production, wfMath.Round(n.diameter), wfMath.Round(n.length,2));
            l_Volume.Text = n.volume.ToString("0.0000");
            n.SetDiameterGroup();
        }

        private void tb_Click(Object sender, UIMouseEventArgs e)
        {
            UITextBox tb = (UITextBox)sender;
            // tb_Sort is read-only, so a click opens the picker instead of selecting text; a
            // cancelled dialog or a null result leaves the document unchanged.
            if (tb == tb_Sort)
            {
                using (wfSort_Choice dlg = new wfSort_Choice())
                if (dlg.ShowDialog() == DialogResult.OK && dlg.Result != null) 
                {
                    wfNomenclature doc = this.DataContext as wfNomenclature;
                    if (doc != null)
                    {
                        wfSort s = dlg.Result;
                        doc.sort = s;
                        tb_Sort.Text = s.display_name;
                        tb_Sort.Focus();
                    }
                }
            }
            else
            {
                // Selects the whole text so typing replaces the value.
                tb.SelectionStart = 0;
                tb.SelectionLength = tb.Text.Length;
            }
        }

        private void tb_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyValue == 13) // Enter
            {
                switch (((UITextBox)sender).Name)
                {
                    case "tb_Length":
                        tb_Diameter.Focus();
                        tb_Diameter.SelectionStart = 0;
                        tb_Diameter.SelectionLength = tb_Diameter.Text.Length;
                        break;
                    case "tb_Diameter":
                        // Reuses the click handler, so Enter on the diameter box opens the
                        // quality-class picker.
                        tb_Click(tb_Sort, new UIMouseEventArgs(tb_Sort));
                        break;
                    case "tb_Sort":
                        if (GiveAwayFocus != null) GiveAwayFocus();
                        break;
                }
            }
        }

        /// <summary>
        /// Only invalid text is handled here; valid numbers reach the document through the
        /// OnPropertyChanged bindings. Clearing a box makes Parse throw, so the field and the
        /// volume read 0 until RecalcVolume runs.
        /// </summary>
        private void tb_TextChanged(object sender, EventArgs e)
        {
            UITextBox textBox = (UITextBox)sender;
            bool flag = true;
            try
            {
                decimal.Parse(textBox.Text.Trim());
            }
            catch
            {
                flag = false;
            }
            if (!flag)
            {
                wfNomenclature n = (wfNomenclature)this.DataContext;
                if (textBox == tb_Length) n.length = 0;
                if (textBox == tb_Diameter) n.diameter = 0;
                n.volume = 0;
                l_Volume.Text = (new decimal(0)).ToString("0.0000");
            }
        }

        /// <summary>
        /// Sort name and volume have no binding, so they are copied by hand here; a null sort shows
        /// as empty text.
        /// </summary>
        public override void Refresh()
        {
            wfNomenclature nom = (wfNomenclature)this.DataContext;
            tb_Sort.Text = nom.sort != null ? nom.sort.display_name : "";
            l_Volume.Text = nom.volume.ToString("0.0000");
            base.Refresh();
        }

        public void SetReadOnly(wfTypeInvent typeInvent)
        {
            bool enabled = typeInvent == wfTypeInvent.QualityChange;
            tb_Sort.Enabled = enabled;
            tb_Length.Enabled = enabled;
            tb_Diameter.Enabled = enabled;
            l_Volume.Enabled = enabled;
        }

        public void TakeFocus()
        {
            tb_Length.Focus();
            tb_Length.SelectionStart = 0;
            tb_Length.SelectionLength = tb_Length.Text.Length;
        }

        /// <summary>
        /// With useSort false, the document gets sort_id 1 and the name of doc.sort is shown; with
        /// useSort true nothing changes.
        /// </summary>
        internal void SetSort(bool useSort)
        {
            if (!useSort)
            {
                wfNomenclature doc = this.DataContext as wfNomenclature;
                if (doc != null)
                {
                    doc.sort_id = 1;
                    tb_Sort.Text = doc.sort.display_name;
                }
            }
        }
    }
}
