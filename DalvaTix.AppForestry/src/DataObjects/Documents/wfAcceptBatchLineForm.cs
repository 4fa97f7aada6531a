/*
 * Lets the user build a batch of diameter and quantity rows for one accepted nomenclature line,
 * shown in a grid, and hands the rows back in Result. The constructor seeds Result from the
 * nomenclature's existing batch and binds it to the grid. Every button goes through Button_Click,
 * which rebuilds Result, rebinds the grid, then recalculates the totals labels. Adding by diameter
 * first passes Validate, which checks the typed value against nomenclature rules; new rows get a
 * diameter group and a per-piece volume from the nomenclature's breed, production and length.
 * Forward closes with OK only when Result has at least one row.
 */
using System;
using System.Linq;


using System.Windows.Forms;

using Resco.UIElements;
using Resco.Controls.SmartGrid;

using DalvaTix.AppForestry.wfResco;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using Resco.Controls.MessageBox;


namespace DalvaTix.AppForestry.DataObjects.Documents
{
    public partial class wfAcceptBatchLineForm : wfBaseForm
    {
        /// <summary>
        /// Current rows; kept in step with the grid's DataSource and read by the caller after the
        /// form closes with OK.
        /// </summary>
        public batchItem[] Result;
        private wfAcceptNomenclature nomenclature;
        private wfAccept _doc;

        /// <summary>
        /// Private so the form is built only through the public constructor, which sets the
        /// nomenclature that Validate and the volume lookup need.
        /// </summary>
        private wfAcceptBatchLineForm() : base()
        {
            InitializeComponent();
        }

        public wfAcceptBatchLineForm(wfAcceptNomenclature wfAcceptNomenclature ,wfAccept doc): this()
        {
            _doc = doc;
            // An empty batch still gets an empty array, so RefreshTotal and the grid never see
            // null.
            if (wfAcceptNomenclature.batch.Any()) 
                Result = wfAcceptNomenclature.batch.ToArray();
            else                
                Result = new batchItem[0];
         
            nomenclature = wfAcceptNomenclature;
            smartGrid1.DataSource = Result;
            RefreshTotal();
        }

        private void Button_Click(Object sender, UIMouseEventArgs m)
        {
            UIButton btn = (UIButton)sender;
            if (btn == btnAdd)
            {
                if (!Validate()) return;
                var diameter = Convert.ToInt16(tb_CurrentDiameter.Text);
                // Works on a list copy of the bound array; an existing diameter just gets one more
                // piece, e.g. adding 20 twice yields one row with diameter 20 and Quantity 2.
                var batch = ((batchItem[])smartGrid1.DataSource).ToList();
                var item = batch.FirstOrDefault(e => e.Diameter == diameter);
                if (item != null)
                    item.Quantity++;
                else
                {
                    item = new batchItem()
                    {
                        Diameter = diameter,
                        Quantity = 1
                    };
                    // The group lookup may find nothing; -1 then marks the row as having no group.
                    var group = wfDiameterGroup.selectGroup(item.Diameter, nomenclature.breed, nomenclature.production, nomenclature.length);
                    item.DiameterGroupId = (group != null ? group.id : -1);
                    item.Length = nomenclature.length;
                    // Volume is per piece; RefreshTotal multiplies it by Quantity.
                    item.Volume = wfCubature.GetVolume(nomenclature.breed, nomenclature.production, wfMath.Round(item.Diameter), wfMath.Round(item.Length,2));
                    batch.Add(item);
                }
                // Rows are kept sorted by diameter, and the grid is rebound so it shows the new
                // array.
                this.Result = batch.OrderBy(e => e.Diameter).ToArray();
                smartGrid1.DataSource = Result;
                smartGrid1.ActiveRowIndex = 0;
            }

            if (btn == btnAddLine)
            {
                if (smartGrid1.SelectedCell != null && smartGrid1.SelectedCell.Row.Data is batchItem)
                {
                    int index = smartGrid1.SelectedCell.RowIndex;
                    var batchItem = (batchItem)smartGrid1.SelectedCell.Row.Data;
                    batchItem.Quantity++;
                    // Quantity was changed in place on the selected row; rebinding makes the grid
                    // redraw, and the selection is put back on the same row.
                    Result = (batchItem[])smartGrid1.DataSource;
                    smartGrid1.DataSource = Result;
                    smartGrid1.ActiveRowIndex = index;
                }              
            }

            if (btn == btnRemoveLine)
            {
                if (smartGrid1.SelectedCell != null && smartGrid1.SelectedCell.Row.Data is batchItem)
                {
                    int index = smartGrid1.SelectedCell.RowIndex;                                        
                        var batchItem = (batchItem)smartGrid1.SelectedCell.Row.Data;
                        batchItem.Quantity--;
                        // When the count reaches zero the row is dropped by matching its diameter,
                        // and the selection moves up one row.
                        if (batchItem.Quantity <= 0)
                        {
                            Result = Result.Where(e => e.Diameter != batchItem.Diameter).ToArray();
                            index--;
                        }
                                          
                    smartGrid1.DataSource = Result;
                    smartGrid1.ActiveRowIndex = index;
                }
            }
            // Runs for every button, including Back and Forward, after any change above.
            RefreshTotal();
            if (btn == btnBack)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            if (btn == btnForward)
            {
                if ((Result!=null)&&(Result.Length>0))
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
  
            }

        }
        private bool Validate()
        {
            // Empty input is rejected silently, without a message.
            if (String.IsNullOrEmpty(tb_CurrentDiameter.Text))
                return false;

            // Text that is not a number, or is outside the Int16 range, makes Convert throw and
            // lands in the catch, giving the same message as a value of zero or less.
            try
            {
                var diam = Convert.ToInt16(tb_CurrentDiameter.Text);
                if (diam <= 0)
                {
                    MessageBoxEx.Show("Діаметер повинен бути більше 0", "Помилка!");
                    return false;
                }
            }
            catch
            {
                MessageBoxEx.Show("Діаметер повинен бути більше 0", "Помилка!");
                return false;
            }

            // Breeds whose id is in this list get the extra sort checks below: sort C is always
            // refused, sort D only below 15 cm.
            int[] xb = { 2, 56, 47, 42, 46, 55, 34, 35, 135, 140 };
            int diameter = Convert.ToInt32(tb_CurrentDiameter.Text);
            bool isИB = (xb.Contains(nomenclature.breed_id));
            if (isИB)
            {

                
                //3.2.17 Якщо сорт класу С - правило 53 забороняє облік пар
                if (nomenclature.sort.name == "C")
                {
                        MessageBoxEx.Show("Дозволено облік за партіями окрім цінних порід деревини", "Помилка!");
                        return false;
                }

                if (nomenclature.sort.name == "D" && diameter < 15)
                {
                    MessageBoxEx.Show("дозволено облік за партіями окрім цінних порід деревини", "Помилка");
                    return false;
                }

                
            }


            //3.2.18 - Великомірні ділової та будівельної деревини тільки поштучно
            if (nomenclature.length >= 2 && (diameter > 24) )
            {
                // Any length of 2 or more with a diameter above 24 is refused whatever the breed;
                // e.g. length 4 with diameter 26 fails, diameter 24 passes.
                MessageBoxEx.Show("Дозволено облік за партіями круглих лісоматеріалів класів якості C і D 1-24 см довжиною > 2,0 м", "Помилка");
                return false;
            }
                
            return true;
        }

        private void RefreshTotal()
        {
            int qty = 0;
            decimal vol = 0;
            // Count sums Quantity and volume sums Quantity times per-piece Volume; e.g. 3 pieces
            // at 0.05 and 2 at 0.1 give 5 pieces and 0.35.
            foreach (var row in Result)
            {
                qty += row.Quantity;
                vol += (row.Quantity * row.Volume);
            }
            l_TotalCount.Text = "Прийнято " + qty + " шт.";
            l_TotalVolume.Text = "Vзаг.=" + vol + "куб.м";
        }

        private void tb_CurrentDiameter_Click(object sender, UIMouseEventArgs e)
        {
            // Selects the whole text on tap, so the next digits typed replace the previous
            // diameter.
            tb_CurrentDiameter.SelectionStart = 0;
            tb_CurrentDiameter.SelectionLength = tb_CurrentDiameter.Text.Length;
        }



    }
}
