/*
 * Defines a tree-marking document and its line rows, stored in pm_TreeMarking and
 * pm_TreeMarkingNomenclature and exchanged by import and export. GenerateDocnum builds a
 * per-device number, Save stamps and closes a filled document or handles an empty one, and Add
 * writes it to the store keyed by docnum. Rows link to the document through parent_id and are
 * loaded and deleted with it.
 */
using System.Linq;
using System.Xml.Serialization;
using OpenNETCF.ORM;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Helpers;
using DalvaTix.AppForestry.Systems;
namespace DalvaTix.AppForestry.Planting
{
    [Exchange(Import = true, Export = true)]
    [Entity(NameInStore = "pm_TreeMarking", KeyScheme = KeyScheme.Identity)]
    public class pmTreeMarking : wfOperation
    {
        [XmlElement("docnum")]
        public override string xml_docnum { get { return docnum; } set { docnum = value; id = 0; } }

        public override void GenerateDocnum()
        {
            var i = wfSqlManager.DataStore.Select<pmTreeMarking>("pda_id", wfSystem.myPDA.id, false);

            var next_num = 1;

            if (i.Length > 0)
            {
                // Takes the greatest docnum as a string; when splitting it on '-' doesn't give
                // exactly three parts, numbering restarts at 1.
                string[] _num = i.Max(doc => doc.docnum).Split('-');
                next_num = (_num.Length == 3 ? int.Parse(_num[2]) : 0) + 1;
            }
            else
            {
                // With no stored documents for this device, continues from the highest number
                // recorded in the device's docnums for this class.
                var _num = wfSystem.myPDA.docnums.Where(a => a.doc_class.EndsWith("pmTreeMarking")).ToArray();
                if (_num.Length > 0)
                    next_num = _num.Max(b => b.doc_num) + 1;
            }

            // For example, prefix "AB…", division 7, device name "X" and next number 12 give
            // "AB-007X-00012".
            docnum = string.Format("{0}-{1:D3}{2}-{3:D5}", ((wfRegionalOffice)(object)wfSystem.myPDA.division.owner).prefix.Substring(0, 2), wfSystem.myPDA.division_id, wfSystem.myPDA.name, next_num);
        }

        [XmlIgnore]
        public pmSubdivision subdivision
        {
            get { return wfSqlManager.DataStore.Select<pmSubdivision>(subdivision_id); }
            set { subdivision_id = value.id; }
        }
        /// <summary>
        /// Returns -1 when no subdivision is found; the setter ignores its value.
        /// </summary>
        public int division_id { get { return subdivision != null ? subdivision.owner_id : -1; } set { } }
        public wfDivision division { get { return subdivision != null ? (wfDivision)(object)subdivision.owner : null; } }

        [Field]
        public int quarter { get; set; }
        [Field]
        public int section { get; set; }
        [Field]
        public int field { get; set; }

        [Field(Precision = 8, Scale = 2)]
        public decimal total_area { get; set; }

        [Field]
        [XmlIgnore]
        public pmMarkingType type { get; set; }
        /// <summary>
        /// Exposes the enum as an int, since type itself is left out of XML.
        /// </summary>
        public int type_id { get { return (int)type; } set { type = (pmMarkingType)value; } }

        [Reference(typeof(pmTreeMarkingNomenclature), "parent_id", Autofill = true, CascadeDelete = true, ReferencedField = "id")]
        public pmTreeMarkingNomenclature[] nomenclature { get; set; }

        public override void Save(bool register)
        {
            if (nomenclature.Length == 0)
            {
                // If the box returns true, the empty document is refused with an exception;
                // otherwise it is deleted.
                if (Resco.Controls.MessageBox.MessageBoxEx.ShowYesCancel("Документ пустий ...", "Продовжити", "Видалити"))
                {
                    throw new System.Exception("Неможливо провести порожнiй документ!");
                }
                else
                {
                    Delete();
                }
            }
            else
            {
                // A filled document is stamped with the current time and user and marked closed
                // before the base save.
                docdate = System.DateTime.Now;
                user_id = wfSystem.myUser.id;
                person_id = wfSystem.myUser.person_id;
                closed = true;

                base.Save(register);
            }
        }

        public override void Add()
        {
            // Renumbers rows from 1 in array order before storing.
            for (int i = 0; i < nomenclature.Length; i++)
                nomenclature[i].line_no = i + 1;
            
            pmTreeMarking res = wfSqlManager.DataStore.Select<pmTreeMarking>("docnum", docnum, false).FirstOrDefault();
            if (res == null)
                Insert();
            else
            {
                // Reuses the stored id so the update replaces the existing record with the same
                // docnum.
                id = res.id;
                Update();
            }
        }

        public override void Print()
        {

        }
    }

    [Entity(NameInStore = "pm_TreeMarkingNomenclature")]
    public class pmTreeMarkingNomenclature : wfDocumentTable
    {
        [Field(SearchOrder = FieldSearchOrder.Ascending)]
        public int label_id { get; set; }

        public string str_number
        {
            get
            {
                // Zero gives an empty string; otherwise the id is padded to nine digits, so 42
                // gives "000000042".
                if (label_id == 0) return string.Empty;
                else return label_id.ToString("D9");
            }
        }

        [Field]
        public int breed_id { get; set; }

        [XmlIgnore]
        public pmBreed breed
        {
            get { return wfSqlManager.DataStore.Select<pmBreed>(breed_id); }
            set { breed_id = value.id; }
        }

        [Field(Precision = 4, Scale = 1)]
        public decimal height { get; set; }

        [Field(Precision = 4, Scale = 1)]
        public decimal age { get; set; }

        public pmTreeMarking parent
        {
            get { return wfSqlManager.DataStore.Select<pmTreeMarking>(parent_id, false); }
        }
    }
}
