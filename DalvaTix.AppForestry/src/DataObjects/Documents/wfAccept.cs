/*
 * Intake document stored through the ORM as table wf_Accept and marked for import and export. It
 * keeps the ids and document numbers of its related records and looks them up from the data store
 * or GetDoc when they are read. CreateDoc runs a numbered dialog wizard that builds a new
 * document. Save checks the document, then, inside one transaction, writes label registry and
 * history rows through the Register method that matches the intake type, closes the document and
 * commits. The FillDoc overloads fill the lines from a scanned label's last move document or
 * specification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using OpenNETCF.ORM;
using DalvaTix.AppForestry.Exchange;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Systems.Printer;
using Resco.Controls.MessageBox;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    /// <summary>
    /// Intake lines are held in nomenclature and linked to the document by parent_id. The intake
    /// type chooses the wizard path, the registration routine and the journal.
    /// </summary>
    [Entity(NameInStore = "wf_Accept")]
    [Exchange(Import = true,
        Export = true)]
    public class wfAccept : wfOperation
    {
        #region Storage Set methods
        /// <summary>
        /// Cache for base_doc. It is not a stored field and lasts only as long as this instance.
        /// </summary>
        private wfDocument __base_doc;
        #endregion Storage Set methods

        #region Fields & Properties
        /// <summary>
        /// Cache for the nomenclature getter. While it is null the getter loads the lines from the
        /// store. Once it is set, the store is not read again.
        /// </summary>
        private wfAcceptNomenclature[] _nomenclature;
        private wfTypeAccept _type;
        int _field_id;
        string _wood_ticket_docnum;
        int _partner_id;
        string _work_contract_docnum;
        string _base_doc_num;
        string _base_doc_type;
        string _journal_num;
        bool _is_batch_accept;

        [Field]
        [XmlIgnore]
        public wfTypeAccept type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        /// <summary>
        /// Integer view of type. Only type carries [Field], and type is hidden from XML, so this is
        /// the member that XML serialization sees.
        /// </summary>
        public int type_id
        {
            get { return (int)this.type; }
            set { this.type = (wfTypeAccept)value; }
        }

        [Field]
        public int field_id
        {
            get { return this._field_id; }
            set { this._field_id = value; }
        }

        /// <summary>
        /// Each read runs a data store Select on field_id. The setter stores only value.id.
        /// </summary>
        [XmlIgnore]
        public wfField field
        {
            get { return wfSqlManager.DataStore.Select<wfField>(field_id, false); }
            set { field_id = value.id; }
        }

        [Field(Length = 15)]
        public string wood_ticket_docnum
        {
            get { return this._wood_ticket_docnum; }
            set { this._wood_ticket_docnum = value; }
        }

        /// <summary>
        /// Looked up through GetDoc with the wfWoodTicket type name and wood_ticket_docnum on every
        /// read. The setter stores only the docnum.
        /// </summary>
        [XmlIgnore]
        public wfWoodTicket wood_ticket
        {
            get { return (wfWoodTicket)GetDoc(typeof(wfWoodTicket).Name, wood_ticket_docnum, true); }
            set { wood_ticket_docnum = value.docnum; }
        }

        [Field]
        public int partner_id
        {
            get { return this._partner_id; }
            set { this._partner_id = value; }
        }

        [XmlIgnore]
        public wfPartner partner
        {
            get { return wfSqlManager.DataStore.Select<wfPartner>(partner_id); }
            set { partner_id = value.id; }
        }

        [Field(Length = 15)]
        public string work_contract_docnum
        {
            get { return this._work_contract_docnum; }
            set { this._work_contract_docnum = value; }
        }

        [XmlIgnore]
        public wfWorkContract work_contract
        {
            get { return (wfWorkContract)GetDoc(typeof(wfWorkContract).Name, work_contract_docnum, true); }
            set { work_contract_docnum = value.docnum; }
        }

        [Field(Length = 15)]
        public string base_doc_num
        {
            get { return this._base_doc_num; }
            set { this._base_doc_num = value; }
        }

        [Field]
        public string base_doc_type
        {
            get { return this._base_doc_type; }
            set { this._base_doc_type = value; }
        }

        /// <summary>
        /// Resolved once and cached. First GetDoc tries base_doc_type and base_doc_num. If that
        /// finds nothing, the getter looks for a specification whose own base_doc_type and
        /// base_doc_num match.
        /// </summary>
        [XmlIgnore]
        public wfDocument base_doc
        {
            get
            {
                if (__base_doc == null)
                    this.__base_doc = GetDoc(this.base_doc_type, this.base_doc_num, false);

                if (__base_doc == null)
                    __base_doc = wfSqlManager.DataStore.Select<wfSpecification>(new FilterCondition("base_doc_type", base_doc_type),
                                                                                   new FilterCondition("base_doc_num", base_doc_num)).FirstOrDefault();
                return __base_doc;
            }
            // A specification is not recorded by its own number. The setter copies the
            // specification's base document reference. After a reload, the getter returns the
            // document GetDoc finds for those values, and falls back to the specification only
            // when GetDoc returns null.
            set
            {
                __base_doc = value;
                if (value is wfSpecification)
                {
                    wfSpecification spec = (wfSpecification)value;
                    this.base_doc_num = spec.base_doc_num;
                    this.base_doc_type = spec.base_doc_type;
                }
                else
                {
                    this.base_doc_num = value.docnum;
                    this.base_doc_type = value.GetType().Name;
                }
            }
        }

        [Field(SearchOrder = FieldSearchOrder.Descending)]
        public string journal_num
        {
            get { return this._journal_num; }
            set { this._journal_num = value; }
        }

        /// <summary>
        /// journal_num is looked up in a different journal class for each intake type. Violator and
        /// Other, or a missing number, give null.
        /// </summary>
        [XmlIgnore]
        public wfJournal journal
        {
            get
            {
                if (journal_num == null)
                    return null;

                switch (type)
                {
                    case wfTypeAccept.CuttingArea:
                        return wfSqlManager.DataStore.Select<wfJournal_Accept_CuttingArea>("docnum", journal_num).FirstOrDefault();

                    case wfTypeAccept.StockRoom:
                        return wfSqlManager.DataStore.Select<wfJournal_Accept_StockRoom>("docnum", journal_num).FirstOrDefault();

                    case wfTypeAccept.Saw:
                        return wfSqlManager.DataStore.Select<wfJournal_Accept_Saw>("docnum", journal_num).FirstOrDefault();
                }

                return null;
            }
            set { journal_num = value.docnum; }
        }

        /// <summary>
        /// Marks a document filled through the batch path of CreateDoc, at steps 7 to 9.
        /// </summary>
        [XmlIgnore]
        [Field]
        public bool IsBatchAccept
        {
            get { return _is_batch_accept; }
            set { _is_batch_accept = value; }
        }

        /// <summary>
        /// Lines are loaded by parent_id equal to this document's id. The attribute also sets
        /// cascade delete on them.
        /// </summary>
        [Reference(typeof(wfAcceptNomenclature), "parent_id", Autofill = true, CascadeDelete = true, ReferencedField = "id")]
        public wfAcceptNomenclature[] nomenclature
        {
            get
            {
                // Assigning an array, even an empty one as CreateDoc does, stops the store query.
                // Assigning null makes the next read query the store again.
                return _nomenclature ??
                       (_nomenclature =
                        wfSqlManager.DataStore.Select<wfAcceptNomenclature>("parent_id", id).ToArray());
            }
            set { _nomenclature = value; }
        }
        #endregion

        #region Own methods
        public override string ToString()
        {
            return string.Format("Приймання № {0} вiд {1:dd.MM.yyyy HH:mm}", docnum, docdate);
        }

        /// <summary>
        /// Before the base Add runs, the base import hook is given the lines and store_id.
        /// </summary>
        public override void Add()
        {
            base.OnBeforeImport(this.nomenclature, this.store_id);
            base.Add();
        }

        /// <summary>
        /// Wizard that builds a new intake document. step is the current screen. OK moves forward,
        /// sometimes skipping screens, and Cancel moves back. The loop ends when step drops to 0,
        /// when step reaches 12 after the line form, or on a direct return. At 0 the document is
        /// deleted and null is returned. type_id, when 0 or more, skips the type dialog once.
        /// </summary>
        public static wfAccept CreateDoc(int type_id = -1)
        {
            wfAccept res = new wfAccept
            {
                nomenclature = new wfAcceptNomenclature[0],
                docdate = DateTime.Now,
                pda_id = wfSystem.myPDA.id,
                subdivision_id = wfSystem.mySubDivision.id,
                person_id = -1,
                store_id = -1,
                field_id = -1,
                wood_ticket_docnum = "",
                create_date = DateTime.Now,
                create_version = wfSystem.Version.ToString(),
                id = wfSystem.myPDA.getNextDocNum(typeof(wfAccept))
            };
            res.GenerateDocnum();

            // type holds the production type chosen at step 10 and used at step 11. partner_type
            // holds the step 5 choice used by the Saw contract dialog. Both keep their defaults on
            // paths that skip those steps.
            int step = 1;
            wfTypeProduction type = wfTypeProduction.Assortment;
            wfTypePartner partner_type = wfTypePartner.IndependentContractor;

            while (0 < step && step < 12)
            {
                switch (step)
                {
                    case 1:
                        // A type already picked by the caller is taken once; going back here asks.
                        if (type_id >= 0) { res.type = (wfTypeAccept)type_id; type_id = -1; step++; break; }
                        using (wfTypeAccept_Choice f = new wfTypeAccept_Choice())
                            if (DialogResult.OK == f.ShowDialog())
                            {
                                res.type = f.Result;
                                step++;
                            }
                            else
                                step--;
                        break;
                    // Store choice, which also decides the path. CuttingArea goes to 4, Saw to 3,
                    // Violator to 10 and Other to 7. StockRoom returns at once, and any other type
                    // returns null without deleting the document.
                    case 2:
                        wfAcceptStore_Choice caFrm;
                        wfAcceptStoreForm2 srFrm;
                        wfStoreChoice srDlg, pyDlg;
                        switch (res.type)
                        {
                            case wfTypeAccept.CuttingArea:
                                caFrm = new wfAcceptStore_Choice();
                                if (DialogResult.OK == caFrm.ShowDialog() && caFrm.Result != null)
                                {
                                    res.store = caFrm.Result;
                                    step += 2;
                                }
                                else
                                    step--;
                                caFrm.Dispose();
                                break;
                            case wfTypeAccept.StockRoom:
                                srFrm = new wfAcceptStoreForm2();
                                if (DialogResult.OK == srFrm.ShowDialog() && srFrm.Result != null)
                                {
                                    res.store = srFrm.Result;
                                    // A stock room intake returns straight after the store is
                                    // chosen. The caller gets the document without any lines.
                                    srFrm.Dispose();
                                    return res;
                                }
                                else
                                    step--;
                                srFrm.Dispose();
                                break;
                            case wfTypeAccept.Saw:
                                srDlg = new wfStoreChoice("Пункт розкряжування");
                                if (DialogResult.OK == srDlg.ShowDialog() && srDlg.Result != null)
                                {
                                    res.store = srDlg.Result;
                                    step++;
                                }
                                else
                                    step--;
                                srDlg.Dispose();
                                break;
                            case wfTypeAccept.Violator:
                            case wfTypeAccept.Other:
                                pyDlg = new wfStoreChoice("Пункт приймання");
                                if (DialogResult.OK == pyDlg.ShowDialog() && pyDlg.Result != null)
                                {
                                    res.store = pyDlg.Result;
                                    // Violator goes from 2 to 10 and skips straight to the
                                    // production type. Other goes from 2 to 7 and is asked whether
                                    // to accept per log or in a batch.
                                    step += res.type == wfTypeAccept.Violator ? 8 : 5;
                                }
                                else
                                    step--;
                                pyDlg.Dispose();
                                break;
                            default:
                                return null;
                        }
                        break;
                    // Reached only by Saw. OK skips to step 5, and Cancel goes back to the store
                    // choice.
                    case 3:
                        wfSawAcceptForm sawAccept = new wfSawAcceptForm(res);
                        if (DialogResult.OK == sawAccept.ShowDialog())
                            step += 2;
                        else
                            step--;
                        sawAccept.Dispose();
                        break;
                    // Reached only by CuttingArea. The chosen ticket line gives both the wood
                    // ticket and the field. Step 6 uses them to filter contracts. Cancel goes back
                    // two steps to the store choice, skipping the Saw-only step 3.
                    case 4:
                        Application.DoEvents();
                        using (wfWoodTicket_Choice f = new wfWoodTicket_Choice())
                            if (DialogResult.OK == f.ShowDialog() && f.Result != null)
                            {
                                res.wood_ticket = f.Result.parent;
                                res.field = f.Result.field;
                                step = step + 2;
                            }
                            else
                                step = step - 2;
                        break;
                    // Reached only by Saw. Cancel goes back two steps to step 3, skipping step 4,
                    // which is for cutting areas only.
                    case 5:
                        using (wfTypePartner_Choice f = new wfTypePartner_Choice())
                            if (DialogResult.OK == f.ShowDialog())
                            {
                                partner_type = f.Result;
                                step++;
                            }
                            else
                                step = step - 2;
                        break;
                    // The contract dialog is filtered by ticket and field for CuttingArea, and by
                    // partner type for Saw. The chosen contract also sets the partner. Saw then
                    // goes to 10 and CuttingArea to 7. Cancel returns CuttingArea to 4 and Saw to
                    // 5.
                    case 6:
                        wfWorkContract_Choice wcDlg;
                        switch (res.type)
                        {
                            case wfTypeAccept.CuttingArea:
                                wcDlg = new wfWorkContract_Choice(res.wood_ticket_docnum, res.field_id);
                                break;
                            case wfTypeAccept.Saw:
                                wcDlg = new wfWorkContract_Choice(partner_type);
                                break;
                            case wfTypeAccept.StockRoom:
                            default:
                                return null;
                        }

                        if (DialogResult.OK == wcDlg.ShowDialog() && wcDlg.Result != null)
                        {
                            res.work_contract = wcDlg.Result;
                            res.partner = wcDlg.Result.partner;
                            step += res.type == wfTypeAccept.Saw ? 4 : 1;
                        }
                        else step -= res.type == wfTypeAccept.CuttingArea ? 2 : 1;
                        wcDlg.Dispose();
                        break;
                    // Batch or per-log choice. Per-log clears IsBatchAccept and jumps to step 10.
                    // Cancel sends Other back to step 2 and anything else to step 6.
                    case 7:
                        using (wfGeneralTypeAccept_Choice f = new wfGeneralTypeAccept_Choice())
                            if (DialogResult.OK == f.ShowDialog())
                            {
                                if (f.Result == wfGeneralAcceptType.Batch)
                                {
                                    // When Batch is picked while the document already has lines,
                                    // step does not change, so this dialog is shown again.
                                    if ((res.nomenclature == null) || (!res.nomenclature.Any()))
                                    {
                                        res.IsBatchAccept = true;
                                        step++;
                                    }
                                }
                                else
                                {
                                    res.IsBatchAccept = false;
                                    step += 3;
                                }
                            }
                            else
                            {
                                step -= res.type == wfTypeAccept.Violator || res.type == wfTypeAccept.Other ? 5 : 1;
                            }
                        break;
                    // With exactly one line flagged as batch, that line is edited again. Otherwise
                    // the form starts a new one. The result replaces all lines, and the document
                    // is saved before the batch items are written at step 9.
                    case 8:

                        wfAcceptNomenclature batchAfk = null;
                        wfAcceptBatchForm batchAfkFrm;
                        if ((res.nomenclature != null) && (res.nomenclature.Length == 1) && (res.nomenclature.Any(e => e.IsBatchAccept)))
                            batchAfkFrm = new wfAcceptBatchForm(res, res.nomenclature.First());
                        else
                            batchAfkFrm = new wfAcceptBatchForm(res);

                        if (DialogResult.OK == batchAfkFrm.ShowDialog())
                        {
                            batchAfk = batchAfkFrm.Result;
                            batchAfk.IsBatchAccept = true;
                            res.nomenclature = new wfAcceptNomenclature[] { batchAfk };
                            res.Save();
                            step++;
                        }
                        else
                        {

                            // Cancel goes back to step 7 only when no batch line exists yet. If
                            // one exists, step stays at 8 and the batch form opens again.
                            if (!((res.nomenclature != null) && (res.nomenclature.Length == 1) && (res.nomenclature.Any(e => e.IsBatchAccept))))
                            {
                                step--;
                            }
                        }
                        batchAfkFrm.Dispose();
                        break;
                    // Batch items hang off the line's registry_id. Old items are deleted before
                    // the new ones are inserted, so editing again does not duplicate them. The
                    // line volume is the sum of TotalVolume, for example 1.2 + 0.8 = 2.0. On OK
                    // the batch path returns here and never reaches steps 10 and 11.
                    case 9:
                        batchAfk = res.nomenclature.First();
                        using (wfAcceptBatchLineForm batchLineFrm = new wfAcceptBatchLineForm(batchAfk, res))
                        {
                            batchItem[] batch_items = null;
                            if (DialogResult.OK == batchLineFrm.ShowDialog())
                            {
                                batch_items = batchLineFrm.Result;
                                wfSqlManager.DataStore.Delete<batchItem>("parent_id", batchAfk.registry_id);

                                foreach (var item in batch_items)
                                {
                                    item.parent_id = batchAfk.registry_id;
                                    wfSqlManager.DataStore.Insert(item);
                                }
                                batchAfk.volume = batch_items.Sum(e => e.TotalVolume);
                                batchAfk.Save();
                                step++;
                            }
                            else
                            {
                                // This break leaves the switch, not the loop, so the wizard goes
                                // on at step 8.
                                step--;
                                break;
                            }
                        }
                        return res;
                    case 10:
                        wfProductionTypeChoice productionType = new wfProductionTypeChoice(typeof(wfAccept), res.type);
                        if (DialogResult.OK == productionType.ShowDialog())
                        {
                            type = productionType.Result;
                            step++;
                        }
                        else
                        {
                            // Violator goes back 8 steps, from step 10 to step 2. Saw goes back
                            // 4 steps, to step 6. The per-log path goes back 3 steps, to step 7.
                            step -= res.type == wfTypeAccept.Violator ? 8 : res.type == wfTypeAccept.Saw ? 4 : 3;
                        }
                        productionType.Dispose();
                        break;
                    // The document is saved before the line form opens, so the form works on a
                    // stored document. OK makes step 12, which ends the loop. Cancel goes back to
                    // the production type.
                    case 11:
                        res.Save();
                        using (wfAcceptLineForm nomFrm = new wfAcceptLineForm(res, type))
                        {
                            DialogResult dlgRes = nomFrm.ShowDialog();
                            if (DialogResult.OK == dlgRes)
                                step++;
                            else
                                step--;
                        }
                        break;
                }
            }

            // step is 0 only after Cancel on the first dialog. Then the new document is deleted.
            if (step > 0)
                return res;
            else
            {
                res.Delete();
                return null;
            }
        }

        /// <summary>
        /// Every label is checked before anything is written, so a label that is already used
        /// throws before any registry row is created. Save's transaction rolls back any writes that
        /// did happen.
        /// </summary>
        private void RegisterCuttingArea()
        {
            foreach (wfAcceptNomenclature n in nomenclature)
                if (!wfLabelRegistry.CheckLabel(n.number))
                    throw new Exception(string.Format("Неможливо провести документ - бирка за № {0:D9} вже використана!", n.number));

            foreach (wfAcceptNomenclature n in nomenclature)
            {
                wfProduction p = n.production;
                // Only assortment lines get a diameter group. When no group matches, the line gets
                // -1.
                if (p.type == wfTypeProduction.Assortment)
                {
                    wfDiameterGroup dGrp = wfDiameterGroup.selectGroup(n.diameter, n.breed, p, n.length);
                    n.diameter_group_id = dGrp != null ? dGrp.id : -1;
                }

                // Each line creates a new registry entry keyed by its label number. The entry
                // holds one child built from this document and line, and one Standart history row
                // with the document's date and store.
                wfLabelRegistry l = new wfLabelRegistry
                {
                    id = n.number,
                    field_id = this.field_id,
                    wood_ticket_docnum = this.wood_ticket_docnum,
                    labels = new wfLabelRegistryChild[] { new wfLabelRegistryChild(this, n) },
                    history = new wfLabelHistory[] { 
						new wfLabelHistory { 
							docnum = this.docnum,
							doctype = "wfAccept",
							parent_id = n.number,
							reg_datetime = docdate,
							spec_num = "",
							status = wfProductionStatus.Standart,
							store_id = store_id
						}
					}
                };
                l.Save(true);
                n.reg_datetime = docdate;
            }

            // The journal setter stores only the returned journal's docnum in journal_num.
            this.journal = wfJournal_Accept_CuttingArea.GetJournal(this);
        }

        /// <summary>
        /// Same registration as RegisterCuttingArea, used for the Violator and Other types, without
        /// the journal.
        /// </summary>
        private void RegisterOther()
        {
            foreach (wfAcceptNomenclature n in nomenclature)
                if (!wfLabelRegistry.CheckLabel(n.number))
                    throw new Exception(string.Format("Неможливо провести документ - бирка за № {0:D9} вже використана!", n.number));

            foreach (wfAcceptNomenclature n in nomenclature)
            {
                wfProduction p = n.production;
                if (p.type == wfTypeProduction.Assortment)
                {
                    wfDiameterGroup dGrp = wfDiameterGroup.selectGroup(n.diameter, n.breed, p, n.length);
                    n.diameter_group_id = dGrp != null ? dGrp.id : -1;
                }

                wfLabelRegistry l = new wfLabelRegistry
                {
                    id = n.number,
                    field_id = this.field_id,
                    wood_ticket_docnum = this.wood_ticket_docnum,
                    labels = new wfLabelRegistryChild[] { new wfLabelRegistryChild(this, n) },
                    history = new wfLabelHistory[] { 
						new wfLabelHistory { 
							docnum = this.docnum,
							doctype = "wfAccept",
							parent_id = n.number,
							reg_datetime = docdate,
							spec_num = "",
							status = wfProductionStatus.Standart,
							store_id = store_id
						}
					}
                };
                l.Save(true);
                n.reg_datetime = docdate;
            }
        }
										
        /// <summary>
        /// Stock room intake expects the labels to be registered already. There is no check for
        /// used labels. A history row is always added.
        /// </summary>
        private void RegisterStockRoom()
        {
            foreach (wfAcceptNomenclature n in nomenclature)
            {
                wfLabelRegistry l = wfSqlManager.DataStore.Select<wfLabelRegistry>(n.number);
                // The newest child, by reg_datetime, holds the label's current status.
                wfLabelRegistryChild lc = l.labels.OrderByDescending(e => e.reg_datetime).FirstOrDefault();

                // A new child is added, and the registry queued for exchange, only when the line's
                // status differs from the current one. A label with no children gets history only.
                if (lc != null && n.status != lc.status)
                {
                    wfLabelRegistryChild ch = new wfLabelRegistryChild(this, n);
                    wfSqlManager.DataStore.Insert(ch);
                    wfExchange.Register(l);

                    n.reg_datetime = docdate;
                }

                wfLabelHistory h = new wfLabelHistory
                {
                    docnum = this.docnum,
                    doctype = "wfAccept",
                    parent_id = n.number,
                    reg_datetime = docdate,
                    spec_num = "",
                    status = n.status,
                    store_id = this.store_id
                };
                wfSqlManager.DataStore.Insert(h);
            }
        }

        /// <summary>
        /// Saw lines reuse existing registry entries. Standart lines create new ones. Lines with
        /// any other status are skipped. The used-label check covers only Standart lines, because
        /// Saw lines refer to labels that already exist.
        /// </summary>
        private void RegisterSaw()
        {
            foreach (wfAcceptNomenclature n in nomenclature)
                if (n.status == wfProductionStatus.Standart && !wfLabelRegistry.CheckLabel(n.number))
                    throw new Exception("Неможливо провести документ - бирка за № " + n.number + " вже використана!");

            wfAcceptNomenclature[] nSaw = nomenclature.Where(n => n.status == wfProductionStatus.Saw).ToArray();
            foreach (wfAcceptNomenclature n in nSaw)
            {
                wfLabelRegistry l = wfSqlManager.DataStore.Select<wfLabelRegistry>(n.number, false);
                wfLabelRegistryChild lc = new wfLabelRegistryChild(this, n);
                lc.status = wfProductionStatus.Saw;
                wfSqlManager.DataStore.Insert(lc);

                wfLabelHistory h = new wfLabelHistory
                {
                    docnum = this.docnum,
                    doctype = "wfAccept",
                    parent_id = n.number,
                    reg_datetime = docdate,
                    spec_num = "",
                    status = wfProductionStatus.Saw,
                    store_id = this.store_id
                };
                wfSqlManager.DataStore.Insert(h);

                wfExchange.Register(l);
                n.reg_datetime = docdate;

                // The document takes its wood ticket from the last Saw line whose registry has
                // one. The Standart loop below copies that ticket into every new registry entry.
                if (!string.IsNullOrEmpty(l.wood_ticket_docnum))
                    wood_ticket_docnum = l.wood_ticket_docnum;
            }

            wfAcceptNomenclature[] nSt = nomenclature.Where(n => n.status == wfProductionStatus.Standart).ToArray();
            foreach (wfAcceptNomenclature n in nSt)
            {
                n.SetDiameterGroup();
                wfLabelRegistry l = new wfLabelRegistry
                {
                    id = n.number,
                    field_id = this.field_id,
                    wood_ticket_docnum = this.wood_ticket_docnum,
                    labels = new wfLabelRegistryChild[] { new wfLabelRegistryChild(this, n) },
                    history = new wfLabelHistory[] { 
						new wfLabelHistory { 
							docnum = this.docnum,
							doctype = "wfAccept",
							parent_id = n.number,
							reg_datetime = docdate,
							spec_num = "",
							status = wfProductionStatus.Standart,
							store_id = this.store_id
						}
					}
                };
                l.Save(true);
                n.reg_datetime = docdate;
            }
        }
        #endregion Own methods

        #region Работа с внешними сущностями
        /// <summary>
        /// Posts the document. A closed document is left alone. All checks run before the
        /// transaction. closed is set before base.Save and reset if anything throws, so a failed
        /// post can be saved again.
        /// </summary>
        public override void Save(bool register)
        {
            if (this.closed)
                return;

            // Lines with number 0 or less are dropped, along with repeats that Distinct finds
            // equal.
            nomenclature = nomenclature.Where(n => n.number > 0).Distinct().ToArray();
            // A document whose remaining lines are all Saw, or that has no lines, counts as empty.
            // For example, two Saw lines and no Standart line give a count of 0.
            if (nomenclature.Count(n => n.status != wfProductionStatus.Saw) == 0)
            {
                // A true answer makes the save fail with an exception and keeps the document. Any
                // other answer deletes it.
                if (MessageBoxEx.ShowYesCancel("Документ пустий ...", new string[] { "Продовжити", "Видалити" }))
                    throw new Exception("Неможливо провести порожнiй документ!");
                else
                    Delete();
            }
            else
            {
                if (subdivision == null)
                    throw new Exception("Неможливо провести документ - вiдсутнiй пiдроздiл!");
                if (store == null)
                    throw new Exception("Неможливо провести документ - вiдсутнiй склад!");

                // CheckMultipleDocs returns an empty string when there is no conflict. Any other
                // text becomes the exception message.
                string err = CheckMultipleDocs(nomenclature.Select(n => new wfLabelRegistry(n.number)).ToArray(), "Приймання");
                if (err != "")
                    throw new Exception(err);

                wfSqlManager.DataStore.BeginTransaction();
                try
                {
                    // The posting time replaces the document date before registration, so every
                    // registry and history row written below carries this time.
                    this.docdate = DateTime.Now;
                    switch (this.type)
                    {
                        case wfTypeAccept.CuttingArea:
                            RegisterCuttingArea();
                            break;
                        case wfTypeAccept.StockRoom:
                            RegisterStockRoom();
                            break;
                        case wfTypeAccept.Saw:
                            RegisterSaw();
                            break;
                        case wfTypeAccept.Violator:
                        case wfTypeAccept.Other:
                            RegisterOther();
                            break;
                    }

                    this.user_id = wfSystem.myUser.id;
                    this.person_id = wfSystem.myUser.person_id;
                    this.closed = true;
                    base.Save(register);
                    wfSqlManager.DataStore.Commit();
                }
                catch (Exception)
                {
                    wfSqlManager.DataStore.Rollback();
                    this.closed = false;
                    throw;
                }
            }
        }

        /// <summary>
        /// The base class builds the data objects for the lines and store, and the compressed array
        /// is what goes into the barcode.
        /// </summary>
        public override byte[] GetBarcodeData()
        {
            List<wfDataObject> datas = base.GetBarcodeData(this.nomenclature, store_id);
            byte[] res = wfExchange.CompressData(datas.ToArray());
            return res;
        }
        #endregion

        #region Печать
        public override void Print()
        {
            wfPrinterManager.PrintAccept(this);
        }
        #endregion

        #region Заполнение документа
        /// <summary>
        /// Adds a scanned label by taking the lines of the document that last moved it. It returns
        /// 0 when lines were filled, 1 when nothing could be done, and 2 with err_msg set for a
        /// reason the user should see.
        /// </summary>
        public int FillDoc(long label_id, out string err_msg)
        {
            err_msg = "";
            wfLabelRegistry lr = wfSqlManager.DataStore.Select<wfLabelRegistry>(label_id);
            if (lr == null)
                return 1;

            // The label's current status, taken from its newest child, may rule out intake. A
            // non-empty StatusMessage result ends with 2.
            wfLabelRegistryChild storeM = lr.labels.OrderByDescending(e => e.reg_datetime).FirstOrDefault();
            if (storeM != null)
                err_msg = wfLabelRegistry.StatusMessage(label_id, storeM.status);
            if (err_msg != "")
                return 2;

            wfLabelHistory last_hist = lr.history.OrderByDescending(e => e.reg_datetime).FirstOrDefault();
            // With no history, or with the newest entry dated now or later, the label is not taken
            // (result 1).
            if ((last_hist == null) || (last_hist.reg_datetime >= DateTime.Now))
                return 1;

            // Any doctype starting with wfMove counts as a move. A move is accepted only at the
            // store it was sent to.
            if (last_hist.doctype.StartsWith("wfMove"))
            {
                if (last_hist.store_id != this.store_id)
                {
                    err_msg = string.Format("Бирка за № {0:D9} вивезена на інший склад -\n{1}.", label_id, wfStore.GetNameByID(last_hist.store_id));
                    return 2;
                }
                else
                {
                    bool res = false;
                    // When GetDoc finds no move document, the history row's spec_num is used to
                    // find a specification to fill from instead.
                    wfDocument doc = GetDoc(last_hist.doctype, last_hist.docnum, true);
                    if (doc == null)
                    {
                        doc = wfSqlManager.DataStore.Select<wfSpecification>("docnum", last_hist.spec_num).FirstOrDefault();
                        if (doc == null)
                            return 1;
                        res = FillDoc((wfSpecification)doc);
                    }
                    else
                    {
                        // If the document is neither a wfMove nor a wfMoveOut, res stays false and
                        // the result is 1.
                        wfMove move = doc as wfMove;
                        if (move != null) 
                            res = FillDoc(move);
                        
                        wfMoveOut moveOut = doc as wfMoveOut;
                        if (moveOut != null) 
                            res = FillDoc(moveOut);
                    }

                    if (res) 
                        return 0;
                    else 
                        return 1;
                }
            }

            // A label whose last history row comes from an intake has already been received. The
            // message names that store.
            if (last_hist.doctype == "wfAccept")
            {
                err_msg = string.Format("Бирка за № {0:D9} вже прийнята на складi -\n{1}.", label_id, wfStore.GetNameByID(last_hist.store_id));
                return 2;
            }
            return 1;
        }

        /// <summary>
        /// A specification label becomes a line only when a registry child with the same label id
        /// and the exact same reg_datetime exists. Line numbers follow positions in the
        /// specification. For example, if the second of three labels has no match, the lines are
        /// numbered 1 and 3.
        /// </summary>
        public bool FillDoc(wfSpecification source)
        {
            var list = new List<wfAcceptNomenclature>();

            for (int i = 0; i < source.specification_labels.Length; i++)
            {
                wfSpecificationLabel child = source.specification_labels[i];
                wfLabelRegistryChild reg = wfSqlManager.DataStore.Select<wfLabelRegistryChild>(new FilterCondition("parent_id", child.label_id),
                                                                                               new FilterCondition("reg_datetime", child.reg_datetime)).FirstOrDefault();
                if (reg != null)
                    list.Add(new wfAcceptNomenclature(this.id, i + 1, reg));
            }

            // When no label matches, the document keeps its old lines and is not saved.
            if (list.ToArray().Length == 0)
                return false;

            this.nomenclature = list.ToArray();
            // Setting base_doc before Save makes the stored base reference point to the
            // specification's own base document.
            this.base_doc = source;
            this.Save();
            return true;
        }

        /// <summary>
        /// Fills from a move, records it as the base document and saves. Nothing changes if the
        /// move has no lines.
        /// </summary>
        private bool FillDoc(wfMove source)
        {
            if (FillDoc(source.nomenclature))
            {
                this.base_doc = source;
                this.Save();

                return true;
            }
            else
                return false;
        }

        private bool FillDoc(wfMoveOut source)
        {
            if (FillDoc(source.nomenclature))
            {
                this.base_doc = source;
                this.Save();
                return true;
            }
            else 
                return false;
        }

        /// <summary>
        /// Copies each source line field by field into a new intake line. It sets parent_id to this
        /// document and numbers the lines from 1 by position. An empty source leaves the current
        /// lines as they were and returns false.
        /// </summary>
        private bool FillDoc(IEnumerable<wfNomenclature> source)
        {
            wfAcceptNomenclature[] nom = source.Select((n, i) => new wfAcceptNomenclature
            {
                registry_id = n.registry_id,
                breed_id = n.breed_id,
                diameter = n.diameter,
                diameter_group_id = n.diameter_group_id,
                height = n.height,
                height_class_id = n.height_class_id,
                koef = n.koef,
                length = n.length,
                line_no = i + 1,
                number = n.number,
                parent_id = this.id,
                production_id = n.production_id,
                reg_datetime = n.reg_datetime,
                sort_id = n.sort_id,
                stack_volume = n.stack_volume,
                status = n.status,
                volume = n.volume,
                width = n.width
            }).ToArray();
            if (nom.Length != 0)
            {
                this.nomenclature = nom;
                return true;
            }
            else
                return false;
        }
        #endregion

    }
}
