/*
 * Shows a list of unmarked operation documents, newest first, and lets the user search, print,
 * delete, view or export the selected one. The constructor fills full_list once; searches re-bind
 * the grid to a filtered copy of it, and an empty search restores it. Every action reads the
 * document from the grid's active row, so nothing happens while ActiveRowIndex is -1. The print
 * button doubles as delete: SelectionChanged relabels it from the closed flag, and btn_Click
 * branches on that same flag. KeyDown sets a flag that the following KeyPress uses to suppress or
 * translate characters.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;

using DalvaTix.AppForestry.DataObjects.Documents;

using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Objects;
using DalvaTix.AppForestry.Objects.Enumerations;

using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Systems.Printer;
using DalvaTix.AppForestry.Exchange;

using Resco.Controls.MessageBox;

namespace DalvaTix.AppForestry.Objects.DataProcessors
{
    public partial class wfDocList : Form
    {
        #region SYSTEM BINDINGS

        /// <summary>
        /// Filtered and sorted source list that every search filters from; the grid may show a
        /// subset of it at any time.
        /// </summary>
        wfOperation[] full_list = new wfOperation[0];
        /// <summary>
        /// Caption passed to the constructor, kept so the title can be restored after printing and
        /// compared in SelectionChanged.
        /// </summary>
        String __caption = "";
        /// <summary>
        /// Set in KeyDown and read in KeyPress, which fires after KeyDown for the same key, to
        /// decide whether the character is dropped.
        /// </summary>
        bool nonNumberEntered = false;

        #endregion

        #region СОБЫТИЙНАЯ МОДЕЛЬ

        /// <summary>
        /// Marked documents are excluded here, so neither the grid nor any later search can show
        /// them.
        /// </summary>
        public wfDocList( wfOperation[] list, string caption ) {
            InitializeComponent();
            smartGrid1.DataSource =
                full_list =
                    ( list.Where( doc => !doc.marked ).OrderByDescending( doc => doc.docdate ) ).ToArray<wfOperation>();
            l_Title.Text = __caption = caption;
        }

        /// <summary>
        /// All three buttons share this handler and are told apart by reference. Print and show
        /// need a selected row; without one the click does nothing.
        /// </summary>
        private void btn_Click( object sender, Resco.UIElements.UIMouseEventArgs e ) {
            wfResco.wfUIButton btn = (wfResco.wfUIButton)sender;
            // Вихід
            if( btn == btnCancel ) {
                btnCancel.BackColor = System.Drawing.Color.DarkGray;
                // Lets the darker button colour paint before the form closes.
                Application.DoEvents();
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            else {
                // Нажат хоть один ряд
                if( smartGrid1.ActiveRowIndex > -1 ) {
                    wfOperation doc = (wfOperation)smartGrid1.Rows[smartGrid1.ActiveRowIndex].Data;
                    // Друк
                    if( btn == btnPrint ) {
                        // Если документ проведен и может быть распечатан
                        if( doc.closed ) {
                            // The print count asked for is stored on the document; zero means the
                            // user declined, so printing stops.
                            wfPrinterManager.AskPrintCount( doc );
                            if( doc.print_count == 0 ) {
                                return;
                            }

                            // Отображаем пользователю информацию о формировании печатных форм
                            l_Title.Text = "Документ друкується ...";
                            // Repaints the title before the blocking Print call.
                            Application.DoEvents();

                            // debugMode is turned on only for the print and turned off afterwards;
                            // the exception is caught, so the reset runs even when printing fails.
                            wfSqlManager.DataStore.debugMode = true;
                            try {
                                doc.Print();
                            }
                            catch( System.Exception ex ) {
                                MessageBoxEx.Show( string.Format( "Не вдалося роздрукувати документ № {0}.\n", doc.docnum ) + ex.GetBaseException().Message );
                            }
                            wfSqlManager.DataStore.debugMode = false;

                            l_Title.Text = __caption;
                        }
                        else {
                            // Not closed means the button reads "Видалити", so this branch deletes
                            // after the user confirms.
                            if( MessageBoxEx.ShowYesCancel( "Дійсно видалити документ?", true, "Так", "Ні" ) ) {
                                doc.Delete();
                                // The row is removed from the grid and from full_list, so a later
                                // search does not show the deleted document again.
                                full_list = full_list.Where( x => x != doc ).ToArray();
                                smartGrid1.Rows.RemoveAt( smartGrid1.ActiveRowIndex );
                                // Clears the selection, so the next click acts on no row until the
                                // user picks one again.
                                smartGrid1.ActiveRowIndex = -1;
                            }
                        }
                    }
                    // Просмотр
                    else {
                        // A TTN is shown through its base document; after the swap the base
                        // document's type chooses the form below.
                        if( doc.GetType().Name == "wfTTN" ) {
                            doc = ( (wfTTN)doc ).base_doc;
                            if( doc == null ) {
                                MessageBoxEx.Show( "Документ не знайдено!" );
                                return;
                            }
                        }

                        Form frm;
                        // Types are matched by class name; any other type, including a TTN whose
                        // base document is not listed, returns without opening a form.
                        switch( doc.GetType().Name ) {
                            case "wfAccept":
                                frm = new wfShowNomenclature( ( (wfAccept)doc ).nomenclature );
                                break;
                            case "wfMove":
                                frm = new wfShowNomenclature( ( (wfMove)doc ).nomenclature );
                                break;
                            case "wfMoveOut":
                                frm = new wfShowNomenclature( ( (wfMoveOut)doc ).nomenclature );
                                break;
                            case "wfSale":
                                frm = new wfShowNomenclature( ( (wfSale)doc ).nomenclature );
                                break;
                            case "wfInvent":
                                frm = new wfShowNomenclature( ( (wfInvent)doc ).nomenclature );
                                break;
                            case "aprTreeMarking":
                                frm = new DalvaTix.AppForestry.Appraiser.aprTMTableForm( (DalvaTix.AppForestry.Appraiser.aprTreeMarking)doc, true );
                                break;
                            case "pmTreeMarking":
                                frm = new DalvaTix.AppForestry.Planting.pmTableForm( (DalvaTix.AppForestry.Planting.pmTreeMarking)doc, true );
                                break;
                            default:
                                return;
                        }
                        frm.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Повурнення / зміна даних у пошуковому полі
        /// </summary>
        private void tbSearch_KeyDown( object sender, KeyEventArgs e ) {
            // Обнуляємо флаг неправильного вводу
            nonNumberEntered = false;

            // Натиснули Enter
            if( e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return ) {
                // A positive integer is matched against id, not the displayed docnum; otherwise
                // the text is tried as a date. Example: "15" shows the document with id 15, and
                // text that parses as neither gives an empty grid.
                string critery = tbSearch.Text.Trim();
                if( critery != "" ) {
                    // вводили цифри
                    int i = -1;
                    try {
                        // A parse failure leaves i at -1, so zero, negative or non-numeric input
                        // falls through to the date check.
                        i = Int32.Parse( critery );
                    }
                    catch {
                    }

                    // Введено № документа
                    if( i > 0 ) {
                        smartGrid1.DataSource = full_list.Where( j => j.id == i ).ToArray();
                    }
                    else {
                        // Перевіряємо на дату
                        DateTime d = DateTime.MinValue;
                        try {
                            d = DateTime.Parse( critery ).Date;
                        }
                        catch {
                        }

                        // Введена дата
                        if( d.Year > 2000 ) {
                            smartGrid1.DataSource = full_list.Where( j => j.docdate.Date == d ).ToArray();
                        }
                        else
                            smartGrid1.DataSource = new wfOperation[] {};
                    }
                }
                else
                    smartGrid1.DataSource = full_list;
            }
            else {
                // Shifted top-row digits are flagged, so KeyPress drops the symbol or turns '#'
                // into a separator. Numpad digits leave the flag false through the empty
                // statement, Backspace is allowed, and every other key is flagged.
                if( e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9 )
                    nonNumberEntered = ( ( e.KeyData & Keys.Shift ) > 0 );
                else if( e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9 );
                else if( e.KeyCode != Keys.Back )
                    // Введены неверные данные
                    nonNumberEntered = true;
            }
        }

        /// <summary>
        /// Виділення всього тексту при натисканні
        /// </summary>
        private void tbSearch_Click( object sender, Resco.UIElements.UIMouseEventArgs e ) {
            // Selecting all text lets a new search replace the old one on the next keystroke.
            tbSearch.SelectionStart = 0;
            tbSearch.SelectionLength = tbSearch.Text.Length;
        }

        /// <summary>
        /// Flagged characters never reach the box. Of those, only '#', ',' and '.' insert the
        /// current culture's date separator at the caret. Example: typing 1, 2, '.' with separator
        /// '/' gives "12/".
        /// </summary>
        private void tbSearch_KeyPress( object sender, KeyPressEventArgs e ) {
            if( nonNumberEntered ) {
                e.Handled = true;

                Resco.UIElements.UITextBox box = (Resco.UIElements.UITextBox)sender;
				string separator = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator;

                // Вставка разделителя даты
                if( e.KeyChar == '#' || e.KeyChar == ',' || e.KeyChar == '.' ) {
                    box.Text = box.Text.Insert( box.SelectionStart, separator );
                    // Moves the caret past the inserted separator so the next digit follows it.
                    box.SelectionStart += separator.Length;
                }
            }
        }

        /// <summary>
        /// Keeps the print button label in step with the closed flag that btn_Click checks, and for
        /// the unposted-documents caption shows the selected document's type as the title.
        /// </summary>
        private void smartGrid1_SelectionChanged( object sender, EventArgs e ) {
            if( smartGrid1.ActiveRowIndex > -1 ) {
                wfOperation doc = (wfOperation)smartGrid1.Rows[smartGrid1.ActiveRowIndex].Data;
                if( doc.closed )
                    btnPrint.Text = "Друк";
                else
                    btnPrint.Text = "Видалити";
                // Для непровиних документів змінюємо заголовок на тип документа
                if( __caption == "НЕПРОВЕДЕНІ ДОКУМЕНТИ" ) {
                    l_Title.Text = TypeToName( doc.GetType().Name );
                }
            }
        }

        /// <summary>
        /// Only the five listed types get a name; any other type gives an empty string, which
        /// leaves the title blank.
        /// </summary>
        private String TypeToName( String typeName ) {
            switch( typeName ) {
                case "wfAccept":
                    return "ПРИЙМАННЯ";

                case "wfMove":
                    return "ПЕРЕМІЩЕННЯ";

                case "wfMoveOut":
                    return "ВИВЕЗЕННЯ";

                case "wfSale":
                    return "РЕАЛІЗАЦІЯ";

                case "wfInvent":
                    return "ІНВЕНТАРІЗАЦІЯ";

                default:
                    return "";
            }
        }

        #endregion

        /// <summary>
        /// Rebuilt on each popup: the menu is left empty unless the active row holds a closed
        /// document.
        /// </summary>
        private void contextMenu1_Popup( object sender, EventArgs e ) {
            // видаляємо усі елементи кантекстного меню
			contextMenu1.MenuItems.Clear();

			// відправка в 1С доступна лише для проведених документів
            if( smartGrid1.ActiveRowIndex > -1 && ( ( (wfOperation)smartGrid1.Rows[smartGrid1.ActiveRowIndex].Data ).closed ) )
				contextMenu1.MenuItems.Add( menuItem1 );
        }

        /// <summary>
        /// The document itself is registered before the switch, so even the paths that return early
        /// have already queued it.
        /// </summary>
        private void menuItem1_Click( object sender, EventArgs e ) {
            if( smartGrid1.ActiveRowIndex > -1 ) {
                wfOperation op = (wfOperation)smartGrid1.Rows[smartGrid1.ActiveRowIndex].Data;
                if( op.closed ) {
                    wfExchange.Register( op );
                    switch( wfSystem.appType ) {
                        case wfApplicationType.VallevelPro:
                            // Stays empty for a TTN, so that case registers only its base document
                            // and no labels.
                            wfNomenclature[] nomen = new wfNomenclature[] {};
                            switch( op.GetType().Name ) {
                                case "wfAccept":
                                    nomen = ( (wfAccept)op ).nomenclature;
                                    break;
                                case "wfMove":
                                    nomen = ( (wfMove)op ).nomenclature;
                                    wfExchange.Register( ( (wfMove)op ).ttn );
                                    break;
                                case "wfMoveOut":
                                    nomen = ( (wfMoveOut)op ).nomenclature;
                                    wfExchange.Register( ( (wfMoveOut)op ).ttn );
                                    break;
                                case "wfSale":
                                    nomen = ( (wfSale)op ).nomenclature;
                                    wfExchange.Register( ( (wfSale)op ).ttn );
                                    break;
                                case "wfInvent":
                                    nomen = ( (wfInvent)op ).nomenclature;
                                    break;
                                case "wfTTN":
                                    wfExchange.Register( ( (wfTTN)op ).base_doc );
                                    break;
                                default:
                                    return;
                            }
                            // Each nomenclature row's number is used as the key to load its label
                            // registry record, which is then registered.
                            foreach( wfLabelRegistry label in nomen.Select( a => wfSqlManager.DataStore.Select<wfLabelRegistry>( a.number ) ) ) {
                                wfExchange.Register( label );
                            }
                            break;
                        case wfApplicationType.Appraiser:
                            // For the Appraiser type the operation is cast to aprTreeMarking, and
                            // each label's label_id loads the label registry record that is
                            // registered.
                            foreach( DalvaTix.AppForestry.Appraiser.aprLabelRegistry label in ( (DalvaTix.AppForestry.Appraiser.aprTreeMarking)op ).labels.Select( a => wfSqlManager.DataStore.Select<DalvaTix.AppForestry.Appraiser.aprLabelRegistry>( a.label_id ) ) ) {
                                wfExchange.Register( label );
                            }
                            break;
                        default:
                            return;
                    }
                }
            }
        }
    }
}
