/*
 * Stores inspection result documents in the chk_Results table, each with its label rows linked by
 * parent_id and deleted with it, and exchanges them on import and export. GenerateDocnum builds
 * the next document number from stored results or, when there are none, from the device's number
 * records. Save either stamps and closes a document that has labels or handles an empty one
 * through a dialog.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using OpenNETCF.ORM;
using System.Xml.Serialization;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Systems;
using Resco.Controls.MessageBox;

namespace DalvaTix.AppForestry.Inspector
{
    [Entity(NameInStore = "chk_Results", KeyScheme = KeyScheme.Identity)]
    [Exchange(Import = true, Export = true)]
    public class chkResults : wfOperation
    {
        chkResultsTable[] labelItems;

        [XmlElement("docnum")]
        public override string xml_docnum
        {
            get { return docnum; }
            // Clearing id lets an imported document get a new identity key from the local store.
            set { docnum = value; id = 0; }
        }

        public override void GenerateDocnum()
        {
            chkResults[] docs = wfSqlManager.DataStore.Select<chkResults>();
            int number = 1;
            if (docs.Length > 0)
            {
                // Max compares whole docnum strings, and the third hyphen part is the counter; a
                // number without exactly three parts restarts the counter at 1.
                string[] parts = docs.Max(doc => doc.docnum).Split('-');
                number = (parts.Length == 3 ? int.Parse(parts[2]) : 0) + 1;
            }
            else
            {
                // With no stored results, numbering continues from the highest doc_num among the
                // device's records whose class ends in chkResults.
                wfPDADocNum[] docNums = wfSystem.myPDA.docnums.Where(docNum => docNum.doc_class.EndsWith("chkResults")).ToArray();
                if (docNums.Length > 0)
                    number = docNums.Max(docNum => docNum.doc_num) + 1;
            }
            // For example, office prefix "KV", division 7, device name "P1" and number 12 give
            // "KV-007P1-00012".
            docnum = string.Format("{0}-{1:D3}{2}-{3:D5}", ((wfRegionalOffice)wfSystem.myPDA.division.owner).prefix.Substring(0, 2), wfSystem.myPDA.division_id, wfSystem.myPDA.name, number);
        }

        [Reference(typeof(chkResultsTable), "parent_id", ReferencedField = "id", Autofill = true, CascadeDelete = true)]
        public chkResultsTable[] labels
        {
            get { return labelItems; }
            set { labelItems = value; }
        }
        public override void Save(bool register)
        {
            // An empty document is never saved: one dialog choice throws, and the other deletes
            // the document.
            if (labels.Length == 0)
                if (MessageBoxEx.ShowYesCancel("Документ пустий ...", new string[] { "Продовжити", "Видалити" }))
                    throw new Exception("Неможливо провести порожнiй документ!");
                else Delete();
            else
            {
                // The device, time and user are stamped only here, right before the document is
                // closed and passed to the base save.
                pda_id = wfSystem.myPDA.id;
                docdate = DateTime.Now;
                user_id = wfSystem.myUser.id;
                person_id = wfSystem.myUser.person_id;
                closed = true;
                base.Save(register);
            }
        }
    }
}
