/*
 * Contract catalog record kept in the wf_Contract table under a wfPartner owner, imported by
 * exchange but never exported. Currency, division and main annex are stored only as an id or
 * document number and are looked up in the data store on every read. Dates are held as DateTime
 * fields and travel through XML as formatted strings. Production lines and annex totals are
 * autofilled child rows removed with the contract, and the available, sold and extra volumes are
 * recomputed from them on each read rather than stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenNETCF.ORM;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Helpers;
using DalvaTix.AppForestry.Systems;
using System.Xml.Serialization;
using DalvaTix.AppForestry.Objects.Enumerations;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    /// <summary>
    /// Контракт
    /// </summary>
    [Entity(NameInStore = "wf_Contract", Owner = typeof(wfPartner), UseCache = true)]
    [Exchange(Import = true, Export = false)]
    public class wfContract : wfCatalogExt
    {
        #region Валюта

        /// <summary>
        /// валюта
        /// </summary>
        [Field]
        public int currency_id { get; set; }

        [XmlIgnore]
        public wfCurrency currency
        {
            // Queries the store on every read instead of holding the currency object.
            get { return wfSqlManager.DataStore.Select<wfCurrency>(currency_id); }
            // Only the id is kept; assigning null throws when value.id is read.
            set { currency_id = value.id; }
        }

        #endregion

        /// <summary>
        /// тип контракта
        /// </summary>
        [Field]
        [XmlIgnore]
        public wfTypeContract type { get; set; }

        /// <summary>
        /// тип контракта (числом)
        /// </summary>
        public int type_id
        {
            // type is the persisted field but is hidden from XML, so type_id carries it as a
            // number; any int casts to the enum without a range check.
            get { return (int)type; }
            set { type = (wfTypeContract)value; }
        }

        [XmlIgnore]
        public override string display_name
        {
            // Combines the contract name with date_from written as day.month.year.
            get { return string.Format("№{0} вiд {1:dd.MM.yyyy}", name, date_from); }
        }

        [XmlIgnore]
        public string owner_okpo
        {
            // Relies on the owner being a wfPartner, as the Entity attribute declares; a null
            // owner throws on reading okpo and another type throws on the cast.
            get { return ((wfPartner)owner).okpo; }
        }

        #region Подразделение

        /// <summary>
        /// подразделение
        /// </summary>
        [Field]
        public int division_id { get; set; }

        [XmlIgnore]
        public wfDivision division
        {
            get
            {
                // Like currency, this is a fresh store lookup on each access.
                return wfSqlManager.DataStore.Select<wfDivision>(division_id);
            }
            set
            {
                division_id = value.id;
            }
        }
        #endregion

        /// <summary>
        /// дата начала действия
        /// </summary>
        [Field]
        [XmlIgnore]
        public DateTime date_from { get { return __date_from; } set { __date_from = value; } }

        [XmlElement("date_from")]
        public string xml_date_from
        {
            get { return date_from.DateTimeFormat(); }
            // Reads back what DateTimeFormat writes; text that DateTime.Parse cannot read throws
            // FormatException during deserialization.
            set { date_from = DateTime.Parse(value); }
        }

        /// <summary>
        /// дата подписания
        /// </summary>
        [Field]
        [XmlIgnore]
        public DateTime date_sign { get { return __date_sign; } set { __date_sign = value; } }

        [XmlElement("date_sign")]
        public string xml_date_sign
        {
            get { return date_sign.DateTimeFormat(); }
            set { date_sign = DateTime.Parse(value); }
        }

        #region Общий обьём договора

        /// <summary>
        /// Обьём по контракту
        /// </summary>
        [XmlElement("total_volume")]
        [Field(Precision = 10, Scale = 3)]
        public decimal ContractTotalVolume { get; set; }

        #endregion

        /// <summary>
        /// дата завершения действия
        /// </summary>
        [Field]
        [XmlIgnore]
        public DateTime date_to { get { return __date_to; } set { __date_to = value; } }

        [XmlElement("date_to")]
        public string xml_date_to
        {
            get { return date_to.DateTimeFormat(); }
            set { date_to = DateTime.Parse(value); }
        }

        /// <summary>
        /// Length 15 bounds the annex document number that main_annex searches by.
        /// </summary>
        [Field(Length = 15)]
        public string main_annex_docnum { get; set; }

        [XmlIgnore]
        public wfContractAnnex main_annex
        {
            get
            {
                // Matches on docnum and takes the first hit, so an unknown number gives null and
                // duplicate numbers resolve to whichever row the store returns first.
                return wfSqlManager.DataStore
                    .Select<wfContractAnnex>("docnum", main_annex_docnum)
                        .FirstOrDefault();

            }
            set
            {
                main_annex_docnum = value.docnum;
            }
        }

        #region Обьекты приложений

        /// <summary>
        /// Обьекты приложений
        /// </summary>
        [XmlElement(ElementName = "production")]
        [Reference(typeof(ContractProduction), "parent_id", CascadeDelete = true, ReferencedField = "id", Autofill = true)]
        public ContractProduction[] Production { get; set; }

        #endregion

        #region Обьекты итогов по приложениям

        /// <summary>
        /// Обьекты итогов по приложениям
        /// </summary>
        [XmlElement(ElementName = "anex_totals")]
        [Reference(typeof(AnexTotal), "parent_id", CascadeDelete = true, ReferencedField = "id", Autofill = true)]
        public AnexTotal[] AnexTotals { get; set; }

        #endregion

        /// <summary>
        /// Отчисления от обьёма дополнительных объектов
        /// </summary>
        [XmlElement(ElementName = "extra_volume")]
        [Field(Precision = 10, Scale = 3)]
        public decimal ExtraVolume { get; set; }

        /// <summary>
        /// Обьём доступный для добавления доп объектов
        /// </summary>
        [XmlIgnore]
        public decimal ExtraAvailable { get { return ContractTotalVolume * 0.1M - ExtraVolume - ExtraSold; } }

        /// <summary>
        /// Продано доп обьектов
        /// </summary>
        [XmlIgnore]
        private decimal ExtraSold
        {
            get
            {
                // Sums the Volume of sold labels flagged Mismatch across all production lines, or
                // 0 with no lines. ExtraAvailable takes this and ExtraVolume from a tenth of
                // ContractTotalVolume: total 500, ExtraVolume 20 and 12 mismatched gives 50 − 20 −
                // 12 = 18, and the result can go below zero.
                return Production == null ? 0 : Production
                    .Select(x => x.SoldLabels.Where(y => y.Mismatch).Sum(y => y.Volume))
                    .Sum();
            }
        }

        /// <summary>
        /// Обьём доступный на контракте
        /// </summary>
        [XmlIgnore]
        public decimal VolumeAvailable
        {
            // Sums each line's own VolumeAvailable; a null or empty Production gives 0.
            get { return Production == null ? 0 : Production.Select(x => x.VolumeAvailable).Sum(); }
        }

        /// <summary>
        /// Обьём продан
        /// </summary>
        [XmlIgnore]
        public decimal VolumeSold
        {
            // Sold is how far the contract total exceeds the available sum, floored at 0: total
            // 500 with 320 available gives 180, while more available than the total gives 0.
            get { return ContractTotalVolume > VolumeAvailable ? ContractTotalVolume - VolumeAvailable : 0; }
        }

        /// <summary>
        /// Суб-контракты (Документ номер - информация о документе)
        /// </summary>
        [XmlIgnore]
        public IEnumerable<SubContract> SubContracts
        {
            get
            {
                // i is captured by the lazy Select, so ids 1, 2, 3 are handed out while the result
                // is enumerated, and enumerating the same result again keeps counting from where
                // it stopped.
                var i = 1;

                // Production must be non-null here since it is used directly; groups come out in
                // the order their Docnum first appears.
                return Production
                    .GroupBy(p => p.Docnum)
                    .Select(g => new SubContract
                    {
                        Id = i++,
                        DocNum = g.Key,
                        ProductionList = g.Select(m => m).ToList()
                    });
            }
        }

        public void RemoveFromSold(long labelNumber)
        {
            // Searches every ContractProduction in the store, not only this contract's lines, for
            // one whose sold labels contain the number.
            var production = wfSqlManager.DataStore.Select<ContractProduction>()
                                    .FirstOrDefault(x => x.SoldLabels.Any(y => y.Label == labelNumber));

            if (production != null)
            {
                // Deletes every SaleLabel row with this Label value; when no production line holds
                // the label, nothing is deleted.
                wfSqlManager.DataStore.Delete<SaleLabel>("Label", labelNumber);
            }
        }

        #region External fields

        /// <summary>
        /// Backing fields start at a fixed early date rather than DateTime.MinValue, and that is
        /// what the dates read and serialize as until they are set.
        /// </summary>
        private DateTime __date_from = new DateTime(1900, 1, 1);
        private DateTime __date_sign = new DateTime(1900, 1, 1);
        private DateTime __date_to = new DateTime(1900, 1, 1);

        #endregion
    }
}
