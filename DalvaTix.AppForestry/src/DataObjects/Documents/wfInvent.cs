/*
 * Models a stock-count document over labelled stock units, with three kinds chosen by `type`:
 * balance count, label exchange and quality change. `CreateDoc` builds and saves a new document,
 * using dialogs when needed. The rows, base document and journal are loaded lazily from the data
 * store. `Save` filters the rows by kind and validates them. Then, in one transaction, it writes
 * registry child rows and history rows and registers changed registries for exchange before
 * marking the document closed. `GetBarcodeData` later finds the rows written at posting by
 * matching their timestamp to `docdate`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenNETCF.ORM;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Exchange;
using Resco.Controls.MessageBox;
using DalvaTix.AppForestry.Systems.Printer;
using System.Windows.Forms;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    [Entity(NameInStore = "wf_Invent")]
    [Exchange(Import = true, Export = true)]
    public class wfInvent : wfOperation
    {
        /// <summary>
        /// Cache behind `nomenclature`. Null means not yet loaded, and the getter then fills it
        /// once from rows whose parent_id equals this document's id.
        /// </summary>
        private wfInventNomenclature[] _nomenclature;

        [Field()]
        [System.Xml.Serialization.XmlIgnore()]
        public wfTypeInvent type { get; set; }

        /// <summary>
        /// Integer form of `type`. Because `type` is excluded from XML serialization, this property
        /// is what XML carries. The cast has no range check, so any int becomes an enum value.
        /// </summary>
        public int type_id
        {
            get
            {
                return (int)type;
            }
            set
            {
                type = (wfTypeInvent)value;
            }
        }

        [Field()]
        public int chief_id { get; set; }

        /// <summary>
        /// The getter queries the store on every read and keeps no cache. The setter reads
        /// `value.id`, so it needs a non-null person.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public wfPerson subdivision_chief
        {
            get
            {
                return wfSqlManager.DataStore.Select<wfPerson>(chief_id);
            }
            set
            {
                chief_id = value.id;
            }
        }

        [Field()]

        public string commission_head { get; set; }

        [Field(Length = 15)]
        public string base_doc_num { get; set; }

        [Field()]
        public string base_doc_type { get; set; }

        [System.Xml.Serialization.XmlIgnore()]
        public wfDocument base_doc
        {
            // If `GetDoc` finds nothing, the getter looks for a specification whose own base
            // fields match. A found document is cached in `__base_doc`, so later direct changes to
            // `base_doc_num` or `base_doc_type` (as `FillDoc` makes) don't reload it. A null
            // result isn't cached, so each read retries.
            get
            {
                if (__base_doc == null)
                {
                    __base_doc = wfDocument.GetDoc(base_doc_type, base_doc_num);
                    if (__base_doc == null)
                        __base_doc = wfSqlManager.DataStore.Select<wfSpecification>(new FilterCondition("base_doc_type", base_doc_type), new FilterCondition("base_doc_num", base_doc_num)).FirstOrDefault();
                }
                return __base_doc;
            }
            set
            {
                __base_doc = value;

                // A specification isn't stored by its own number. Its base fields are copied, so
                // the document points past it to its source, and the getter's fallback finds the
                // specification again through those same fields.
                if(value is wfSpecification)
                {
                    wfSpecification spec = (wfSpecification)value;
                    base_doc_num = spec.base_doc_num;
                    base_doc_type = spec.base_doc_type;
                }
                else
                {
                    // Other documents are stored by number and runtime class name, the pair that
                    // `GetDoc` receives in the getter.
                    base_doc_num = value.docnum;
                    base_doc_type = value.GetType().Name;
                }
            }
        }

        [Field()]

        public string journal_num { get; set; }
        [System.Xml.Serialization.XmlIgnore()]
        public wfJournal journal
        {
            get
            {
                if (journal_num == null)
                    return null;

                // Each kind keeps its journal in its own table, looked up by docnum. Any other
                // `type` value yields null.
                switch (type)
                {
                    case wfTypeInvent.BalanceInvent:
                        return wfSqlManager.DataStore.Select<wfJournal_Balance_Invent>("docnum", journal_num).FirstOrDefault();
                    case wfTypeInvent.LabelExchange:
                        return wfSqlManager.DataStore.Select<wfJournal_Label_Exchange>("docnum", journal_num).FirstOrDefault();
                    case wfTypeInvent.QualityChange:
                        return wfSqlManager.DataStore.Select<wfJournal_Quality_Change>("docnum", journal_num).FirstOrDefault();
                }
    
                return null;
            }
            set
            {
                // Only the number is kept, so a later read resolves it against the journal table
                // of the current `type`.
                journal_num = value.docnum;
            }
        }

        /// <summary>
        /// Rows link by parent_id to this document's id. They are filled automatically and deleted
        /// with the document.
        /// </summary>
        [Reference(typeof(wfInventNomenclature), "parent_id", "id", Autofill = true, CascadeDelete = true)]
        public wfInventNomenclature[] nomenclature
        {
            get
            {
                if (_nomenclature == null)
                    _nomenclature = wfSqlManager.DataStore.Select<wfInventNomenclature>("parent_id", id).ToArray();
                return _nomenclature;
            }
            set
            {
                _nomenclature = value;
            }
        }

        public override string ToString()
        {
            return string.Format("Iнвентаризацiя № {0} вiд {1}", docnum, docdate.ToString("dd.MM.yyyy HH:mm"));
        }

        /// <summary>
        /// Reading `nomenclature` here loads the rows if needed, so `OnBeforeImport` sees them
        /// together with the store before the base add runs.
        /// </summary>
        public override void Add()
        {
            OnBeforeImport(nomenclature, store_id);
            base.Add();
        }

        /// <summary>
        /// A `type_id` of 0 or more is cast straight to the kind with no dialog; otherwise the user
        /// picks one, and cancelling returns null with nothing saved. Every kind except the balance
        /// count must also pick a store, and the store's owner is cast to `wfSubDivision`. The id
        /// comes from this PDA's document counter, and the document is saved before it is returned.
        /// </summary>
        public static wfInvent CreateDoc(int type_id = -1)
        {
            using (wfTypeInvent_Chioce chioce = new wfTypeInvent_Chioce())
            {
                wfInvent invent = new wfInvent();
                invent.docdate = DateTime.Now;
                invent.nomenclature = new wfInventNomenclature[] { };
                invent.pda_id = wfSystem.myPDA.id;
                // Person, subdivision, store and chief start at -1 until chosen.
                invent.person_id = -1;
                invent.subdivision_id = -1;
                invent.store_id = -1;
                invent.chief_id = -1;
                invent.create_date = DateTime.Now;
                invent.create_version = wfSystem.Version.ToString();

                if (type_id >= 0)
                    invent.type = (wfTypeInvent)type_id;
                else if (chioce.ShowDialog() == DialogResult.OK)
                    invent.type = chioce.Result;
                else
                    return null;

                if (invent.type != wfTypeInvent.BalanceInvent)
                    using (wfStoreChoice store = new wfStoreChoice("Пункт перевiрки:"))
                    {
                        if (store.ShowDialog() == DialogResult.OK && store.Result != null)
                        {
                            invent.store = store.Result;
                            invent.subdivision = (wfSubDivision)store.Result.owner;
                        }
                        else
                            return null;
                    }

                invent.id = wfSystem.myPDA.getNextDocNum(typeof(wfInvent));
                invent.GenerateDocnum();
                invent.Save();

                return invent;
            }
        }

        public override void Save(bool register)
        {
            string errMsg = "";

            // A closed document is already posted, so saving again does nothing and raises no
            // error.
            if (closed)
                return;

            switch (type)
            {
                case wfTypeInvent.BalanceInvent:
                    break;
                // Keeps only rows whose label actually changed, and the cached row array is
                // replaced by the result. Example: rows with numbers 5, 6, 7 and old labels 5, 9,
                // 7 leave only the row numbered 6.
                case wfTypeInvent.LabelExchange:
                    nomenclature = (from n in nomenclature
                                    where n.number != n.old_label
                                    select n).ToArray();
                    break;
                // Keeps only rows marked `changed`, and the cached row array is replaced in the
                // same way.
                case wfTypeInvent.QualityChange:
                    nomenclature = (from n in nomenclature
                                    where n.changed == true
                                    select n).ToArray();
                    break;
            }

            if (errMsg != "")
                throw new Exception(errMsg);
            

            // This check runs after filtering, so a label exchange with no changed labels counts
            // as empty. A true answer from the dialog throws; any other answer deletes the whole
            // document and returns without posting.
            if (nomenclature == null || nomenclature.Length == 0)
            {
                if (MessageBoxEx.ShowYesCancel("Документ пустий ...", "Продовжити", "Видалити"))
                    throw new Exception("Неможливо провести порожнiй документ!");
                Delete();
                return;
            }

            if (subdivision == null)
                throw new Exception("Неможливо провести документ - вiдсутнiй пiдроздiл!");
            if (store == null)
                throw new Exception("Неможливо провести документ - вiдсутнiй склад!");

            // Each row is sent as a pair of new and old label. Any message stops the save before
            // anything is written.
            errMsg = CheckMultipleDocs((from n in nomenclature
                    select new wfLabelRegistry(n.number, n.old_label)).ToArray(), "Iнвентарiзацiя");

            if (errMsg != "")
                throw new Exception(errMsg);

            // Every new number must pass `CheckLabel`; the first that fails aborts the save with
            // its number in the message.
            if (type == wfTypeInvent.LabelExchange)
                foreach (wfInventNomenclature n in nomenclature)
                {
                    if(!wfLabelRegistry.CheckLabel(n.number))
                        throw new Exception("Неможливо провести замiну - бирка за № " + n.number + " вже використана!");
                }


            // The registry inserts and the base save below commit together. Any exception rolls
            // them all back, reopens the document and is rethrown.
            wfSqlManager.DataStore.BeginTransaction();
            try
            {
                // `docdate` becomes the posting time and is used as `reg_datetime` on every row
                // written below. `GetBarcodeData` finds the old-label child rows by this exact
                // value.
                docdate = DateTime.Now;
                foreach (wfInventNomenclature nom in nomenclature)
                {
                    // A new child and a history entry are built for every row, but each branch
                    // decides what is stored. The history status is the counted status for a
                    // balance count and Standart for the other kinds.
                    wfLabelRegistryChild new_lab = new wfLabelRegistryChild(this, nom);
                    wfLabelHistory new_ha = new wfLabelHistory()
                    {
                        docnum = docnum,
                        doctype = "wfInvent",
                        parent_id = nom.number,
                        reg_datetime = docdate,
                        spec_num = "",
                        status = type == wfTypeInvent.BalanceInvent ? nom.status : wfProductionStatus.Standart,
                        store_id = store_id

                    };

                    switch (type)
                    {
                        case wfTypeInvent.BalanceInvent:
                            // Finds the unit's most recent registry child by `reg_datetime` and
                            // compares it with the counted status. Only a difference adds a child
                            // row, registers the registry for exchange and stamps the row. The
                            // history entry is written either way.
                            wfLabelRegistry old_lr_balance = wfSqlManager.DataStore.Select<wfLabelRegistry>(nom.number);
                            wfLabelRegistryChild lastLRC = (from l in old_lr_balance.labels
                                                            orderby l.reg_datetime descending
                                                            select l).FirstOrDefault();

                            if (lastLRC.status != nom.status)
                            {
                                wfSqlManager.DataStore.Insert(new_lab);
                                wfExchange.Register(old_lr_balance);
                                nom.reg_datetime = docdate;
                            }

                            wfSqlManager.DataStore.Insert(new_ha);
                            break;
                        case wfTypeInvent.LabelExchange:
                            // If the old label has no registry, the row is passed over and nothing
                            // is written for it.
                            wfLabelRegistry old_lr_ex = wfSqlManager.DataStore.Select<wfLabelRegistry>(nom.old_label, false);

                            if (old_lr_ex != null)
                            {
                                // The old label gets a NumberChange child and history entry, and
                                // its registry is registered for exchange.
                                wfLabelRegistryChild old_lab = new wfLabelRegistryChild(this, nom)
                                {
                                    parent_id = nom.old_label,
                                    status = wfProductionStatus.NumberChange
                                };
                                wfSqlManager.DataStore.Insert(old_lab);

                                wfSqlManager.DataStore.Insert(new wfLabelHistory()
                                {
                                    docnum = docnum,
                                    doctype = "wfInvent",
                                    parent_id = nom.old_label,
                                    reg_datetime = docdate,
                                    spec_num = "",
                                    status = wfProductionStatus.NumberChange,
                                    store_id = store_id
                                });
                                wfExchange.Register(old_lr_ex);

                                // The new registry takes the new number as its id and copies field
                                // and wood ticket from the old one. Its parent_id points back to
                                // the old label, and it carries the child and history built above,
                                // so it is saved through its own `Save` instead of direct inserts.
                                wfLabelRegistry new_label = new wfLabelRegistry()
                                {
                                    id = nom.number,
                                    field_id = old_lr_ex.field_id,
                                    wood_ticket_docnum = old_lr_ex.wood_ticket_docnum,
                                    parent_id = nom.old_label,
                                    labels = new wfLabelRegistryChild[] { new_lab },
                                    history = new wfLabelHistory[] { new_ha }
                                };
                                new_label.Save(true);
                                nom.reg_datetime = docdate;
                            }
                            break;
                        case wfTypeInvent.QualityChange:
                            wfProduction p = nom.production;
                            // For assortment production, the diameter group is recomputed from
                            // diameter, breed, production and length. When no group matches, -1 is
                            // stored on both the row and the new child.
                            if (p.type == wfTypeProduction.Assortment)
                            { 
                                wfDiameterGroup dg = wfDiameterGroup.selectGroup(nom.diameter, nom.breed, p, nom.length);
                                new_lab.diameter_group_id = nom.diameter_group_id = dg != null ? dg.id : -1;
                            }

                            wfSqlManager.DataStore.Insert(new_lab);
                            wfSqlManager.DataStore.Insert(new_ha);
                            var lb = wfSqlManager.DataStore.Select<wfLabelRegistry>(nom.number, false);
                            wfExchange.Register(lb);
                            nom.reg_datetime = docdate;
                            break;
                    }

                }

                // The posting user is always recorded, and the person falls back to that user's
                // person when none is set.
                user_id = wfSystem.myUser.id;
                if (person == null)
                    person_id = wfSystem.myUser.person_id;
                // closed is set before the base save so the document is stored as posted. The
                // catch rolls back the registry rows inserted above, resets it on any failure and
                // rethrows.
                closed = true;
                base.Save(register);
                wfSqlManager.DataStore.Commit();
            }
            catch
            {
                wfSqlManager.DataStore.Rollback();
                closed = false;
                throw;
            }
        }

        /// <summary>
        /// The base helper packs the rows with the store. For a label exchange, each old label's
        /// registry is also added, carrying only the child row written at posting. That child is
        /// found by parent_id equal to the old label and reg_datetime equal to `docdate`. Labels
        /// without both matches are left out.
        /// </summary>
        public override byte[] GetBarcodeData()
        {
            List<wfDataObject> toSend = GetBarcodeData(nomenclature, store_id);

            if (type == wfTypeInvent.LabelExchange)
                foreach (wfInventNomenclature n in nomenclature)
                {
                    wfLabelRegistry lr = wfSqlManager.DataStore.Select<wfLabelRegistry>(n.old_label, false);
                    wfLabelRegistryChild lrc = (from l in wfSqlManager.DataStore.Select<wfLabelRegistryChild>(new FilterCondition("parent_id", n.old_label), new FilterCondition("reg_datetime", docdate))
                                                select l).FirstOrDefault();
                    if (lr != null && lrc != null)
                    {
                        lr.labels = new wfLabelRegistryChild[] { lrc };
                        toSend.Add(lr);
                    }
                }

            byte[] data = wfExchange.CompressData(toSend.ToArray());
            return data;
        }

        public override void Print()
        {
            wfPrinterManager.PrintInvent(this);
        }

        public override wfNomenclature AddNewRow(wfLabelRegistryChild lrc)
        {
            // A row matches when either its new number or its old label equals the scanned label,
            // so scanning the label from before or after the exchange finds the same row.
            wfInventNomenclature nInvent = (from n in nomenclature
                                            where n.number == lrc.parent_id || n.old_label == lrc.parent_id
                                            select n).FirstOrDefault();
            if (nInvent == null)
            {
                List<wfInventNomenclature> rows = nomenclature.ToList();
                int lastLineNo = rows.Count > 0 ? rows.Max(n => n.line_no) : 0;
                nInvent = new wfInventNomenclature(id, ++lastLineNo, lrc) { status = wfProductionStatus.Standart };
                nInvent.Save();
                rows.Add(nInvent);
                nomenclature = rows.ToArray();
            }
            return nInvent;
        }

        public bool FillDoc(wfLabelRegistry scanResult, bool clearNomenclature)
        {
            // Clearing deletes every stored row. The base document is then taken from the scanned
            // unit's most recent history entry.
            if (clearNomenclature)
            {
                foreach (wfInventNomenclature n in nomenclature)
                    n.Delete();
                nomenclature = new wfInventNomenclature[] { };

                wfLabelHistory lh = (from h in scanResult.history
                                     orderby h.reg_datetime descending
                                     select h).FirstOrDefault();
                base_doc_num = lh.docnum;
                base_doc_type = lh.doctype;
            }
            return base.FillDoc(scanResult);
        }

        public override bool FillDoc(wfLabelRegistry scanResult)
        {
            // The single-argument form always clears the existing rows first.
            return FillDoc(scanResult, true);
        }

        private wfDocument __base_doc = null;
    }

    [Entity(NameInStore = "wf_InventNomenclature")]
    public class wfInventNomenclature : wfNomenclature
    {
        public wfInventNomenclature()
        {
            // -1 marks a row with no previous label, and a new row starts unchanged.
            old_label = -1;
            changed = false;
        }

        public wfInventNomenclature(int parentId, int lineNo, wfLabelRegistryChild lrc) : base (parentId,  lineNo,  lrc)
        {
            // The label the row was built from becomes its old label. A label exchange keeps the
            // row at save only once `number` differs from it.
            old_label = lrc.parent_id;
            changed = false;
        }


        [Field()]
        public long old_label { get; set; }
        /// <summary>
        /// Read-only aliases for number, old label and registry.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()] public long label { get { return number; } }
        [System.Xml.Serialization.XmlIgnore()] public long label_before { get { return old_label; } }
        [System.Xml.Serialization.XmlIgnore()] public wfLabelRegistry label_registry { get { return wf_labelregistry; } }
        /// <summary>
        /// Marked both as a store field and as excluded from XML. A quality change posts only rows
        /// where this is true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        [Field()]
        public bool changed { get; set; }
    }
}
