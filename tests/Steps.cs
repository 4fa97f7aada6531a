// Test helper: steps through the timber main menu's forms as a finger does (rows, lists, the final post).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Objects.DataProcessors;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;
using Resco.UIElements;

namespace AppForestry.Tests
{
    public static class Steps
    {
        /// <summary>
        /// Posting copies the store to the SD card, which is one folder for every run on this
        /// machine: a copy left there would make the next fresh store offer to restore it.
        /// </summary>
        public static void CleanSdCard(DateTime start)
        {
            if (!Directory.Exists("/Storage Card")) return;
            foreach (var f in Directory.GetFiles("/Storage Card", "AppForestry*.sdf").Concat(Directory.GetFiles("/Storage Card", "Backup*.xml")))
                if (File.GetLastWriteTime(f) >= start) File.Delete(f);
        }

        /// <summary>Taps the list row whose item matches, as a finger does.</summary>
        public static void Pick(Form f, string list, Func<object, bool> match)
        {
            var view = Ui.Field<UIListView>(f, list);
            int i = ((IEnumerable)view.DataSource).Cast<object>().ToList().FindIndex(o => match(o));
            Call(view, "ShowRow", i);
            var r = (Rectangle)Call(view, "RowRect", i);
            Call(view, "ClickAt", new Point(r.X + r.Width / 2, r.Y + r.Height / 2));
        }

        public static object Call(object o, string method, params object[] args)
        {
            return o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        /// <summary>Taps the first data row of the grid, as a finger does.</summary>
        public static void TapFirstRow(Form f, string grid)
        {
            var g = Ui.Field<Resco.Controls.SmartGrid.SmartGrid>(f, grid);
            var area = (Rectangle)typeof(Resco.Controls.SmartGrid.SmartGrid).GetProperty("DataArea", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(g);
            Call(g, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, area.Left + 5, area.Top + 3, 0));
        }

        /// <summary>Makes the grid row of that item the active one and taps the button.</summary>
        public static void Row(Form f, Func<object, bool> match, string button, string grid = "smartGrid")
        {
            var g = Ui.Field<Resco.Controls.SmartGrid.SmartGrid>(f, grid);
            for (int i = 0; i < g.Rows.Count; i++)
                if (!g.Rows[i].IsHeader && g.Rows[i].Data != null && match(g.Rows[i].Data)) { g.ActiveRowIndex = i; break; }
            if (button != null) Ui.Click(f, button);
        }

        /// <summary>Opens the main menu, taps ОПЕРАЦІЇ and the operation's button.</summary>
        public static void Operation(string button)
        {
            Ui.When<wfMainMenu>(m => Ui.Click(m, "uiOperations"));
            Ui.When<wfOperation_Choice>(f => Ui.Click(f, button));
        }

        /// <summary>The final step posts, no copies unless asked.</summary>
        public static void Post(int copies = 0)
        {
            Ui.When<wfDocumentFinalForm>(f => Ui.Click(f, "btnPost"));
            Copies(copies);
        }

        /// <summary>Answers the copies prompt with a count (none where printouts are checked elsewhere).</summary>
        public static void Copies(int n)
        {
            Ui.When(f => Descendants(f).OfType<TextBox>().Any() && Ui.Buttons(f).Any(b => b.Text == "OK"), f =>
            {
                Descendants(f).OfType<TextBox>().First().Text = n.ToString();
                Ui.Buttons(f).First(b => b.Text == "OK").PerformClick();
            });
        }

        public static IEnumerable<Control> Descendants(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (var d in Descendants(child)) yield return d;
            }
        }

        /// <summary>An "other receipts" acceptance of one log, filled as the acceptance forms leave it before posting.</summary>
        public static wfAccept OtherReceipt(long label)
        {
            var doc = new wfAccept
            {
                type = wfTypeAccept.Other, docdate = DateTime.Now, pda_id = wfSystem.myPDA.id, subdivision_id = wfSystem.mySubDivision.id,
                person_id = -1, store_id = 3, field_id = -1, wood_ticket_docnum = "", create_date = DateTime.Now,
                create_version = wfSystem.Version.ToString(), id = wfSystem.myPDA.getNextDocNum(typeof(wfAccept))
            };
            doc.GenerateDocnum();
            doc.nomenclature = new[] { new wfAcceptNomenclature { parent_id = doc.id, line_no = 1, number = label, breed_id = 2, production_id = 1, sort_id = 2, length = 4, diameter = 24, volume = 0.203m, status = wfProductionStatus.Standart } };
            return doc;
        }

        /// <summary>Shows the main menu with the queued steps, then closes it.</summary>
        public static void Menu(Action queue, int seconds = 90)
        {
            Ui.Run(() =>
            {
                queue();
                Ui.When<wfMainMenu>(m => m.Close());
                using (var menu = new wfMainMenu()) menu.ShowDialog();
            }, seconds);
        }
    }
}
