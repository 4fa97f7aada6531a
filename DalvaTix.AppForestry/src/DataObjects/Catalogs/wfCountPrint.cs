/*
 * Keeps a print count per document number and derives the integer key from that number when a
 * record arrives through XML. Import sets xml_docnum, which fills docnum and computes id; Save
 * stores the record through the base class, then writes the encrypted number and count as an
 * option entry.
 */
using System;
using OpenNETCF.ORM;
using System.Xml.Serialization;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    [Entity(NameInStore = "wf_CountPrint")]
    [Exchange(Import = true, Export = true)]
    public class wfCountPrint : wfDataObject
    {
        private int _id;
        
        [FieldAttribute(IsPrimaryKey = true)]
        [XmlIgnore]
        public int id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }


        private string _docnum;
        [XmlElement("docnum")]
        public string xml_docnum
        {
            get { return this.docnum; }
            set
            {
                this.docnum = value;
                try
                {
                    // A 15-character number keys on its last five characters, so "...00123" gives
                    // id 123; a 9-character number prefixes the index of its third character in
                    // wfPDA.ttn_letters, so index 2 with "000456" gives 2000456.
                    if (this.docnum.Length == 15)
                        this.id = Int32.Parse(this.docnum.Substring(10));
                    else if (this.docnum.Length == 9)
                        this.id = Int32.Parse(wfPDA.ttn_letters.IndexOf(this.docnum[2]).ToString() + this.docnum.Substring(3));
                }
                catch
                {
                    // Non-digit text, overflow or a null docnum yields 0; other lengths leave id
                    // unchanged.
                    this.id=0;
                }
            }
        }

        [XmlIgnore]
        [FieldAttribute(isSoftKey=true, SearchOrder=FieldSearchOrder.Ascending, RequireUniqueValue=true, Length=15)]
        public string docnum
        {
            get
            {
                return _docnum;
            }
            set
            {
                _docnum = value;
            }
        }

        private int _countt;
        [FieldAttribute]
        public int countt
        {
            get
            {
                return _countt;
            }
            set
            {
                _countt = value;
            }
        }

        public override void Save()
        {
            base.Save();
            // The base save runs before the count is encrypted and written under "wfCountPrint".
            string scrypt = Crypto.EncryptIt(this.docnum);
            string scrypt2 = Crypto.EncryptIt(this.countt.ToString());
            wfSystem.WriteOption<string>("wfCountPrint", scrypt, scrypt2);
        }
        

    }
}
