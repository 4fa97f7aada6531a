// Stands in for the missing wfSqlManager: opens the program's store (SQLite in place of SQL CE) and keeps it.
using System;
using System.Linq;
using OpenNETCF.ORM;
using Resco.Controls.MessageBox;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.Exchange;

namespace DalvaTix.AppForestry.Systems
{
    public static class wfSqlManager
    {
        public static SqliteDataStore DataStore;

        /// <summary>
        /// The backup restore copies onto the same path.
        /// </summary>
        public static string dbFileName
        {
            get { return wfSystem.LocalPath + @"\Data\AppForestry.sdf"; }
        }

        private static void Open()
        {
            if (DataStore != null) DataStore.Dispose();
            DataStore = new SqliteDataStore(dbFileName);
            foreach (Type type in wfSystem.ExecutingAssembly.GetTypes().Where(t => t.GetCustomAttributes(typeof(EntityAttribute), false).Length > 0))
                DataStore.AddType(type);
        }

        /// <summary>
        /// Opens or creates the store, registers every entity of the program with its missing tables and
        /// columns, and loads this device's record (null on an empty store).
        /// </summary>
        public static void InitDataStore()
        {
            Open();
            wfSystem.myPDA = DataStore.Select<wfPDA>().FirstOrDefault();
            if (wfSystem.myPDA != null) return;

            // A new store: the newest copy on the SD card is restored when the user wants it,
            // otherwise the first-time load fills it from the exchange server.
            string err;
            if (wfBackupManager.CheckBackup(out err) && MessageBoxEx.ShowYesCancel("Вiдновити БД з резервної копiї?", true, "Так", "Нi"))
            {
                DataStore.Dispose();
                DataStore = null;
                wfBackupManager.RestoreDB();
                Open();
            }
            else
                using (var f = new InitDataForm())
                    f.ShowDialog();
            wfSystem.myPDA = DataStore.Select<wfPDA>().FirstOrDefault();
        }
    }
}
