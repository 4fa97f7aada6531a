/*
 * Loads the current subdivision's unmarked journals of a given type, newest first, and keeps that
 * array as the base for searches typed into the box. Every action works on the selected grid row.
 * Printing posts an unclosed or empty journal before asking for a copy count, viewing gathers the
 * items of the journal's closed documents, and the context menu registers a closed journal for
 * exchange. KeyDown judges each key and the KeyPress that follows swallows rejected ones.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System.Linq;

using OpenNETCF.ORM;
using Resco.Controls.CommonDialogs;
using Resco.Controls.SmartGrid;
using Resco.Controls.MessageBox;

using DalvaTix.AppForestry.wfResco;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.Exchange;
using DialogResult = System.Windows.Forms.DialogResult;
using DalvaTix.AppForestry.Systems.Printer;
using DalvaTix.AppForestry.DataObjects.Documents;

namespace DalvaTix.AppForestry.Objects.DataProcessors
{
    public partial class wfListJournal : Form
    {
        #region - Fields -

        /// <summary>
        /// Unfiltered result of the constructor's query; searches filter this array and an empty
        /// search puts it back in the grid.
        /// </summary>
        private wfJournal[] full_list = new wfJournal[] { };

        /// <summary>
        /// Set by tbSearch_KeyDown and read by the KeyPress raised for the same key, so the two
        /// handlers depend on that order.
        /// </summary>
        private bool nonNumberEntered = false;

        #endregion

        #region - Methods -

        public wfListJournal(Type type)
        {
            InitializeComponent();

            // For a type not derived from wfJournal, full_list stays empty and the grid gets no
            // data source.
            if(type.IsSubclassOf(typeof(wfJournal)))
            {
                // Marked journals are dropped and the rest sorted by docdate descending; the same
                // array is bound to the grid and kept in full_list.
                smartGrid1.DataSource = full_list = wfSqlManager.DataStore.Select(type, "subdivision_id", wfSystem.mySubDivision.id, -1, -1)
                                                                .Cast<wfJournal>()
                                                                .Where(j => !j.marked)
                                                                .OrderByDescending(j => j.docdate)
                                                                .ToArray();
            }
        }

        private void btn_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            wfUIButton b = (wfUIButton)sender;

            if (b == btnCancel)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            else if (smartGrid1.ActiveRowIndex > -1)
            {
                wfJournal j = (wfJournal)smartGrid1.Rows[smartGrid1.ActiveRowIndex].Data;

                if (b == btnPrint)
                {
                    // A journal is posted first when it is not closed or its content is empty; if
                    // posting throws, the error is shown, the title restored and printing skipped.
                    if(!j.closed || j.content.Length == 0)
                    {
                        l_Title.Text = "Щоденник проводиться ...";
                        // Lets the new title repaint before the blocking call.
                        Application.DoEvents();
                                                
                        try
                        {
                            j.Save(true);
                        }
                        catch (Exception ex)
                        {
                            MessageBoxEx.Show("Не вдалося провести щоденник № " + j.docnum + ".\n" + ex.GetBaseException().Message);
                            l_Title.Text = "ЩОДЕННИКИ";
                            return;
                        }
                    }
                    wfPrinterManager.AskPrintCount(j);
                    // Printing goes on only if print_count is positive after the prompt.
                    if(j.print_count > 0)
                    {
                        l_Title.Text = "Щоденник друкується ...";
                        Application.DoEvents();
                        
                        // debugMode is on only around Print and is switched off again whether
                        // printing succeeded or threw.
                        wfSqlManager.DataStore.debugMode = true;
                        try
                        {
                            j.Print();
                        }                            
                        catch (Exception ex)
                        {
                            MessageBoxEx.Show("Не вдалося роздрукувати щоденник № " + j.docnum + ".\n" + ex.GetBaseException().Message);
                        }
                        wfSqlManager.DataStore.debugMode = false;
                    }
                    
                    l_Title.Text = "ЩОДЕННИКИ";
                    smartGrid1.Refresh();
                }
                else
                {
                    // Collects items from the closed documents of the journal's document type
                    // whose journal_num equals its docnum.
                    List<wfNomenclature> nom = new List<wfNomenclature>();
                    Type t = j.GetDocType();
                    
                    //************************************ - ПОСТРОЕНИЕ КОЛЛЕКЦИИ - ******************************************
                    foreach (wfDocument doc in wfSqlManager.DataStore.Select(t, "journal_num", j.docnum).Cast<wfDocument>().Where(doc => doc.closed))
                    {
                        // Each document class is cast by its type name to reach its nomenclature;
                        // a type not listed adds nothing, so the view can open empty.
                        switch (t.Name)
                        {
                            // ПРИХОД
                            case "wfAccept":
                                nom.AddRange(((wfAccept)doc).nomenclature);
                                break;
                            // ПЕРЕМЕЩЕНИЕ
                            case "wfMove":
                                nom.AddRange(((wfMove)doc).nomenclature);
                                break;
                            // СПИСАНИЕ
                            case "wfMoveOut":
                                nom.AddRange(((wfMoveOut)doc).nomenclature);
                                break;
                            //ПРОДАЖИ
                            case "wfSale":
                                nom.AddRange(((wfSale)doc).nomenclature);
                                break;
                            case "wfInvent":    //ИНВЕНТАРИЗАЦИЯ
                                nom.AddRange(((wfInvent)doc).nomenclature);
                                break;
                        }
                    }

                    wfShowNomenclature form = new wfShowNomenclature(nom.ToArray());
                    form.ShowDialog();
                }
            }
        }

        private void tbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            nonNumberEntered = false;

            // On Enter the trimmed text is read as a journal id if it parses as a positive
            // integer, otherwise as a date; an empty box shows the full list again.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Enter)
            {
                string open_str = tbSearch.Text.Trim();

                if (open_str != "")
                {
                    int i = -1;
                    try
                    {
                        // Unparsable text leaves i at -1, so it and zero or negative numbers fall
                        // through to the date branch.
                        i = Int32.Parse(open_str);
                    }
                    catch { }

                    if (i > 0)
                    {
                        // Matches on the journal id; typing 15 shows only the journal with id 15.
                        smartGrid1.DataSource = full_list.Where(j => j.id == i).ToArray();
                    }
                    else
                    {
                        DateTime d = DateTime.MinValue;
                        try
                        {
                            d = DateTime.Parse(open_str).Date;
                        }
                        catch { }
                        // A failed parse leaves DateTime.MinValue, year 1, so any date up to 2000
                        // gives an empty grid rather than the full list.
                        if (d.Year > 2000)
                        {
                            // Equality with the input's date part, so a docdate carrying a time of
                            // day does not match.
                            smartGrid1.DataSource = full_list.Where(j => j.docdate == d).ToArray();
                        }
                        else
                            smartGrid1.DataSource = new wfJournal[] { };
                    }
                }
                else
                    smartGrid1.DataSource = full_list;
            }
            else if (e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9)
            {
                // Top-row and keypad digits and Backspace pass; any other key marks the next
                // KeyPress for rejection, and a top-row digit is rejected when Shift is held.
                if (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)
                {
                    if (e.KeyCode != Keys.Back)
                    {
                        nonNumberEntered = true;
                    }
                }
            }
            else
            {
                nonNumberEntered = (e.KeyData & Keys.Shift) > 0;
            }

        }

        private void tbSearch_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            tbSearch.SelectionStart = 0;
            tbSearch.SelectionLength = tbSearch.Text.Length;
        }

        private void tbSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (nonNumberEntered)
            {
                // Every rejected character is swallowed; '#', ',' or '.' instead inserts the
                // culture's date separator at the caret, only while the text holds none, and moves
                // the caret past it.
                e.Handled = true;
                Resco.UIElements.UITextBox l_TB = (Resco.UIElements.UITextBox)sender;
                string s_Format = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator;

                if ((e.KeyChar == '#' || e.KeyChar == ',' || e.KeyChar == '.') && !l_TB.Text.Contains(s_Format))
                {
                    l_TB.Text = l_TB.Text.Insert(l_TB.SelectionStart, s_Format);
                    l_TB.SelectionStart += s_Format.Length;
                }
            }
        }
        private void contextMenu1_Popup(object sender, EventArgs e)
        {
            // Rebuilt on each popup so the send item appears only when the selected journal is
            // closed.
            contextMenu1.MenuItems.Clear();
            if (smartGrid1.ActiveRowIndex > -1 && ((wfJournal)smartGrid1.Rows[smartGrid1.ActiveRowIndex].Data).closed)
                contextMenu1.MenuItems.Add(menuItem1);
        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            if (smartGrid1.ActiveRowIndex > -1)
            {
                wfJournal j = (wfJournal)smartGrid1.Rows[smartGrid1.ActiveRowIndex].Data;

                // Repeats the closed check before registering the journal with wfExchange.
                if (j.closed)
                {
                    wfExchange.Register(j);
                }
            }            
        }

        #endregion
    }
}
