/*
 * Exports and imports the app's entity data from a log screen. The export button serializes every
 * top-level entity type to XML in batches, packs the files into a password-protected temp zip,
 * reads that zip into memory, deletes it and sends the bytes through wfExchange. The import
 * button, shown only for a negative user id, reads one XML file or every XML file in a zip and
 * adds each object to the local store. Both paths build the same entity type list for the
 * XmlSerializer, report steps through LogOperation, and pump the message loop so the form repaints
 * during this synchronous work.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Resco.Controls.MessageBox;
using Resco.UIElements;
using System.Xml.Serialization;
using Resco.IO.Zip;
using System.Reflection;
using System.IO;
using System.Linq;
using DalvaTix.AppForestry.Exchange;
using OpenNETCF.ORM;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Systems;
namespace DalvaTix.AppForestry.Objects.DataProcessors
{
	public class wfDataLog : DalvaTix.AppForestry.Systems.wfBaseForm
	{
        private DalvaTix.AppForestry.wfResco.wfUIButton uiBack;
        private Resco.UIElements.UIProgressBar uiProgressBar;
        private DalvaTix.AppForestry.wfResco.wfUIButton uiDoExchange;
        private Resco.UIElements.UITextBox uiLog;
        private DalvaTix.AppForestry.wfResco.wfUIButton uiDBLoad;
        private System.ComponentModel.IContainer components = null;

		public wfDataLog()
			: base()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();
			//Add any initialization after the InitializeComponent() call
            uiDBLoad.Visible = wfSystem.myUser.id < 0;
        }


        #region SYSTEM

        private void uiBack_Click(object sender, UIMouseEventArgs e)
        {
            // вернуться
            Close();
        }

        /// <summary>
        /// Appends a "time:message" line, moves the caret to the end so the box scrolls to the
        /// newest line, and pumps messages so the text appears while long work runs on this thread.
        /// It is also handed to wfExchange so the exchange code writes into this box.
        /// </summary>
        private void LogOperation(string message)
        {
            uiLog.Text += (string.Format("{0}:{1} \n", DateTime.Now.ToLocalTime().ToLongTimeString(), message));
            uiLog.Select(uiLog.Text.Length, 0);
            uiLog.ScrollToCaret();
            Application.DoEvents();
        }

        private void uiDoExchange_Click(object sender, UIMouseEventArgs e)
        {
            // Batch size: each XML file in the archive holds at most this many rows of one type.
            int _bsize = 5000;
            LogOperation("Формуємо файл вивантаження.");
            Type[] ti = wfSystem.ExecutingAssembly.GetTypes();
            // Entity types that are not subclasses of wfCatalogChild or wfDocumentTable; the
            // import uses the same filter so its serializer knows the same set of types.
            Type[] _types = (from ty in ti where (ty.GetCustomAttributes(typeof(EntityAttribute), true).Count() > 0 && !ty.IsSubclassOf(typeof(wfCatalogChild)) && !ty.IsSubclassOf(typeof(wfDocumentTable))) select ty).ToArray();
            // The serializer writes object[] and needs every possible element type listed up
            // front.
            XmlSerializer xs = new XmlSerializer(typeof(object[]), _types);

            uiProgressBar.Minimum = 0;
            uiProgressBar.Value = 0;
            uiProgressBar.Maximum = 0;
            // The bar counts rows, so its maximum is the total row count over all exported types.
            foreach (Type t in _types)
                uiProgressBar.Maximum += (int)wfSqlManager.DataStore.Count(t);

            string directory = Path.GetTempPath();

            string sZipFile = String.Format("{0}{1}.zip", directory, "logdata");

            ZipArchive za = new ZipArchive(sZipFile, ZipArchiveMode.Create, FileShare.Write);

            foreach (Type t in _types)
            {
                LogOperation(t.Name);
                int _start = 0;

                // Reads rows in pages of _bsize starting at _start; the loop ends at the first
                // empty page.
                object[] os = wfSqlManager.DataStore.Select(t, null, null, _bsize, _start, true);
                while (os.Length > 0)
                {
                    // The file suffix is the page number, so with _bsize 5000 the page at _start
                    // 10000 is written as name2.xml.
                    string fileName = String.Format("{0}\\{1}{2}.xml", directory, t.Name, _start / _bsize);
                    using (StreamWriter tw = new StreamWriter(fileName))
                    {
                        xs.Serialize(tw, os);
                        tw.Close();
                    }
                    // The file is added to the archive encrypted with the same password the import
                    // tries as its fallback, then the temporary XML is removed.
                    za.Add(fileName, "", "123", true, null);
                    File.Delete(fileName);
                    uiProgressBar.Value += os.Length;
                    Application.DoEvents();

                    _start += _bsize;

                    os = wfSqlManager.DataStore.Select(t, null, null, _bsize, _start, true);
                }
            }

            za.Close();
            LogOperation("Файл сформовано ...");
            // The whole archive is read into memory and the file deleted, so only the byte array
            // travels to SendLog.
            FileStream fs = new FileStream(sZipFile, FileMode.Open, FileAccess.Read);
            byte[] bts = new byte[fs.Length];
            fs.Read(bts, 0, Convert.ToInt32(fs.Length));
            fs.Close();

            File.Delete(sZipFile);
            LogOperation("Спроба підключитися до серверу.");
            // Routes wfExchange's own messages into this form's log.
            wfExchange.LogOperation = LogOperation;
            if (wfExchange.RemoteConnect())
            {
                LogOperation("Підключення уcпішне.");
                LogOperation("Спроба надіслати дані.");
                if (wfExchange.SendLog(bts))
                    LogOperation("Дані надіслано.");
                else
                    LogOperation("Дані надіслати не вдалося.");
            }
            else
                LogOperation("Підключитися не вдалося.");

            LogOperation(" = = = = = =");
            MessageBoxEx.Show("Операцію виконано.");
        }

        private void uiDBLoad_Click(object sender, UIMouseEventArgs e)
        {
            wfOpenFileDlg od = new wfOpenFileDlg();
            if (od.ShowDialog() != DialogResult.OK) return;

            Type fileType = typeof(object[]);
            Type[] _types = (from ty in wfSystem.ExecutingAssembly.GetTypes()
                             where (ty.GetCustomAttributes(typeof(EntityAttribute), true).Count() > 0 &&
                                    !ty.IsSubclassOf(typeof(wfCatalogChild)) && !ty.IsSubclassOf(typeof(wfDocumentTable))) select ty).ToArray();

            XmlSerializer xs = new XmlSerializer(fileType, _types);

            ZipArchive za = null;
            string[] files;

            // A .zip choice loads every XML file inside it, and any other file is read as a single
            // XML file.
            bool _bArch = od.Result.EndsWith(".zip");
            if (_bArch)
            {
                za = new ZipArchive(od.Result, ZipArchiveMode.Extract,FileShare.None);
                // Files whose names contain wfLabelRegistry come first and all others follow.
                files = (from name in za.GetFiles("", "*.xml")
                         orderby name.Contains("wfLabelRegistry") ? 0 : 1
                         select name).ToArray();

                // For an archive the bar counts files rather than objects.
                uiProgressBar.Maximum = files.Length;
            }
            else
                files = new string[] { od.Result };

            uiProgressBar.Value = 0;

            try
            {
            foreach (string file in files)
            {
                LogOperation("Завантаження файла " + file);
                Stream fs;
                if (_bArch)
                    try
                    {
                        // The first attempt opens the entry without a password; on any failure it
                        // retries with the password used by the export.
                        fs = za.OpenFile(file, ZipFileMode.Open);
                    }
                    catch
                    {
                        fs = za.OpenFile(file, ZipFileMode.Open, "123");
                    }
                else
                    fs = File.OpenRead(file);

                object[] os = null;
                try
                {
                    os = (object[])xs.Deserialize(fs);
                    // For a single file the bar counts objects, and each specification counts as
                    // its label count. Example: 10 objects including 2 specifications with 3 and 4
                    // labels give 8 + 7 = 15.
                    if (!_bArch)
                    {
                        wfSpecification[] ss = (from s in os where s is wfSpecification  select s as wfSpecification).ToArray();
                        int _sze = os.Length - ss.Length;
                        foreach (wfSpecification s in ss)
                            _sze += s.specification_labels.Length;

                        uiProgressBar.Maximum = _sze;
                    }
                }
                catch (Exception ex)
                {
                    // A file that cannot be deserialized is logged, closed and skipped, and the
                    // next file is tried.
                    LogOperation("Не вдалося завантажити файл " + file + "\n" + ex.GetBaseException().Message);

                    fs.Close();
                    MessageBoxEx.Show("Не вдалося завантажити файл " + file);
                    continue;
                }

                fs.Close();
                bool _fail = false;
                // Every deserialized element is cast to wfDataObject here.
                foreach (wfDataObject o in os)
                {
                    if (o is wfUser)
                        ((wfUser)o).hashpass = wfSystem.GetMd5Hash("123");
                    try
                    {
                        o.Add();
                        if (!_bArch)
                        {
                            if (o is wfSpecification)
                                uiProgressBar.Value += ((wfSpecification)o).specification_labels.Length;
                            else
                                uiProgressBar.Value += 1;
                            Application.DoEvents();
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failing object is logged and reported, and the loop goes on with the
                        // next object; _fail only suppresses the success line for this file.
                        LogOperation("Помилка при завантаженнi об'єкту " + o + "\n" + ex.GetBaseException().Message);
                        MessageBoxEx.Show("Помилка при завантаженнi об'єкту " + o);
                        _fail = true;
                    }
                }

                if (!_fail)
                    LogOperation("завантажено успiшно");

                if (_bArch)
                {
                    uiProgressBar.Value += 1;
                    Application.DoEvents();
                }
            }
            }
            finally
            {
            // The archive is closed even when an exception ends the loop early.
            if (_bArch)
                za.Close();
            }

            // After import the current device record is reloaded from the first wfPDA row, or null
            // when there is none.
            wfSystem.myPDA = wfSqlManager.DataStore.Select<wfPDA>().FirstOrDefault();
        }

         protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		private void InitializeComponent()
		{
            this.uiBack = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiDBLoad = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiProgressBar = new Resco.UIElements.UIProgressBar();
            this.uiDoExchange = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiLog = new Resco.UIElements.UITextBox();
            this.uiMainPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Children.Add(this.uiBack);
            this.uiMainPanelControl.Children.Add(this.uiDoExchange);
            this.uiMainPanelControl.Children.Add(this.uiDBLoad);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            // 
            // uiCaption
            // 
            this.uiCaption.Text = "Логування";
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.uiProgressBar);
            this.uiPanel.Children.Add(this.uiLog);
            // 
            // uiProgressBar
            // 
            this.uiProgressBar.BackColor = System.Drawing.Color.Transparent;
            this.uiProgressBar.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.uiProgressBar.ForeColor = System.Drawing.Color.DarkGray;
            this.uiProgressBar.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Bottom, 2, 2, 2, 2, 236, 30);
            this.uiProgressBar.Name = "uiProgressBar";
            this.uiProgressBar.ProgressFill.BackColor = System.Drawing.Color.Black;
            this.uiProgressBar.TextFormat = "{0:P0}";
            // 
            // uiDoExchange
            // 
            this.uiDoExchange.BackColor = System.Drawing.Color.Black;
            this.uiDoExchange.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.uiDoExchange.ForeColor = System.Drawing.Color.White;
            this.uiDoExchange.ImageTransparentColor = System.Drawing.Color.Black;
            this.uiDoExchange.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 2, 2, 2, 2, 140, 40);
            this.uiDoExchange.Name = "uiDoExchange";
            this.uiDoExchange.PressedBackground.BackColor = System.Drawing.Color.DarkGray;
            this.uiDoExchange.TabIndex = 2;
            this.uiDoExchange.Text = "Вивантажити";
            this.uiDoExchange.Click += new Resco.UIElements.UIMouseEventHandler(this.uiDoExchange_Click);
            // 
            // uiLog
            // 
            this.uiLog.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 35, 240, 193);
            this.uiLog.Multiline = true;
            this.uiLog.Name = "uiLog";
            this.uiLog.ReadOnly = true;
            this.uiLog.ScrollBarsVisibility = System.Windows.Forms.ScrollBars.Vertical;
            this.uiLog.TabIndex = 1;
            this.uiLog.VerticalScrollBarSize = 10;
            // 
            // uiBack
            // 
            this.uiBack.BackColor = System.Drawing.Color.Black;
            this.uiBack.Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.uiBack.ImageTransparentColor = System.Drawing.Color.Black;
            this.uiBack.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 2, 2, 2, 2, 40, 40);
            this.uiBack.Name = "uiBack";
            this.uiBack.TabIndex = 2;
            this.uiBack.Click += new Resco.UIElements.UIMouseEventHandler(this.uiBack_Click);
            // 
            // uiDBLoad
            // 
            this.uiDBLoad.BackColor = System.Drawing.Color.Yellow;
            this.uiDBLoad.Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.UserDB");
            this.uiDBLoad.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 51, 0, 0, 2, 40, 40);
            this.uiDBLoad.Name = "uiDBLoad";
            this.uiDBLoad.TabIndex = 3;
            this.uiDBLoad.Click += new Resco.UIElements.UIMouseEventHandler(this.uiDBLoad_Click);
            // 
            // wfDataLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfDataLog";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }
        #endregion SYSTEM
	}
}
