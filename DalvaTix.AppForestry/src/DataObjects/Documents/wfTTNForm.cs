/*
 * Road waybill (TTN) step of the move, shipping and sale wizards. The carrier, car model and driver
 * are typed or picked from their catalogues, the trailer kind comes from wfTrailerType_Choice, and
 * the GPS button stores the place of compilation. OK copies the boxes into the waybill and closes
 * with OK; the catalogues themselves are filled later, when the waybill is saved with register.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OpenNETCF.ORM;
using Resco.UIElements;
using Resco.Controls.MessageBox;
using DalvaTix.AppForestry.Helpers;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.wfResco;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Objects.Enumerations;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    public partial class wfTTNForm : wfBaseForm
    {
        private readonly wfOperation _theDoc;
        private readonly wfTTN _ttn;

        /// <summary>
        /// Id of the model picked from the catalogue; typing another model name clears it.
        /// </summary>
        private Guid _carModelId;
        private string _carModelName = "";
        private int _trailerType;
        private string _coord;
        private UITextBox _tbCurrent;

        private wfTTNForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// One constructor serves moves, shipments and sales: all of them are operations that own
        /// the waybill passed in.
        /// </summary>
        public wfTTNForm(wfOperation doc, wfTTN ttn) : this()
        {
            _theDoc = doc;
            _ttn = ttn;

            tb_Carrier.Text = ttn.carrier ?? "";
            tb_CarrierOkpo.Text = ttn.carrier_okpo ?? "";
            tb_CarBrand.Text = ttn.car_brandnew ?? "";
            _carModelId = ttn.car_model;
            _carModelName = tb_CarModel.Text = ttn.car_model_display ?? "";
            // An id without a display name is resolved through the catalogue once.
            if (_carModelId != Guid.Empty && _carModelName == "")
            {
                wfCarModel model = wfSqlManager.DataStore.Select<wfCarModel>(_carModelId);
                if (model != null) _carModelName = tb_CarModel.Text = model.display_name;
            }
            tb_CarNumber.Text = ttn.car_number ?? "";
            tb_TrailerNumber.Text = ttn.trailer_number ?? "";
            // Without a trailer number the stored type means nothing, so it shows empty.
            _trailerType = string.IsNullOrEmpty(ttn.trailer_number) ? (int)wfTrailerType.Unknown : ttn.trailer_type;
            tb_TrailerType.Text = ((wfTrailerType)_trailerType).Description();
            tb_Driver.Text = ttn.driver ?? "";
            tb_License.Text = ttn.driver_license ?? "";
            _coord = !string.IsNullOrEmpty(ttn.coord) ? ttn.coord : doc.coord;
            l_Coord.Text = _coord ?? "";
        }

        #region Події

        private void btn_Click(object sender, UIMouseEventArgs e)
        {
            switch (((wfUIButton)sender).Name)
            {
                case "btnCancel":
                    DialogResult = DialogResult.Cancel;
                    Close();
                    break;

                case "btnGPS":
                    using (var f = new wfGetLocationForm())
                    {
                        f.ShowDialog();
                        // Only a valid fix is taken; otherwise the old place stays.
                        if (f.Result != null && f.Result.IsValid)
                        {
                            _coord = f.strLatitude + ", " + f.strLongitude;
                            l_Coord.Text = _coord;
                        }
                    }
                    Activate();
                    break;

                case "btnKeyboard":
                    SwitchKeyboard(!keyboardPro.Visible);
                    break;

                case "btnOK":
                    if (tb_CarNumber.Text.Trim() == "")
                    {
                        MessageBoxEx.Show("Вкажiть номер автомобiля!", "Помилка!");
                        tb_CarNumber.Focus();
                        return;
                    }
                    if (tb_Driver.Text.Trim() == "")
                    {
                        MessageBoxEx.Show("Вкажiть водiя!", "Помилка!");
                        tb_Driver.Focus();
                        return;
                    }
                    if (tb_TrailerNumber.Text.Trim() != "" && _trailerType == (int)wfTrailerType.Unknown)
                    {
                        MessageBoxEx.Show("Виберiть тип причепа!", "Помилка!");
                        return;
                    }
                    SaveFields();
                    DialogResult = DialogResult.OK;
                    Close();
                    break;
            }
        }

        /// <summary>
        /// Copies the boxes into the waybill. A car already in the catalogue lends its model, type
        /// and dimensions to the fields left empty, because saving the waybill writes them back to
        /// that car.
        /// </summary>
        private void SaveFields()
        {
            _ttn.type = wfTTNType.Auto;
            _ttn.carrier = tb_Carrier.Text.Trim();
            _ttn.carrier_okpo = tb_CarrierOkpo.Text.Trim();
            _ttn.car_brandnew = _ttn.car_brand = tb_CarBrand.Text.Trim();
            _ttn.car_number = tb_CarNumber.Text.Trim().ToUpper();
            _ttn.car_model_display = tb_CarModel.Text.Trim();
            _ttn.car_model = _ttn.car_model_display == _carModelName ? _carModelId : Guid.Empty;
            _ttn.trailer_number = tb_TrailerNumber.Text.Trim().ToUpper();
            _ttn.trailer_type = _ttn.trailer_number == "" ? (int)wfTrailerType.Unknown : _trailerType;
            _ttn.trailer_type_display = _ttn.trailer_number == "" ? "" : ((wfTrailerType)_trailerType).Description();
            _ttn.driver = tb_Driver.Text.Trim();
            _ttn.driver_license = tb_License.Text.Trim();
            // The same place is printed from the waybill and from the document.
            _ttn.coord = _theDoc.coord = _coord;

            wfCar car = FindCar(_ttn.car_number);
            if (car != null)
            {
                if (_ttn.car_model == Guid.Empty && _ttn.car_model_display == "") _ttn.car_model = car.id_car_model_2;
                if (_ttn.car_brandnew_id == Guid.Empty) _ttn.car_brandnew_id = car.id_carmodelnew;
                if (_ttn.car_type == Guid.Empty) _ttn.car_type = car.id_car_type_2;
                if (_ttn.car_height == 0) _ttn.car_height = car.car_height;
                if (_ttn.car_length == 0) _ttn.car_length = car.car_length;
                if (_ttn.car_weight == 0) _ttn.car_weight = car.car_weight;
                if (_ttn.car_width == 0) _ttn.car_width = car.car_width;
            }
        }

        private static wfCar FindCar(string number)
        {
            if (string.IsNullOrEmpty(number)) return null;
            return wfSqlManager.DataStore.Select<wfCar>(new FilterCondition[] {
                new FilterCondition("car_number", number),
                new FilterCondition("marked", false)
            }).FirstOrDefault();
        }

        private void tb_Click(object sender, UIMouseEventArgs e)
        {
            var tb = (UITextBox)sender;
            if (tb == tb_TrailerType)
            {
                using (var f = new wfTrailerType_Choice())
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        _trailerType = (int)f.Result;
                        tb_TrailerType.Text = f.Result2;
                        tb_TrailerNumber.Focus();
                    }
                Activate();
                return;
            }
            // Selecting the whole text lets typing replace the old value.
            tb.SelectionStart = 0;
            tb.SelectionLength = tb.Text.Length;
        }

        /// <summary>
        /// The "..." buttons beside carrier, model and driver open their catalogues.
        /// </summary>
        private void btnChoice_Click(object sender, UIMouseEventArgs e)
        {
            var btn = (wfUIButton)sender;
            if (btn == btnCarrier)
                using (var f = new wfGuidCatalog_Choice(typeof(wfCarrier), "ПЕРЕВIЗНИК"))
                {
                    if (f.ShowDialog() == DialogResult.OK && f.Result is wfCarrier)
                    {
                        var carrier = (wfCarrier)f.Result;
                        tb_Carrier.Text = carrier.name;
                        tb_CarrierOkpo.Text = carrier.okpo ?? "";
                    }
                }
            if (btn == btnCarModel)
                using (var f = new wfGuidCatalog_Choice(typeof(wfCarModel), "МОДЕЛЬ АВТОМОБIЛЯ"))
                {
                    if (f.ShowDialog() == DialogResult.OK && f.Result != null)
                    {
                        _carModelId = f.Result.id;
                        _carModelName = tb_CarModel.Text = f.Result.display_name;
                    }
                }
            if (btn == btnDriver)
                using (var f = new wfGuidCatalog_Choice(typeof(wfDriver), "ВОДIЙ"))
                {
                    if (f.ShowDialog() == DialogResult.OK && f.Result is wfDriver)
                    {
                        var driver = (wfDriver)f.Result;
                        tb_Driver.Text = driver.name;
                        tb_License.Text = driver.driver_license ?? "";
                    }
                }
            Activate();
        }

        private void tb_GotFocus(object sender, EventArgs e)
        {
            var tb = sender as UITextBox;
            if (tb != null) _tbCurrent = tb;
            EnsureVisible();
        }

        /// <summary>
        /// Leaving the car number fills the empty carrier, model and trailer boxes from a car
        /// already in the catalogue, the trailer's type from the trailer catalogue.
        /// </summary>
        private void tb_CarNumber_LostFocus(object sender, EventArgs e)
        {
            wfCar car = FindCar(tb_CarNumber.Text.Trim().ToUpper());
            if (car == null) return;
            wfCarrier carrier = car.carrier;
            if (tb_Carrier.Text.Trim() == "" && carrier != null)
            {
                tb_Carrier.Text = carrier.name;
                tb_CarrierOkpo.Text = carrier.okpo ?? "";
            }
            if (tb_CarModel.Text.Trim() == "" && car.id_car_model_2 != Guid.Empty)
            {
                wfCarModel model = wfSqlManager.DataStore.Select<wfCarModel>(car.id_car_model_2);
                if (model != null)
                {
                    _carModelId = model.id;
                    _carModelName = tb_CarModel.Text = model.display_name;
                }
            }
            if (tb_TrailerNumber.Text.Trim() == "" && car.trailers != null && car.trailers.Length > 0)
            {
                tb_TrailerNumber.Text = car.trailers[0].trailer_number;
                wfCarTrailer trailer = wfSqlManager.DataStore.Select<wfCarTrailer>(new FilterCondition[] {
                    new FilterCondition("trailer_number", tb_TrailerNumber.Text),
                    new FilterCondition("marked", false)
                }).FirstOrDefault();
                if (trailer != null && trailer.trailer_type != (int)wfTrailerType.Unknown)
                {
                    _trailerType = trailer.trailer_type;
                    tb_TrailerType.Text = ((wfTrailerType)_trailerType).Description();
                }
            }
        }

        private void tb_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter && e.KeyCode != Keys.Return) return;
            // Enter walks the boxes top to bottom and wraps round; the trailer kind is a picker
            // and is skipped.
            UITextBox[] order = { tb_Carrier, tb_CarrierOkpo, tb_CarBrand, tb_CarModel, tb_CarNumber, tb_TrailerNumber, tb_Driver, tb_License };
            int i = Array.IndexOf(order, sender as UITextBox);
            if (i >= 0) order[(i + 1) % order.Length].Focus();
        }

        private void EnsureVisible()
        {
            if (_tbCurrent == null) return;
            uiGridPanel.ResetScrollPosition();
            uiGridPanel.EnsureVisible(_tbCurrent);
        }

        private void SwitchKeyboard(bool show)
        {
            keyboardPro.Visible = show;
            // The keyboard sits right above the button row; the grid gets a bottom margin of the
            // keyboard's height so its lower rows stay reachable.
            keyboardPro.Location = PointToScreen(new Point(0, Height - btnKeyboard.Height - keyboardPro.Size.Height));
            uiGridPanel.Margin = show ? new Thickness(0, 0, 0, keyboardPro.Size.Height) : new Thickness(0);
            EnsureVisible();
        }

        #endregion
    }
}
