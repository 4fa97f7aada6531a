/*
 * Builds the printer list and turns document lines into the grouped data that printed forms read.
 * GetPrinters combines two built-in printers with any printer that wfFunction.GetExternalPrinter
 * yields for a DLL in the printer folder. GetPrinterByName picks one of them by class name and
 * gives it the settings of the first stored device of its connection type. The
 * ConvertListToListOfArray helpers repeat each line by a per-line count and cut the result into
 * fixed-size arrays. The other static methods filter lines by production type or status, can look
 * up label registry records, and group lines into rows of counts, volumes and joined numbers.
 */
using System;
using System.Collections.Generic;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Objects;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.DataObjects;
using wfDocument = DalvaTix.AppForestry.Services.wfDocument;
using DalvaTix.AppForestry.Services.Functions;
using DalvaTix.AppForestry.Services;
using wfForestry = DalvaTix.AppForestry.DataObjects.Repositores.wfForestry;
using System.Linq;
using System.IO;
using wfFunction = DalvaTix.AppForestry.Services.Functions.wfFunction;

namespace DalvaTix.AppForestry.Systems.Printer
{
    abstract partial class wfPrinterManager
    {
        /// <summary>
        /// Builds a new list on every call. Nothing is cached, so each call scans the folder again
        /// and asks for each external printer again.
        /// </summary>
        internal static List<wfPrinter> GetPrinters()
        {
            var list = new List<wfPrinter>();
            // The built-in printers are added before the external ones. GetPrinterByName takes the
            // first match, so a built-in printer wins over an external printer that has the same
            // ClassName.
            list.Add(new wfWindowsPrinter());
            list.Add(new wfPrinterZPL());

            // GetFiles with only a pattern searches the top folder and not its subfolders. If the
            // folder does not exist, DirectoryInfo.GetFiles throws DirectoryNotFoundException.
            var files = new System.IO.DirectoryInfo(GetPrinterDir()).GetFiles("*.dll");
            foreach (var file in files)
            {
                // Only the bare file name is passed, not the full path. A null result means that
                // file gave no printer, and it is skipped.
                var printer = wfFunction.GetExternalPrinter(file.Name);
                if (printer != null)
                {
                    list.Add(printer);
                }
            }
            return list;
        }
        internal static string GetPrinterDir()
        {
            // The printer folder is the "Mobile/Printers" subpath under the application file path.
            return Path.Combine(wfApplication.AppFilePath(), "Mobile/Printers");
        }

        /// <summary>
        /// Returns null when no printer has this ClassName. The == comparison is ordinal and
        /// case-sensitive. Because GetPrinters is rebuilt here, each call gets a new set of printer
        /// objects.
        /// </summary>
        internal static wfPrinter GetPrinterByName(string ClassName)
        {
            var printers = GetPrinters();
            var printer = printers.FirstOrDefault(x => x.ClassName == ClassName);
            if (printer != null)
            {
                var devise = GetDeviseByPrinter(printer.TypePrinter);
                if (devise != null)
                {
                    // The device's Settings replace the printer's own Settings. When no device is
                    // found, the printer keeps the settings it was created with.
                    printer.Settings = devise.Settings;
                }
            }
            return printer;
        }

        /// <summary>
        /// Maps a connection type to a stored device. None, Internal and any unlisted value give
        /// null. The other types give the first record of their device class, or null when none are
        /// stored.
        /// </summary>
        private static wfDevice GetDeviseByPrinter(wfTypePrinter type)
        {
            switch (type)
            {
                case wfTypePrinter.None: return null;
                // Only the first stored Bluetooth device is used. If several are stored, the
                // others are ignored.
                case wfTypePrinter.Bluetooth: return DataStore.Select<wfBluetoothDevice>().FirstOrDefault();
                case wfTypePrinter.Internal: return null;
                case wfTypePrinter.Ethernet: return DataStore.Select<wfIPPort>().FirstOrDefault();
                case wfTypePrinter.Comm: return DataStore.Select<wfCommPort>().FirstOrDefault();
                case wfTypePrinter.Zebra: return DataStore.Select<wfZebraPrinter>().FirstOrDefault();
                default: return null;
            }
        }

        /// <summary>
        /// A missing delegate gives 0. The array converters then place nothing for that line,
        /// unlike GetAmount, which falls back to a copy count.
        /// </summary>
        internal static int GetAmountByTransaction<T>(NomenclatureChecker<T>.Count amount, T line)
        {
            if (amount == null)
                return 0;
            return amount(line);
        }

        /// <summary>
        /// Falls back to copy when there is no delegate. For example, amount null and copy 3 give
        /// 3, while a delegate always overrides copy.
        /// </summary>
        internal static int GetAmount<T>(NomenclatureChecker<T>.Count amount, T line, int copy)
        {
            if (amount == null)
                return copy;
            return amount(line);
        }

        /// <summary>
        /// Writes each line into fixed-size arrays as many times as its amount says. The last array
        /// is padded with default(T). For example, A with amount 2, B with amount 3 and count 2
        /// give [A,A], [B,B] and [B,default]. With count 0 the first write throws
        /// IndexOutOfRangeException, and a negative count throws when the array is created.
        /// </summary>
        internal static System.Collections.Generic.List<T[]> ConvertListToListOfArray<T>(System.Collections.Generic.List<T> lines, int count, NomenclatureChecker<T>.Count amount)
        {
            var array = new T[count];
            int i = 0;
            var list = new List<T[]>();

            foreach (var line in lines)
            {
                // An amount of zero or less skips the line entirely.
                int a = GetAmountByTransaction(amount, line);
                for (int j = 0; j < a; j++)
                {
                    array[i] = line;
                    i++;
                    // A full array is stored, and writing starts over in a new array. The filled
                    // array is never reused.
                    if (i == count)
                    {
                        list.Add(array);
                        i = 0;
                        array = new T[count];
                    }
                }
            }
            // Keeps the last partly filled array. When the total is an exact multiple of count, no
            // empty array is added.
            if (i != 0)
                list.Add(array);
            return list;
        }

        

        /// <summary>
        /// Same repeat-and-chunk rule as ConvertListToListOfArray, but the count comes from
        /// sizeOrCopy.Number. If Number is null, every line gets 0 and the result is empty. If
        /// sizeOrCopy itself is null, the Number access throws.
        /// </summary>
        internal static List<wfNomenclature[]> ConvertListToListOfArrayNomenclature(List<wfNomenclature> lines, int count, NomenclatureChecker sizeOrCopy)
        {
            var array = new wfNomenclature[count];
            int i = 0;
            var list = new List<wfNomenclature[]>();

            foreach (var line in lines)
            {
                int a = GetAmountByTransaction(sizeOrCopy.Number, line);
                for (int j = 0; j < a; j++)
                {
                    array[i] = line;
                    i++;
                    if (i == count)
                    {
                        list.Add(array);
                        i = 0;
                        array = new wfNomenclature[count];
                    }
                }
            }
            if (i != 0)
                list.Add(array);
            return list;
        }

        
        #region Данные акта приемки

        /// <summary>
        /// Returns the first character upper-cased and the rest lower-cased, with the current
        /// culture's rules. For example, "aBC" gives "Abc". An empty string gives "", and a null
        /// Line throws on Length.
        /// </summary>
        public static string CapitalLetters(string Line)
        {
            if (Line.Length == 0) return "";
            if (Line.Length == 1) return Line.ToUpper();
            // Substring from index 1 with length Length-1 is the whole rest of the string after
            // the first character.
            return Line[0].ToString().ToUpper() + Line.Substring(1, Line.Length - 1).ToLower();
        }
        #endregion
         #region Данные документа Выборка

        #region Мои подразделии
        public static wfForestry GetForestry()
        {
            return wfForestry.Forestry;
        }

        public static wfSubdivision GetDynamicSubdivision()
        {
            // Gives the subdivision of the current global user.
            return wfClientDataGlobal.User.subdivision;
        }

        /// <summary>
        /// With no subdivision, or with the forestry itself, returns every stored subdivision that
        /// is a wfOKPO. Otherwise returns the given subdivision followed by its ancestors. For
        /// example, C with parent B, whose parent is A, gives [C, B, A].
        /// </summary>
        public static wfSubdivision[] GetSubdivisions (wfSubdivision subdivision)
        {
            // A null result from the store is replaced by an empty array, so this branch never
            // returns null.
            if (subdivision == null || subdivision is wfForestry)
                return (DataStore.Select<wfSubdivision>() ?? new wfSubdivision[] { }).Where(record => record is wfOKPO).ToArray();

            var list = new List<wfSubdivision>()
            {
                subdivision
            };
            // The walk stops only when a parent is null, so the parent chain must end.
            while (subdivision.parent != null)
            {
                list.Add(subdivision.parent);
                subdivision = subdivision.parent;
            }
            return list.ToArray();
        }
         #endregion

        #region Таблица расположения Местных данных
       
        /// <summary>
        /// Uses all lines, of every production type. It groups them by a key built from production
        /// and breed. Each row holds both key values, the number of lines and their total volume.
        /// </summary>
        public static List<cc<wfProduction, wfBreed, int, decimal>> GetByTablePlace(List<wfNomenclature> Line)
        {
            return Line.GroupBy(grp => new cb<wfProduction, wfBreed>(grp.production, grp.breed))
                .Select(grp => new cc<wfProduction, wfBreed, int, decimal>(grp.Key.production, grp.Key.breed, grp.Count(), grp.Sum(line => line.volume)))
                .ToList();
        }
        #endregion

        #region Сводная ведомость заготовки
        /// <summary>
        /// Keeps only Assortment lines and groups them by production, breed, length, d_name and
        /// sort_name. Each row has the line count and the summed volume. A line with a null
        /// production throws at the type check.
        /// </summary>
        public static List<cf<wfProduction, wfBreed, decimal, string, string, int, decimal>> GetConsolidated(List<wfNomenclature> Line)
        {
            return Line.Where(line => line.production.type == wfTypeProduction.Assortment)
                .GroupBy(grp => new ce<wfProduction, wfBreed, decimal, string, string>(grp.production, grp.breed, grp.length, grp.d_name, grp.sort_name))
                .Select(grp => new cf<wfProduction, wfBreed, decimal, string, string, int, decimal>(grp.Key.production,
                                                                                                               grp.Key.breed,
                                                                                                               grp.Key.length,
                                                                                                               grp.Key.d_name,
                                                                                                               grp.Key.sort_name,
                                                                                                               grp.Count(),
                                                                                                               grp.Sum(line => line.volume))).ToList();
        }

        /// <summary>
        /// Runs the GetConsolidated grouping first, then regroups its rows by production, breed and
        /// length, adding up their counts and volumes, so d_name and sort_name drop out. For
        /// example, two first-stage rows of 4 lines and 1.2 and of 3 lines and 0.9 with the same
        /// key become one row of 7 and 2.1.
        /// </summary>
        public static List<bs<wfProduction, wfBreed, decimal, int, decimal>> GetConsolidatedGroupBy(List<wfNomenclature> Line)
        {
            return Line.Where(line => line.production.type == wfTypeProduction.Assortment)
                .GroupBy(grp => new ce<wfProduction, wfBreed, decimal, string, string>(grp.production, grp.breed, grp.length, grp.d_name, grp.sort_name))
                .Select(grp => new cf<wfProduction, wfBreed, decimal, string, string, int, decimal>(grp.Key.production,
                                                                                                               grp.Key.breed,
                                                                                                               grp.Key.length,
                                                                                                               grp.Key.d_name,
                                                                                                               grp.Key.sort_name,
                                                                                                               grp.Count(),  
                                                                                                               grp.Sum(line => line.volume))).ToList()
                                                    .GroupBy(grp => new br<wfProduction, wfBreed, decimal>(grp.production, grp.breed, grp.length))
                                                    .Select(grp => new bs<wfProduction, wfBreed, decimal, int, decimal>(grp.Key.production, 
                                                                                                                                grp.Key.breed, 
                                                                                                                                grp.Key.length, 
                                                                                                                                grp.Sum(line => line.count), 
                                                                                                                                grp.Sum(line => line.volume))).ToList();
        }

        /// <summary>
        /// Same grouping as GetConsolidated, with an average price added. A wfSaleNomenclature line
        /// adds its price, and any other line adds 0. For example, one sale line priced 100 and one
        /// plain line give an average of 50.
        /// </summary>
        public static List<cu<wfProduction, wfBreed, decimal, string, string, int, decimal, decimal>> GetConsolidatedSale(List<wfNomenclature> Line)
        {
            return Line.Where(line => line.production.type == wfTypeProduction.Assortment)
                .GroupBy(grp => new bp<wfProduction, wfBreed, decimal, string, string>(grp.production, grp.breed, grp.length, grp.d_name, grp.sort_name))
                .Select(grp => new cu<wfProduction, wfBreed, decimal, string, string, int, decimal, decimal>(
                    grp.Key.production,
                    grp.Key.breed,
                    grp.Key.length,
                    grp.Key.d_name,
                    grp.Key.sort_name,
                    grp.Count(),
                    grp.Sum(line => line.volume), 
                    grp.Average(line => line is wfSaleNomenclature ? ((wfSaleNomenclature)line).price : 0))).ToList();
                                                    
        }



        /// <summary>
        /// Builds the same first stage as GetConsolidatedSale, then regroups by production, breed
        /// and length. It keeps only those three values, so counts, volumes and prices from the
        /// first stage do not reach the result. Each distinct triple gives one row.
        /// </summary>
        public static List<br<wfProduction, wfBreed, decimal>> GetConsolidatedSaleGroupBy(List<wfNomenclature> Line)
        {
            return Line.Where(line => line.production.type == wfTypeProduction.Assortment)
                .GroupBy(grp => new bp<wfProduction, wfBreed, decimal, string, string>(grp.production, grp.breed, grp.length, grp.d_name, grp.sort_name))
                .Select(grp => new cu<wfProduction, wfBreed, decimal, string, string, int, decimal, decimal>(
                    grp.Key.production,
                    grp.Key.breed,
                    grp.Key.length,
                    grp.Key.d_name,
                    grp.Key.sort_name,
                    grp.Count(),
                    grp.Sum(line => line.volume), 
                    grp.Average(line => line is wfSaleNomenclature ? ((wfSaleNomenclature)line).price : 0))).ToList()
                                                    .GroupBy(grp => new br<wfProduction, wfBreed, decimal>(grp.production, grp.breed, grp.length))
                                                    .Select(grp => new br<wfProduction, wfBreed, decimal>(grp.Key.production,
                                                                                                                  grp.Key.breed,
                                                                                                                  grp.Key.length)).ToList();
                                                                                                                                                                  
        }
        #endregion
        

        #region Данные Пакета
            public static List<cf<wfProduction, wfBreed, decimal, string, string, int, decimal>> GetPackage(List<wfNomenclature> Lines)
            {
                return Lines.Where(line => line.production.type == wfTypeProduction.Package)
                            .Select(g => new { package_numbers = g.block, number = g.number, line = g })
                            .GroupBy(a => a.package_numbers)
                            .OrderBy(b=> b.Max(c => c.number))
                            .Select(d => d.First().line)
                            .GroupBy(grp => new ce<wfProduction, wfBreed, decimal, string, string>(grp.production, grp.breed, grp.length, grp.d_name, grp.sort_name))
                            
                            .Select(grp => new cf<wfProduction, wfBreed, decimal, string, string, int, decimal> 
                                (
                                    grp.Key.production,
                                    grp.Key.breed,
                                    grp.Key.length,
                                    grp.Key.d_name,
                                    grp.Key.sort_name,
                                    grp.Count(),
                                    grp.Sum(line => line.volume)
                                ))
                            .ToList();
            }

            
            #endregion

            #region Данные Стопки
            /// <summary>
            /// Keeps Stack lines and groups them by the five-field key. Each row has the line
            /// count, the total volume and the mean volume per line. For example, volumes 1.0 and
            /// 2.0 give 3.0 and 1.5.
            /// </summary>
            public static List<cu<wfProduction, wfBreed, decimal, string, string, int, decimal, decimal>> GetStack(List<wfNomenclature> Lines)
            {
                return Lines.Where(line => line.production.type == wfTypeProduction.Stack)
                        .GroupBy(grp => new bp<wfProduction, wfBreed, decimal, string, string>(grp.production, grp.breed, grp.length, grp.d_name, grp.sort_name))
                        .Select(grp => new cu<wfProduction, wfBreed, decimal, string, string, int, decimal, decimal>
                            (
                                grp.Key.production,
                                grp.Key.breed,
                                grp.Key.length,
                                grp.Key.d_name,
                                grp.Key.sort_name,
                                grp.Count(),
                                grp.Sum(line => line.volume),
                                grp.Average(line => line.volume)
                            ))
                        .ToList();
               
            }
        #endregion

        #region Данные хлыста
        /// <summary>
        /// Keeps Whip lines and groups them by production, breed and sort. Unlike the assortment
        /// methods, each row carries only the summed volume, with no count.
        /// </summary>
        public static List<ck<wfProduction, wfBreed, wfSort, decimal>> GetByWhips(List<wfNomenclature> Line)
        {
            return Line.Where(line => line.production.type == wfTypeProduction.Whip)
                .GroupBy(grp => new bv<wfProduction, wfBreed, wfSort>(grp.production, grp.breed, grp.sort))
                .Select(grp => new ck<wfProduction, wfBreed, wfSort, decimal>(grp.Key.production,
                                                               grp.Key.breed,
                                                               grp.Key.sort,
                                                               grp.Sum(line => line.volume))).ToList();
        }

        /// <summary>
        /// Like GetByWhips but without sort in the key, so volumes of every sort of one production
        /// and breed are added together.
        /// </summary>
        public static List<cm<wfProduction, wfBreed, decimal>> GetByWhipsGroupBy(List<wfNomenclature> Line)
        {
            return Line.Where(line => line.production.type == wfTypeProduction.Whip)
                .GroupBy(grp => new cb<wfProduction, wfBreed>(grp.production, grp.breed))
                .Select(grp => new cm<wfProduction, wfBreed, decimal>(grp.Key.production,
                                                                               grp.Key.breed,
                                                                               grp.Sum(line => line.volume))).ToList();
        }
        #endregion
        #region Данные Лес круглый
        /// <summary>
        /// Makes one row for each distinct production and breed pair among Whip lines. The row
        /// carries the numbers joined by GetNamesIdentyfy. Each pair scans Lines again, so the work
        /// grows with pairs times lines.
        /// </summary>
        public static List<cg<wfProduction, wfBreed, string>> GetIdentyficationList(List<wfNomenclature> Lines)
        {
            return Lines.Where(n => n.production.type == wfTypeProduction.Whip)
                            .Select(g => new cb<wfProduction, wfBreed>(g.production, g.breed))
                            .Distinct()    
                            .Select(c => new cg<wfProduction, wfBreed, string>(c.production, c.breed, GetNamesIdentyfy(Lines, c)))
                            .ToList();
        }

        private static string GetNamesIdentyfy(List<wfNomenclature> Lines, cb<wfProduction, wfBreed> c)
        {
            // A Whip line with a null breed matches every pair of its production, so its number
            // shows up under each breed. Numbers are distinct and joined with a comma and no
            // space, for example "12,15".
            return string.Join(",", Lines.Where(n => n.production.type == wfTypeProduction.Whip && n.production == c.production 
                                                && (n.breed == c.breed || n.breed == null)).Select(n => n.number).Distinct().Select(n => n.ToString()).ToArray());
        }
        #endregion

        #region Данные маркировка

        /// <summary>
        /// For each distinct Whip number, it loads the label registry record and finds the newest
        /// "wfAccept" history entry by reg_datetime. It returns a new wfNomenclature with the
        /// number, that entry's time and docnum, paired with the record. Numbers with no record or
        /// no such entry are dropped. The query runs once, through ToList.
        /// </summary>
        public static List<cn<wfNomenclature, wfLabelRegistry>> GetLabel(List<wfNomenclature> Lines)
        {
            return Lines.Where(n => n.production.type == wfTypeProduction.Whip)
                            .Select(n => n.number)
                            .Distinct()
                            .Select(n => new
                            {
                                query = wfSqlManager.DataStore.Select<wfLabelRegistry>(n),
                                number = n
                            })
                            .Where(l => l.query != null)
                            .Select(l => new
                            {
                                query = l.query.history.Where(h => h.doctype == "wfAccept")
                                                        .OrderByDescending(h => h.reg_datetime)
                                                        .FirstOrDefault(),
                                number = l.number,
                                label = l.query
                            })
                            .Where(record => record.query != null)
                            .Select(l => new cn<wfNomenclature, wfLabelRegistry>(new wfNomenclature() { number = l.number, datetime = l.query.reg_datetime, str_number = l.query.docnum }, l.label))
                            .ToList();
        }

        #endregion

        #region Данные по готовой продукции
        /// <summary>
        /// Keeps lines with the given status whose registry record, looked up with false as the
        /// second argument, has a wood ticket. It gives one row per ticket. The field in each row
        /// is the ticket's own field in catalog mode. Otherwise it is the registry field of the
        /// first line in that ticket's group.
        /// </summary>
        public static List<cn<wfWoodTicket, wfField>> Get1CFinishProduction(List<wfAcceptNomenclature> Lines, wfProductionStatus status)
        {
            var wht = Lines.Where(l => l.status == status)
                            .Select(l => new { registry = wfSqlManager.DataStore.Select<wfLabelRegistry>(l.number, false), line = l })
                            .Where(record => record.registry != null)
                            .Select(l => new { ticket = l.registry.wood_ticket, field = l.registry.field, line = l.line })
                            .Where(record => record.ticket != null)
                            .Select(l => new { ticket = l.ticket, field = l.field, line = l.line })
                            .ToList();
            // The mode is chosen once, from the first row's registry field only, which may be
            // null. A null first field or an empty list falls into the non-catalog branch.
            var field = wht.Select(l => l.field).FirstOrDefault();
            return wht.GroupBy(w => w.ticket)
                                .Select(w => field is wfCatalog ?
                                    new cn<wfWoodTicket, wfField>(w.Key, w.Key.field) :
                                    new cn<wfWoodTicket, wfField>(w.Key, w.Select(f => f.field).FirstOrDefault()))
                                .ToList();
        }

        #endregion

        #region Производство некачественной продукции в разрезе пород и качества

        /// <summary>
        /// Uses the registry's production, breed and sort rather than the line's own, and keeps
        /// only registry productions of Whip type. Lines without a registry record are dropped.
        /// Rows are sorted by production, breed and sort names, and a null breed or sort sorts as a
        /// null name.
        /// </summary>
        public static List<cx<wfProduction, wfBreed, wfSort, decimal, string>> GetUtilProduction(List<wfAcceptNomenclature> Lines, wfProductionStatus status)
        {
            var condition = Lines.Where(n => n.status == status)
                            .Select(l => new
                            {
                                registry = wfSqlManager.DataStore.Select<wfLabelRegistry>(l.number, false),
                                line = l
                            })
                            .Where(record => record.registry != null)
                            .Select(l => new
                            {
                                production = l.registry.production,
                                breed = l.registry.breed,
                                sort = l.registry.sort,
                                line = l.line
                            })
                            .Where(record => record.production.type == wfTypeProduction.Whip)
                            .OrderBy(l => l.production.name)
                            .ThenBy(l => l.breed != null ? l.breed.name : null)
                            .ThenBy(l => l.sort != null ? l.sort.name : null)
                            .ToList();

            return condition
                    .Select(lp => new
                    {
                        production = lp.production,
                        breed = lp.breed,
                        sort = lp.sort,
                        volume = lp.line.volume,
                        number = lp.line.number
                    })
                    .GroupBy(grp => new bv<wfProduction, wfBreed, wfSort>(grp.production, grp.breed, grp.sort))
                    .Select(grp => new
                    {
                        production = grp.Key.production,
                        breed = grp.Key.breed,
                        sort = grp.Key.sort,
                        volume = grp.Sum(l => l.volume),
                        number = string.Join(", ", grp.Select(l => l.number.ToString()).Distinct().ToArray())
                    })
                    .Select(r => new cx<wfProduction, wfBreed, wfSort, decimal, string>
                    (
                        r.production,
                        r.breed,
                        r.sort,
                        r.volume,
                        r.number
                    )).ToList();
        }
        #endregion

        #region Свободная таблица

        /// <summary>
        /// The query is not materialised, so every enumeration runs the registry lookups again.
        /// That includes the FirstOrDefault for each field. One row is produced per distinct field.
        /// The ticket shown is the first line's ticket whose registry field equals that field. In
        /// catalog mode it is the first line's ticket whose own field equals that field.
        /// </summary>
        public static List<cn<wfWoodTicket, wfField>> GetFreeTableTonnage(List<wfAcceptNomenclature> Lines, wfProductionStatus status)
        {
            // The registry is looked up with the single-argument Select here.
            // Get1CFinishProduction and GetSaleTonnageLc pass false as a second argument.
            var cn = Lines.Where(x => x.status == status).Select(n => new
            {
                Registry = wfSqlManager.DataStore.Select<wfLabelRegistry>(n.number),
                Line = n,
            }).Where(w => w.Registry != null).Select(n => new
            {
                WoodTicket = n.Registry.wood_ticket,
                Field = n.Registry.@field,
                Line = n.Line
            }).Where(w => w.WoodTicket != null).Select(n => new
            {
                WoodTicket = n.WoodTicket,
                Field = n.Field,
                Line = n.Line
            });

            // The mode comes from the first non-null registry field, unlike Get1CFinishProduction,
            // which takes the first field even when it is null. With no rows, field is null and
            // the registry-field branch is used.
            var field = cn.Select(d => d.Field).FirstOrDefault(d => d != null);
            // In catalog mode the value taken is each ticket's own field, otherwise the registry
            // field. Null values are dropped before Distinct, which uses the default equality of
            // wfField.
            return cn.Select(n => field is wfCatalog ? n.WoodTicket.field : n.Field).Where(r => r != null).Distinct().Select(f => field is wfCatalog ?
                                                                         new cn<wfWoodTicket, wfField>(cn.FirstOrDefault(c => c.WoodTicket.field == f).WoodTicket, f) :
                                                                         new cn<wfWoodTicket, wfField>(cn.FirstOrDefault(c => c.Field == f).WoodTicket, f)).ToList();

        }


        #endregion

        #region Дубликат формы 1-ЕК
        /// <summary>
        /// Has the same body as GetFreeTableTonnage, so the same rules about re-enumeration and
        /// ticket choice apply. A change made to one method does not reach the other.
        /// </summary>
        public static List<cn<wfWoodTicket, wfField>> GetFreeTableTonnageEk(List<wfAcceptNomenclature> Lines, wfProductionStatus status)
        {
            var cn = Lines.Where(x => x.status == status).Select(n => new
            {
                Registry = wfSqlManager.DataStore.Select<wfLabelRegistry>(n.number),
                Line = n,
            }).Where(w => w.Registry != null).Select(n => new
            {
                WoodTicket = n.Registry.wood_ticket,
                Field = n.Registry.@field,
                Line = n.Line
            }).Where(w => w.WoodTicket != null).Select(n => new
            {
                WoodTicket = n.WoodTicket,
                Field = n.Field,
                Line = n.Line
            });

            // Mode choice as in GetFreeTableTonnage: the first non-null registry field decides
            // whether the ticket's own field is used.
            var field = cn.Select(d => d.Field).FirstOrDefault(d => d != null);
            return cn.Select(n => field is wfCatalog ? n.WoodTicket.field : n.Field).Where(r => r != null).Distinct().Select(f => field is wfCatalog ?
                                                                         new cn<wfWoodTicket, wfField>(cn.FirstOrDefault(c => c.WoodTicket.field == f).WoodTicket, f) :
                                                                         new cn<wfWoodTicket, wfField>(cn.FirstOrDefault(c => c.Field == f).WoodTicket, f)).ToList();

        }
        #endregion

        #region Данные отпуск леса (форма лесничих) 1-ЛК

        /// <summary>
        /// Works like Get1CFinishProduction, but with no status filter, so every line is looked up.
        /// It takes plain wfNomenclature lines and gives one row per wood ticket found through the
        /// registry.
        /// </summary>
        public static List<cn<wfWoodTicket, wfField>> GetSaleTonnageLc(List<wfNomenclature> Lines)
        {
            var wht = Lines.Select(l => new { registry = wfSqlManager.DataStore.Select<wfLabelRegistry>(l.number, false), line = l })
                            .Where(record => record.registry != null)
                            .Select(l => new { ticket = l.registry.wood_ticket, field = l.registry.field, line = l.line })
                            .Where(record => record.ticket != null)
                            .Select(l => new { ticket = l.ticket, field = l.field, line = l.line })
                            .ToList();
            // As in Get1CFinishProduction, only the first row's field decides the mode, and a null
            // first field selects the per-group registry field.
            var field = wht.Select(l => l.field).FirstOrDefault();
            return wht.GroupBy(w => w.ticket)
                                .Select(w => field is wfCatalog ?
                                    new cn<wfWoodTicket, wfField>(w.Key, w.Key.field) :
                                    new cn<wfWoodTicket, wfField>(w.Key, w.Select(f => f.field).FirstOrDefault()))
                                .ToList();
        }
        #endregion
    }
    #endregion
}
