/*
 * Catalog entry stored in wf_Breed with caching on and marked for XML import only. Boolean flags
 * travel in XML as "1"/"0" strings through string wrapper properties. The picture name is turned
 * into an image on demand, and the synonym is looked up in the data store by its id. display_name
 * joins the Ukrainian and Latin short names and falls back to the base catalog name.
 */
using System.Drawing;
using System.Xml.Serialization;
using OpenNETCF.ORM;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    [Entity(NameInStore = "wf_Breed", UseCache = true)]
    [Exchange(Import = true, Export = false)]
    public class wfBreed : wfCatalogTree
    {
        /// <summary>
        /// Backing fields, in the order of the properties below: IsFolder, picture, FlagEN,
        /// Ukrainian full and short names, Latin full and short names, synonym id, then CalcA to
        /// CalcC.
        /// </summary>
        private string      tu;
        private string      tv;
        private bool        tw;
        private string      tx;
        private string      ty;
        private string tz;
        private string ua;
        private int ub;
        private decimal uc;
        private decimal ud;
        private decimal ue;

        /// <summary>
        /// XML carries flags as "1"/"0"; any other text reads as false.
        /// </summary>
        // XmlSerializer takes no override with other XML attributes, so isMark maps here.
        [XmlElement("isMark")]
        public string xml_isMark { get { return xml_marked; } set { xml_marked = value; } }
        [XmlIgnore]
        public override string xml_marked
        {
            get
            {
                return marked ? "1" : "0";
            }

            set
            {
                // A null value also gives false, because the comparison with "1" does not throw.
                marked = value == "1";
            }
        }

        /// <summary>
        /// Unlike the flags, IsFolder stays a raw string and is stored exactly as imported.
        /// </summary>
        [XmlElement("isfolder")]
        [Field]
        public string IsFolder { get { return tu; } set { tu = value; } }


        [Field]
        public string picture { get { return tv; } set { tv = value; } }

        /// <summary>
        /// Not stored or serialized, so the image manager is called again on every read.
        /// </summary>
        [XmlIgnore]
        public Image image
        {
            get
            {
                try
                {
                    // A missing or unreadable picture gives no image instead of an exception.
                    return wfImageManager.GetImage(this.picture);
                }
                catch
                {
                    return null;
                }
            }
        }

        [XmlElement("flagEN")]
        public string xml_flagEN
        {
            get
            {
                return FlagEN ? "1" : "0";
            }

            set
            {
                // Only "1" round-trips. For example, "true" reads as false and is written back as
                // "0".
                FlagEN = value == "1";
            }
        }


        /// <summary>
        /// FlagEN is the first search key; in XML it appears only through xml_flagEN.
        /// </summary>
        [XmlIgnore]
        [Field(SearchOrder = FieldSearchOrder.First)]
        public bool FlagEN { get { return tw; } set { tw = value; } }


        [Field(FieldName = "ukrFullName", Length = 50)]
        [XmlElement("ukrFullName")]
        public string UkrFullName { get { return tx; } set { tx = value; } }

        [XmlElement("ukrShortName")]
        [Field(FieldName = "ukrShortName", Length = 25)]
        public string UkrShortName { get { return ty; } set { ty = value; } }
        /// <summary>
        /// This read-only alias follows UkrShortName, so for ids 33, 22 and 29 it shows the
        /// overwritten value once display_name has been read.
        /// </summary>
        [XmlIgnore]
        public string type__obn { get { return UkrShortName; } }


        [Field(FieldName = "latFullName", Length = 50)]
        [XmlElement("latFullName")]
        public string LatFullName { get { return tz; } set { tz = value; } }

        [Field(FieldName = "latShortName", Length = 25)]
        [XmlElement("latShortName")]
        public string LatShortName { get { return ua; } set { ua = value; } }


        /// <summary>
        /// When the element is absent, the id stays 0, and the Synonym getter looks up key 0.
        /// </summary>
        [Field(FieldName = "synonym_id")]
        [XmlElement("synonym_id")]
        public int SynonymId { get { return ub; } set { ub = value; } }

        [XmlIgnore]
        public wfBreed Synonym
        {
            get
            {
                // No null check: an unset synonym id returns whatever the store gives for that
                // key.
                return wfSqlManager.DataStore.Select<wfBreed>(SynonymId);
            }

            // Assigning null throws, because the setter reads value.id.
            set { SynonymId = value.id; }
        }

        /// <summary>
        /// Precision 10 with scale 7 leaves three digits before the point, so values up to
        /// 999.9999999 fit.
        /// </summary>
        [XmlElement("calcA")]
        [Field(FieldName = "calcA", Precision = 10, Scale = 7)]
        public decimal CalcA { get { return uc; } set { uc = value; } }

        [XmlElement("calcB")]
        [Field(FieldName = "calcB", Precision = 10, Scale = 7)]
        public decimal CalcB { get { return ud; } set { ud = value; } }

        [Field(FieldName = "calcC", Precision = 10, Scale = 7)]
        [XmlElement("calcC")]
        public decimal CalcC { get { return ue; } set { ue = value; } }

        public override string display_name
        {
            get
            {
                try
                {
                    // Ids other than 33, 22 and 29 keep their imported short names.
                    switch (this.id)
                    {
                        // For these ids the short names are overwritten on every read, whatever
                        // was imported.
                        case 33:
                            // The assignments change the object itself, not just the text returned
                            // here.
                            this.UkrShortName = "ХВ";
                            this.LatShortName = "PINO";
                            break;
                        case 22:
                            this.UkrShortName = "МЛ";
                            this.LatShortName = "SOFT";
                            break;
                        case 29:
                            this.UkrShortName = "ТЛ";
                            this.LatShortName = "HARD";
                            break;
                    }

                    // Builds "Ukrainian (Latin)", e.g. "ХВ (PINO)"; either part may be missing.
                    var res = "";
                    if(!string.IsNullOrEmpty(this.UkrShortName)) res += this.UkrShortName;
                    // With only a Latin name, the result has a leading space, e.g. " (PINO)".
                    if (!string.IsNullOrEmpty(this.LatShortName)) res += string.Format(" ({0})", this.LatShortName);

                    // When both short names are empty, it falls back to the base catalog name.
                    if (string.IsNullOrEmpty(res))
                        res = base.display_name;

                    return res;
                }
                catch
                {
                    // Any exception while building the text gives the base catalog name instead.
                    return base.display_name;
                }
            }
        }
    }
}
