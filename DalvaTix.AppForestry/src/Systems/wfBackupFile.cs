/*
 * Describes one backup file by date, path and size, and sorts backup files by date.
 */
using System;
using DalvaTix.AppForestry.DataObjects.Catalogs;

namespace DalvaTix.AppForestry.Systems
{
    public class wfBackupFile : wfCatalog
    {
        public DateTime date { get; set; }
        public string path { get; set; }
        public decimal size { get; set; }

        public override int CompareTo(wfCatalog other)
        {
            // Comparisons with any other wfCatalog fall back to the base ordering.
            if (other is wfBackupFile)
                return date.CompareTo(((wfBackupFile)other).date);
            else
                return base.CompareTo(other);
        }
    }
}
