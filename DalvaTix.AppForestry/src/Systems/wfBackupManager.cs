/*
 * Keeps timestamped copies of the local database file on the storage card, and moves documents to
 * and from it as XML. BackupDB deletes old copies, oldest first by the time stamp in their names,
 * and then writes a new one. RestoreDB copies either a chosen copy or the newest one over the
 * local database file, and CheckBackup reports beforehand whether a restore has anything to work
 * with. WriteXML saves a document together with the label records and related objects it refers
 * to, and ReadXML loads such a file back and registers each object. Backup, restore, export and
 * import all hold the same lock, and two stored options control how many copies are kept and
 * whether restore lets the user pick one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using DalvaTix.AppForestry.Appraiser;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.Exchange;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.DataObjects.Catalogs;

namespace DalvaTix.AppForestry.Systems
{
    public class wfBackupManager
    {
        /// <summary>
        /// Root of the removable card. Every backup and XML file is created directly in this
        /// folder, and its string instance is the lock object shared by the four card operations.
        /// </summary>
        public const string SDPath = @"\Storage Card";

        /// <summary>
        /// The native call fills in the bytes free to the caller, the total size and the total free
        /// bytes for the given directory. Only the first value is used.
        /// </summary>
        [DllImport("CoreDLL")]
        private static extern int GetDiskFreeSpaceEx(string DirectoryName, out ulong lpFreeBytesAvailableToCaller, out ulong lpTotalNumberOfBytes, out ulong lpTotalNumberOfFreeBytes);

        /// <summary>
        /// Number of database copies kept on the card, counting the one about to be written. It is
        /// stored as an option under this class's section and defaults to 5.
        /// </summary>
        private static int MaxCount
        {
            get
            {
                return wfSystem.ReadOption<int>("wfBackupManager", "MaxCount", 5);
            }
            set
            {
                wfSystem.WriteOption<int>("wfBackupManager", "MaxCount", value);
            }
        }

        /// <summary>
        /// When true, RestoreDB shows a list of the copies to choose from. When false, which is the
        /// default, it takes the newest copy without asking.
        /// </summary>
        private static bool ShowRestoreDBList
        {
            get
            {
                return wfSystem.ReadOption<bool>("wfBackupManager", "ShowRestoreDBList", false);
            }
            set
            {
                wfSystem.WriteOption<bool>("wfBackupManager", "ShowRestoreDBList", value);
            }
        }

        /// <summary>
        /// Throws if the card folder is missing, or if deleting every older copy still leaves too
        /// little free space. Otherwise it streams the database into a new file named after the
        /// current time.
        /// </summary>
        public static void BackupDB()
        {
            lock (SDPath)
            {
                if (!Directory.Exists(SDPath))
                {
                    throw new Exception("SD картка не виявлена");
                }

                FileInfo fi = new FileInfo(wfSqlManager.dbFileName);

                ulong fba, ttnb, ttnfb;
                GetDiskFreeSpaceEx(SDPath, out fba, out ttnb, out ttnfb);

                string[] files = Directory.GetFiles(SDPath, "AppForestry????????-??????.sdf");
                // A name ends with a 15-character yyyyMMdd-HHmmss stamp followed by ".sdf". That
                // is 15 + 4 = 19 characters, so the stamp starts at Length - 19, and sorting on it
                // puts the oldest copy first.
                List<string> files2 = files.OrderBy<string, DateTime>(s =>
                        DateTime.ParseExact(s.Substring(s.Length - 19, 15), "yyyyMMdd-HHmmss", null)
                    ).ToList();
                // Deletes the oldest copies until at most MaxCount - 1 are left and the free space
                // can hold the database. With MaxCount 5 and 6 copies present, two are removed,
                // and the new copy brings the total back to 5.
                while (files2.Count > MaxCount - 1 || fba < Convert.ToUInt64(fi.Length))
                {
                    if (files2.Count == 0)
                    {
                        throw new Exception("Не вистачає вiльного мiсця на SD картцi");
                    }
                    File.Delete(files2[0]);
                    files2.RemoveAt(0);
                    // Free space is read again after each delete, so the size check compares
                    // against the current card state.
                    GetDiskFreeSpaceEx(SDPath, out fba, out ttnb, out ttnfb);
                }

                // Backup
                BinaryReader br = new BinaryReader(
                    File.Open(wfSqlManager.dbFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)
                    );
                BinaryWriter bw = null;
                try
                {
                    // The opened source allows other readers and writers to share it, so the copy
                    // can start while the database is still open elsewhere.
                    bw = new BinaryWriter(File.OpenWrite(string.Format(@"{0}\AppForestry{1:yyyyMMdd-HHmmss}.sdf", SDPath, DateTime.Now)));

                    byte[] read;
                    do
                    {
                        try { read = br.ReadBytes(10240); }
                        catch (EndOfStreamException) { break; };
                        bw.Write(read);
                    } while (read.Length == 10240);
                }
                finally
                {
                    br.Close();
                    if (bw != null)
                    {
                        bw.Close();
                    }
                }

                wfErrLog.Write("Создана резервная копия базы.");
            }
        }

        /// <summary>
        /// Returns false, with a message in err, when there is no card folder or no file matches
        /// the backup name pattern. On success err is empty. RestoreDB makes no such check itself.
        /// </summary>
        public static bool CheckBackup(out string err)
        {
            if (!Directory.Exists(SDPath))
            {
                err = "SD картка не виявлена";
                return false;
            }
            if (Directory.GetFiles(SDPath, "AppForestry????????-??????.sdf").Length == 0)
            {
                err = "Не виявлено жодної резервної копiї";
                return false;
            }
            err = "";
            return true;
        }

        /// <summary>
        /// When the list is not shown, files2[0] is read, so at least one matching backup must
        /// exist.
        /// </summary>
        public static void RestoreDB()
        {
            lock (SDPath)
            {
                string[] files = Directory.GetFiles(SDPath, "AppForestry????????-??????.sdf");
                // Each copy's size is turned from bytes into megabytes as a decimal. For example,
                // 5,242,880 bytes becomes 5, which shows as "5.0 Mb" in the list label.
                wfBackupFile[] files2 = files.Select<string, wfBackupFile>(str =>
                    new wfBackupFile()
                    {
                        date = DateTime.ParseExact(str.Substring(str.Length - 19, 15), "yyyyMMdd-HHmmss", null),
                        id = 0,
                        marked = false,
                        name = "",
                        path = str,
                        size = new FileInfo(str).Length / 1024m / 1024m
                    }
                ).OrderByDescending<wfBackupFile, DateTime>(f => f.date).ToArray<wfBackupFile>();

                // Ids run from 1 upward with the newest copy first, and the label combines the
                // time stamp with the size.
                for (int i = 0; i < files2.Length; i++)
                {
                    files2[i].id = i + 1;
                    files2[i].name = string.Format("{0:dd.MM.yyyy HH:mm:ss} - {1:0.0} Mb", files2[i].date, files2[i].size);
                }

                wfBackupFile file;
                if (ShowRestoreDBList)
                {
                    wfCatalogChoice fc = new wfCatalogChoice(files2, "Резервнi копiї БД");
                    if (fc.ShowDialog() != DialogResult.OK)
                    {
                        throw new Exception("Операцiю скасовано користувачем");
                    }
                    // A cancelled dialog, or a selection that is not a backup entry, aborts the
                    // restore with an exception, and no file is copied.
                    if (!(fc.Result is wfBackupFile))
                    {
                        throw new Exception("Операцiю скасовано користувачем");
                    }
                    file = (wfBackupFile)fc.Result;
                }
                else
                {
                    file = files2[0];
                }

                // Lets pending window messages, such as the closing dialog, be handled before the
                // blocking copy starts.
                Application.DoEvents();
                // Overwrites the fixed Data\AppForestry.sdf under the application's local path
                // with the chosen copy.
                File.Copy(file.path, wfSystem.LocalPath + @"\Data\AppForestry.sdf", true);
                wfErrLog.Write("Восстановление базы от " + file.date.ToString("dd.MM.yyyy HH:mm:ss"));
            }
        }

        public static void WriteXML(wfOperation doc)
        {
            if (!Directory.Exists(SDPath))
            {
                throw new Exception("SD картка не виявлена");
            }
            lock (SDPath)
            {
                List<wfDataObject> objToExport = new List<wfDataObject>();
                // Chooses by the runtime type's simple name. A document whose type matches no case
                // is exported alone, without related records.
                switch (doc.GetType().Name)
                {
                    case "wfAccept":
                        // Each nomenclature row's label number is looked up in the label registry.
                        // Rows with no registry record are skipped, and the journal is added only
                        // when present.
                        objToExport.AddRange(((wfAccept)doc).nomenclature.Select<wfAcceptNomenclature, wfLabelRegistry>(
                            n => wfSqlManager.DataStore.Select<wfLabelRegistry>(n.number)
                            ).Where(l => l != null).ToArray());
                        if (((wfAccept)doc).journal != null)
                        {
                            objToExport.Add(((wfAccept)doc).journal);
                        }
                        break;
                    case "wfMove":
                        objToExport.AddRange(((wfMove)doc).nomenclature.Select<wfMoveNomenclature, wfLabelRegistry>(
                            n => wfSqlManager.DataStore.Select<wfLabelRegistry>(n.number)
                            ).Where(l => l != null).ToArray());
                        // Parent labels are exported as well, so the receiving side can rebuild
                        // the label hierarchy. The ttn object is added without a null check.
                        objToExport.AddRange(((wfMove)doc).nomenclature.Select<wfMoveNomenclature, wfLabelRegistry>(
                            n => wfSqlManager.DataStore.Select<wfLabelRegistry>(n.parent_label)
                            ).Where(l => l != null).ToArray());
                        objToExport.Add(((wfMove)doc).ttn);
                        break;
                    case "wfMoveOut":
                        objToExport.AddRange(((wfMoveOut)doc).nomenclature.Select<wfMoveOutNomenclature, wfLabelRegistry>(
                            n => wfSqlManager.DataStore.Select<wfLabelRegistry>(n.number)
                            ).Where(l => l != null).ToArray());
                        objToExport.AddRange(((wfMoveOut)doc).nomenclature.Select<wfMoveOutNomenclature, wfLabelRegistry>(
                            n => wfSqlManager.DataStore.Select<wfLabelRegistry>(n.parent_label)
                            ).Where(l => l != null).ToArray());
                        objToExport.Add(((wfMoveOut)doc).ttn);
                        break;
                    case "wfSale":
                        objToExport.AddRange(((wfSale)doc).nomenclature.Select<wfSaleNomenclature, wfLabelRegistry>(
                            n => wfSqlManager.DataStore.Select<wfLabelRegistry>(n.number)
                            ).Where(l => l != null).ToArray());
                        objToExport.AddRange(((wfSale)doc).nomenclature.Select<wfSaleNomenclature, wfLabelRegistry>(
                            n => wfSqlManager.DataStore.Select<wfLabelRegistry>(n.parent_label)
                            ).Where(l => l != null).ToArray());
                        objToExport.Add(((wfSale)doc).ttn);
                        break;
                    case "wfInvent":
                        objToExport.AddRange(((wfInvent)doc).nomenclature.Select<wfInventNomenclature, wfLabelRegistry>(
                            n => wfSqlManager.DataStore.Select<wfLabelRegistry>(n.number)
                            ).Where(l => l != null).ToArray());
                        // An old label is exported only when it differs from the current number,
                        // which avoids adding the same registry record twice for a row.
                        objToExport.AddRange(((wfInvent)doc).nomenclature.Where(n => n.number != n.old_label).Select<wfInventNomenclature, wfLabelRegistry>(
                            n => wfSqlManager.DataStore.Select<wfLabelRegistry>(n.old_label)
                            ).Where(l => l != null).ToArray());
                        break;
                    case "aprTreeMarking":
                        objToExport.AddRange(((aprTreeMarking)doc).labels.Select<aprTreeMarkingTable, aprLabelRegistry>(
                            l => wfSqlManager.DataStore.Select<aprLabelRegistry>(l.label_id)
                            ).Where(a => (wfCatalog)a != null).ToArray());
                        break;
                }

                // The document is always the last element of the serialized array, after the
                // records it refers to.
                objToExport.Add(doc);

                // The file name carries the current second. Two exports within the same second
                // would target the same name. A backup that fails to serialize is closed and
                // deleted, since closing completes its open elements and it would read as whole.
                string fileName = wfBackupManager.SDPath + string.Format(@"\Backup{0:yyyyMMdd-HHmmss}.xml", DateTime.Now);
                XmlWriter xw = XmlWriter.Create(fileName);
                try
                {
                    wfExchange.xmlSerializerExport.Serialize(xw, objToExport.ToArray());
                }
                catch
                {
                    xw.Close();
                    File.Delete(fileName);
                    throw;
                }
                xw.Close();
            }
        }

        /// <summary>
        /// Throws if the file does not exist. Otherwise the whole file is deserialized before any
        /// object is stored, and the reader is closed even when parsing fails.
        /// </summary>
        public static void ReadXML(string filename)
        {
            if (!File.Exists(filename))
            {
                throw new Exception("Файл не знайдено");
            }
            lock (SDPath)
            {
                XmlReader xr = XmlReader.Create(filename);
                object[] objects;
                try
                {
                    objects = (object[])wfExchange.xmlSerializerImport.Deserialize(xr);
                }
                finally
                {
                    xr.Close();
                }

                // Each element must be a wfDataObject or the cast throws. Null entries are
                // dropped, and lower LoadPriority values are added first. The sort is stable, so
                // objects with equal priority keep their file order.
                wfDataObject[] importedObjects = objects.Cast<wfDataObject>()
                    .Where(obj => obj != null).OrderBy(obj => obj.LoadPriority).ToArray<wfDataObject>();

                foreach (wfDataObject o in importedObjects)
                {
                    // Import stops at the first object that fails. Objects already added stay in
                    // place, and the exception names the failing object together with the
                    // innermost error message.
                    try
                    {
                        o.Add();
                        wfExchange.Register(o);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(o.ToString() + " : " + ex.GetBaseException().Message);
                    }
                }
            }
        }
    }
}
