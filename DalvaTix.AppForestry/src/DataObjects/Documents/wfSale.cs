/*
 * Holds a timber sale document and drives its whole life: creating it through a dialog wizard,
 * adding scanned rows, posting, deleting, exporting and printing. CreateDoc walks the user through
 * market, loading store, contract type and contract choices, then numbers the document and saves
 * it. AddNewRow appends rows, with contract prices and SaleLabel records when strict contract
 * control is on. Save(bool) posts the document in one data store transaction: it writes label
 * registry movements and history, lowers the volume of labels that were split into parts, and
 * closes the linked wfTTN. Reference properties re-read the data store on each access, except ttn
 * and nomenclature, which are loaded once and cached.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;
using OpenNETCF.ORM;
using Resco.Controls.MessageBox;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Exchange;
using DalvaTix.AppForestry.Helpers;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Systems.Printer;
using System.Windows.Forms;


namespace DalvaTix.AppForestry.DataObjects.Documents
{
    /// <summary>
    /// Sale document stored in the "wf_Sale" table and marked for both import and export. Its
    /// linked records are held as ids or docnums, and the matching properties resolve them on
    /// demand.
    /// </summary>
    [Entity(NameInStore = "wf_Sale")]
    [Exchange(Import = true, Export = true)]
    public class wfSale : wfOperation
    {
        /// <summary>
        /// Id of the currency record. CreateDoc copies it from the chosen contract.
        /// </summary>
        [Field]
        public int currency_id { get; set; }

        [XmlIgnore]
        public wfCurrency currency
        {
            // Each read runs a new data store lookup by currency_id, and the setter stores only
            // the id.
            get { return wfSqlManager.DataStore.Select<wfCurrency>(currency_id); }
            set { currency_id = value.id; }
        }

        /// <summary>
        /// Id of the buyer. It is -1 until the wizard picks a contract or partner. The ttn getter
        /// and wizard step 6 read partner through it.
        /// </summary>
        [Field]
        public int partner_id { get; set; }

        [XmlIgnore]
        public wfPartner partner
        {
            // Looked up fresh on every read, so each access returns a separate object.
            get { return wfSqlManager.DataStore.Select<wfPartner>(partner_id); }
            set { partner_id = value.id; }
        }

        /// <summary>
        /// Id of the chosen contract. It is -1 in a new document until step 4 or step 6 of the
        /// wizard sets it.
        /// </summary>
        [Field]
        public int contract_id { get; set; }

        /// <summary>
        /// DocNum of the contract subject chosen at wizard step 7, serialized under the XML name
        /// ContractAnnexNumber. The individual-buyer path never sets it. When it is non-empty,
        /// Delete removes the rows' SaleLabel records.
        /// </summary>
        [XmlElement("ContractAnnexNumber")]
        [Field]
        public string ContractSubjectNum { get; set; }

        [XmlIgnore]
        public wfContract contract
        {
            // A new lookup on each read. In Save(bool), the value is taken into a local first so
            // that the change and the save apply to the same instance.
            get { return wfSqlManager.DataStore.Select<wfContract>(contract_id); }
            set { contract_id = value.id; }
        }

        [Field(Length = 15)]
        public string contract_annex_docnum { get; set; }

        [XmlIgnore]
        public wfContractAnnex contract_annex
        {
            // Resolved through wfDocument.GetDoc by the type name and contract_annex_docnum, not
            // by an id.
            get { return (wfContractAnnex)wfDocument.GetDoc(typeof(wfContractAnnex).Name, contract_annex_docnum, false); }
            set { contract_annex_docnum = value.docnum; }
        }

        /// <summary>
        /// Carries additional_doc_date in XML as a string. The DateTimeFormat extension converts it
        /// both ways, and the DateTime property itself is excluded from XML.
        /// </summary>
        [XmlElement("additional_doc_date")]
        public string xml_additional_doc_date
        {
            get { return additional_doc_date.DateTimeFormat(); }
            set { additional_doc_date = value.DateTimeFormat(); }
        }

        [Field]
        [XmlIgnore]
        public DateTime additional_doc_date
        {
            get
            {
                return _additionalDocDate;
            }

            set
            {
                _additionalDocDate = value;
            }
        }

        /// <summary>
        /// The default is the same fixed date that CreateDoc assigns, so a new document and one
        /// read without this value start alike.
        /// </summary>
        private DateTime _additionalDocDate = new DateTime(1900, 1, 1);

        [Field(Length = 15)]
        public string additional_doc_num { get; set; }

        /// <summary>
        /// Docnum of the linked wfTTN. It starts as "" and is rewritten by Save after the TTN is
        /// saved.
        /// </summary>
        [Field(Length = 15)]
        public string ttn_doc_num { get; set; }

        /// <summary>
        /// Cache behind ttn. Once filled, it is kept for the life of this object, so a later change
        /// to ttn_doc_num does not reload it.
        /// </summary>
        private wfTTN _ttn;
        [XmlIgnore]
        public wfTTN ttn
        {
            get
            {
                if (_ttn == null)
                {
                    var doc = wfDocument.GetDoc(typeof(wfTTN).Name, ttn_doc_num, false) as wfTTN;

                    // If no stored TTN matches ttn_doc_num, an unsaved one is built with docnum ""
                    // and Unknown type. Its recipient is the partner's full name, or the short
                    // name when the full name is empty. The partner must therefore resolve here.
                    // Save then numbers this TTN because its id is below 1.
                    if (doc != null)
                        _ttn = doc;
                    else
                        _ttn = new wfTTN
                        {
                            docnum = "",
                            pda_id = wfSystem.myPDA.id,
                            store_id = store_id,
                            subdivision_id = subdivision_id,
                            delivery_term_id = -1,
                            type = wfTTNType.Unknown,
                            cargo_recipient = string.IsNullOrEmpty(partner.full_name) ? partner.name : partner.full_name,
                            cargo_recipient_okpo = partner.okpo,
                            create_date = DateTime.Now,
                            create_version = wfSystem.Version.ToString(),
                            trailer_type = -1
                        };
                }

                return _ttn;
            }
            set
            {
                // Assigning a TTN also repoints ttn_doc_num to its docnum.
                _ttn = value;
                ttn_doc_num = value.docnum;
            }
        }

        [Field]
        public string journal_num { get; set; }

        [XmlIgnore]
        public wfJournal journal
        {
            // Returns the first wfJournal_Sale whose docnum equals journal_num. When journal_num
            // is null, no query runs and null is returned.
            get { return journal_num != null ? wfSqlManager.DataStore.Select<wfJournal_Sale>("docnum", journal_num, false).FirstOrDefault() : null; }
            set { journal_num = value.docnum; }
        }

        /// <summary>
        /// Cache for the rows. Assigning nomenclature, as AddNewRow and Save(bool) do, replaces
        /// what later reads see.
        /// </summary>
        private wfSaleNomenclature[] _nomenclature;
        /// <summary>
        /// Rows are linked by parent_id to this id and are removed with the document through
        /// cascade delete.
        /// </summary>
        [Reference(typeof(wfSaleNomenclature), "parent_id", CascadeDelete = true, Autofill = true, ReferencedField = "id")]
        public wfSaleNomenclature[] nomenclature
        {
            get
            {
                // Loaded on the first read only. A document with no id yet gets whatever rows have
                // parent_id equal to the current id.
                return _nomenclature ?? (_nomenclature = wfSqlManager.DataStore.Select<wfSaleNomenclature>("parent_id", id).ToArray());
            }
            set { _nomenclature = value; }
        }

        /// <summary>
        /// Stored rate. The default -1 means no explicit value, and pdv then computes one.
        /// </summary>
        [Field(DefaultValue = -1)]
        [XmlIgnore]
        public int __pdv { get; set; }

        public int pdv
        {
            get
            {
                // Computed only while no explicit value is stored. A docdate on or after
                // wfSystem.startPDV on a non-export contract gives 20, and anything else gives 0.
                // The contract is looked up on each such read.
                if (__pdv < 0)
                    return (docdate >= wfSystem.startPDV && contract.type != wfTypeContract.ExportContract) ? 20 : 0;
                return __pdv;
            }
            set { __pdv = value; }
        }

        /// <summary>
        /// Переопределяет базовый метод ToString(), возвращает текстовое представление объекта
        /// </summary>
        /// <returns>текстовое представление</returns>
        public override string ToString()
        {
            // Example: docnum X at 14:05 yields "Реалiзацiя № X вiд dd.MM.yyyy 14:05". Log lines
            // in CreateDoc and Save(bool) use this text.
            return string.Format("Реалiзацiя № {0} вiд {1:dd.MM.yyyy HH:mm}", docnum, docdate);
        }

        /// <summary>
        /// Добавить документ в базу данных
        /// </summary>
        public override void Add()
        {
            // обновляем информацию об отсканированых штрихкодах
            OnBeforeImport(nomenclature, store_id);

            // добавляем документ
            base.Add();
        }

        /// <summary>
        /// Выбор ТТН и создание документа
        /// </summary>
        /// <returns>новый документ или null</returns>
        public static wfSale CreateDoc()
        {
            // Unknown links start at -1 and are filled in by the wizard. IsStrictContract is
            // copied from the PDA setting, and it later switches on the contract checks and
            // pricing.
            var newDoc = new wfSale
            {
                docdate = DateTime.Now,
                nomenclature = new wfSaleNomenclature[0],
                person_id = -1,
                partner_id = -1,
                contract_id = -1,
                subdivision_id = wfSystem.mySubDivision.id,
                store_id = -1,
                pda_id = wfSystem.myPDA.id,
                IsStrictContract = wfSystem.myPDA.UseContractControl,
                additional_doc_date = new DateTime(1900, 1, 1),
                ttn_doc_num = "",
                create_date = DateTime.Now,
                create_version = wfSystem.Version.ToString()
            };

            // Wizard state. The loop runs while step is 1 to 8. Going back from step 1 gives 0,
            // which cancels. Steps 4 and 8 finish with 9. The individual path is 1, 2, 3, 4. The
            // legal path is 1, 2, 3, 5, 6, 7, 8.
            int step = 1;
            // Index into markets chosen at step 1, or null when the user pressed back.
            int? id_market = null;
            // Index 0 is handled as the export market and index 1 as the internal market by the
            // switch in step 1. Step 4 also uses the index to show the market name.
            string[] markets = new string[] { TypeContractExtension.DescriptionExternalMarket(), TypeContractExtension.DescriptionInternalMarket() };

            wfContractType contract_type = wfContractType.Unknown;

            // Shared contract filter: unmarked contracts valid today. Step 1 adds one type
            // condition to it, and only step 4 uses it.
            var filter = new List<FilterCondition>
            {
                new FilterCondition("marked", false),
                new FilterCondition("date_from", DateTime.Today,  FilterCondition.FilterOperator.LessThanOrEqual),
                new FilterCondition("date_to", DateTime.Today,  FilterCondition.FilterOperator.GreaterThanOrEqual)
            };

            // Remembers the market choice for step 5, which builds its own filters instead of
            // using the shared list.
            bool IsEksport = false;

            while (0 < step && step < 9)
            {
                // Lets pending window messages run between dialogs.
                Application.DoEvents();

                switch (step)
                {
                    // выбор основы цены
                    case 1:
                        // Returns the index of the picked entry, or null for back.
                        id_market = MessageBoxEx.ShowList("Вибiр ринку", "Назад", markets);

                        if (id_market == null)
                        {
                            // From step 1 this gives 0, so the loop ends and CreateDoc returns
                            // null.
                            step--; //возвращаем на шаг назад
                            break;
                        }

                        // A null choice was handled above, so only 0 or 1 reaches this switch.
                        // Each choice adds one type condition, in place of the one that an
                        // earlier choice at this step added.
                        filter.RemoveAll(f => f.FieldName == "type");
                        switch (id_market)
                        {
                            case 0: //экспорт
                                filter.Add(new FilterCondition("type", wfTypeContract.ExportContract, FilterCondition.FilterOperator.Equal)); //устанавливаем фильтр по экспортным договорам
                                // Stores an explicit rate, so the pdv getter's own computation is
                                // bypassed for this document. Export gets 20 when today is on or
                                // after startPDV, and 0 before it.
                                newDoc.pdv = (DateTime.Today >= wfSystem.startPDV) ? 20 : 0;
                                IsEksport = true;
                                break;
                            case 1: //внутренний
                                filter.Add(new FilterCondition("type", wfTypeContract.ExportContract, FilterCondition.FilterOperator.NotEqual)); //устанавливаем фильтр по NOT экспортным договорам
                                // The internal market stores an explicit 0.
                                newDoc.pdv = 0;
                                IsEksport = false;
                                break;
                        }

                        step++;
                        break;                        

                    // выбор склада
                    case 2:
                        // Loading store. Cancelling, or getting no result, returns to the market
                        // choice.
                        var wfStoreChoice = new wfStoreChoice("Пункт навантаження");

                        if (wfStoreChoice.ShowDialog() == DialogResult.OK && wfStoreChoice.Result != null)
                        {
                            newDoc.store = wfStoreChoice.Result;
                            step++;
                        }
                        else
                            step--;
                        break;

                    // выбор типа договора
                    case 3:
                        var wfContractTypeChoice = new wfContractTypeChoice();
                        
                        // An Unknown result counts as cancel. Individual moves on to step 4, and
                        // Legal skips to step 5. Any other value leaves step unchanged, so this
                        // dialog is shown again.
                        if (wfContractTypeChoice.ShowDialog() == DialogResult.OK && wfContractTypeChoice.Result != wfContractType.Unknown)
                        {
                            contract_type = wfContractTypeChoice.Result;
                            
                            if (contract_type == wfContractType.Іndividual)
                                step++;
                            else if (contract_type == wfContractType.Legal)
                                step += 2;
                        }
                        else
                            step--;
                        break;
                    
                    // выбор контракта для физических лиц
                    case 4:
                        var ContractsI = new List<wfContract>();
                        
                        // Uses the shared filter, so the contracts already match the market picked
                        // at step 1.
                        var filterConditionsIndividual = wfSqlManager.DataStore.Select<wfContract>(filter.ToArray());
                        
                        // Drops contracts whose owner is missing or marked.
                        var filtersi = filterConditionsIndividual.Where(doc => doc.owner != null && !doc.owner.marked);
                        
                        // Newest date_from first, so the dialog lists recent contracts at the top.
                        foreach (wfContract wfContract in filtersi.OrderByDescending(doc => doc.date_from).ToArray())
                        {
                            var partner = wfSqlManager.DataStore.Select<wfPartner>(wfContract.owner_id);

                            // Only owners with LegalTypeID "2" and a ClientType other than "2"
                            // qualify. Step 5 accepts LegalTypeID "1" or ClientType "2", so a
                            // ClientType "2" partner appears only there.
                            if (partner != null && partner.LegalTypeID == "2" && partner.ClientType != "2") 
                                ContractsI.Add(wfContract);
                        }

                        // id_market is set here, because step 1 only moves forward after a
                        // non-null choice.
                        var wfContractІndividualChoice = new wfContractІndividualChoice(ContractsI.ToArray(), markets[id_market.Value]);
                        
                        if (wfContractІndividualChoice.ShowDialog() == DialogResult.OK && wfContractІndividualChoice.Result != null)
                        {
                            // Reads contract right after setting contract_id, so the currency
                            // comes from the chosen contract. Setting step to 9 ends the wizard
                            // and skips the subject steps.
                            newDoc.contract_id = wfContractІndividualChoice.Result.id;
                            newDoc.currency_id = newDoc.contract.currency_id;
                            newDoc.partner_id = wfContractІndividualChoice.Result.owner_id;
                            step = 9;
                        }
                        else
                            step--;
                        break;

                    // выбор организации
                    case 5:
                        var PartnersLegal = new List<wfPartner>();

                        // These repeat the shared date conditions but leave out "marked", so
                        // contracts are not filtered on it here.
                        var filter_from = new FilterCondition("date_from", DateTime.Today, FilterCondition.FilterOperator.LessThanOrEqual);

                        var filter_to = new FilterCondition("date_to", DateTime.Today, FilterCondition.FilterOperator.GreaterThanOrEqual);

                        FilterCondition filter_type;

                        if (IsEksport)
                            filter_type = new FilterCondition("type", wfTypeContract.ExportContract, FilterCondition.FilterOperator.Equal);
                        else
                            filter_type = new FilterCondition("type", wfTypeContract.ExportContract, FilterCondition.FilterOperator.NotEqual);

                        // Loads every partner and then runs one contract query per qualifying
                        // partner, so the cost grows with the partner count.
                        var partners = wfSqlManager.DataStore.Select<wfPartner>();

                        var filtersl = partners.Where(x => x.LegalTypeID == "1" || x.ClientType == "2"); // Убираем все ФИЗ

                        foreach (var item in filtersl)
                        {
                            wfPartner partner = item;
                            // A partner is offered only if it owns at least one contract valid
                            // today of the chosen market type.
                            FilterCondition[] tempFilter = {filter_from, filter_to, filter_type, new FilterCondition("owner_id", partner.id)};
                            if (wfSqlManager.DataStore.Select<wfContract>(tempFilter).Any())
                            {
                                PartnersLegal.Add(partner);
                            }
                        }
                        string spMarket = "";

                        var wfChoice = new wfContractLegalChoice(PartnersLegal.ToArray(), "Вибір покупця");

                        if (wfChoice.ShowDialog() == DialogResult.OK && wfChoice.Result != null)
                        {
                            newDoc.partner_id = wfChoice.Result.id;
                            spMarket = wfChoice.Result.full_name;
                            step++;
                        }
                        else
                            step = step - 2;
                        break;

                    // выбор договора
                    case 6:
                        // Lists every unmarked contract of the chosen partner. There is no date or
                        // market condition at this step.
                        var filterConditions = wfSqlManager.DataStore.Select<wfContract>(new FilterCondition("owner_id", newDoc.partner_id), new FilterCondition("marked", false));
                        var dict_contracts = filterConditions.ToList();

                        // partner resolves through the partner_id set in step 5.
                        var partnerFullName = newDoc.partner.full_name;
                        var wfContractChoice = new wfContractChoice(dict_contracts.ToArray(),
                                                                    partnerFullName, "Договори");
                        
                        if (wfContractChoice.ShowDialog() == DialogResult.OK && wfContractChoice.Result != null)
                        {
                            // Currency comes from the chosen contract, as in step 4.
                            newDoc.currency_id = wfContractChoice.Result.currency_id;
                            newDoc.contract_id = wfContractChoice.Result.id;
                            step++;
                        }
                        else
                            step--;
                        break;

                    case 7:
                        // The chosen subject is kept only as its DocNum. Step 8 finds it again by
                        // that DocNum.
                        var subContracts = newDoc.contract.SubContracts.ToArray();
                        var contractDescription = newDoc.contract.type.Description();
                        var wfContractSubjectsChoice = new wfContractSubjectsChoice(subContracts, newDoc.partner.name, newDoc.contract.name, contractDescription, "Предмети договорів");

                        if (wfContractSubjectsChoice.ShowDialog() == DialogResult.OK && wfContractSubjectsChoice.Result != null)
                        {
                            newDoc.ContractSubjectNum = wfContractSubjectsChoice.Result.DocNum;
                            step++;
                        }
                        else
                            step--;
                        break;

                    case 8:
                        var list = new List<wfContractDetails>();
                        // Finds the subject picked at step 7 and builds a row for the dialog from
                        // each production line in it.
                        var subContract = newDoc.contract.SubContracts.FirstOrDefault(x => x.DocNum == newDoc.ContractSubjectNum);
                        if (subContract != null)
                        {
                            foreach (var production in subContract.ProductionList)
                            {
                                var wfData = new wfContractDetails
                                {
                                    Price = production.Price,
                                    DiameterGroup = "20-30",
                                    LengthFrom = production.Length_from,
                                    LengthTo = production.Length_to,
                                    Volume = production.Volume,
                                    VolumeAvailable = production.VolumeAvailable,
                                    SublotNumber = production.Sublot_number
                                };

                                var wfProduction = wfSqlManager.DataStore.Select<wfProduction>(production.Production_id);
                                var wfSort = wfSqlManager.DataStore.Select<wfSort>(production.Sort_id);
                                var wfBreed = wfSqlManager.DataStore.Select<wfBreed>(production.Breed_id);
                                var wfDiameterGroup = wfSqlManager.DataStore.Select<wfDiameterGroup>(production.Diameter_group_id);
                                wfData.Production = wfProduction != null ? wfProduction.name : "-";
                                wfData.Sort = wfSort != null ? wfSort.name : "-";
                                wfData.Breed = wfBreed != null ? wfBreed.name : "-";
                                wfData.DiameterGroup = wfDiameterGroup != null ? wfDiameterGroup.name : "-";
                                list.Add(wfData);
                            }

                            var wfContractSubject = new wfContractSubject(list.ToArray(), newDoc.contract.name, newDoc.ContractSubjectNum, "Предмет договору");

                            // Confirming finishes the wizard, and cancelling returns to subject
                            // selection.
                            if (wfContractSubject.ShowDialog() == DialogResult.OK)
                            {
                                step++;
                            }
                            else
                                step--;
                        }
                        break;
                }

            }

            // The loop only exits at 0 or 9, so a positive step means the wizard finished.
            if (step > 0)
            {
                // генерируем номер документа
                newDoc.id = wfSystem.myPDA.getNextDocNum(typeof(wfSale));
                // Save is this class's override, so the linked TTN is created and numbered as
                // well.
                newDoc.GenerateDocnum();

                // сохраняем документ
                newDoc.Save();

                // пишем лог
                wfErrLog.Write("Создание реализации " + newDoc);

                return newDoc;
            }

            // Returned when the user backed out of the first step.
            return null;
        }

        /// <summary>
        /// Сохранить документ в базу данных
        /// </summary>
        public override void Save()
        {
            // если ТТН новая, генерируем номер
            if (ttn.id < 1)
            {
                // A TTN with id below 1 has not been saved yet, so it gets its own number from the
                // PDA counter before being saved.
                ttn.id = wfSystem.myPDA.getNextDocNum(typeof(wfTTN));
                ttn.GenerateDocnum();
            }

            // The TTN always takes the sale's date.
            ttn.docdate = docdate;
            // сохраняем документ
            ttn.Save();
            // The TTN is saved first so that its final docnum is stored in ttn_doc_num before
            // base.Save writes the sale.
            ttn_doc_num = ttn.docnum;

            base.Save();
        }

        public override void Delete()
        {//при удалении реализации удаляем бирки
            // ttn comes from the lazy getter, which returns a built TTN when no stored one
            // matches.
            if (ttn != null)
                wfSqlManager.DataStore.Delete(ttn);

            // SaleLabel records are keyed by Label equal to the row number, so each row's records
            // are removed by its number.
            if (!string.IsNullOrEmpty(ContractSubjectNum))
            {
                foreach (var nomenclature2 in nomenclature)
                {
                    wfSqlManager.DataStore.Delete<SaleLabel>("Label", nomenclature2.number);
                }
            }

            // The document itself is deleted after its TTN and labels. Its rows go through the
            // cascade on nomenclature.
            base.Delete();
        }

        /// <summary>
        /// Проведение документа
        /// </summary>
        /// <param name="register">регистр накопления</param>
        public override void Save(bool register)
        {
            // A closed document is already posted, so a repeated call does nothing.
            if (closed)
                return;

            // Whip rows are dropped, and the cached array is replaced before anything is counted
            // or posted. Every row's production must resolve.
            nomenclature = nomenclature.Where(n => n.production.type != wfTypeProduction.Whip).ToArray();

            // The logged count is the one after the whip rows are removed.
            wfErrLog.Write(string.Format("Реализация {0} - начало проведения. К-во строк - {1}",
                ToString(), nomenclature.Length));
            if (nomenclature == null || nomenclature.Length == 0)
            {
                // If the dialog returns true, posting fails with an exception. Otherwise the empty
                // document is deleted.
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

                // Checks the row numbers and parent labels against other documents. A non-empty
                // message stops posting before any data is written.
                string msg = CheckMultipleDocs(nomenclature.Select(n => new wfLabelRegistry(n.number, n.parent_label)).ToArray(), "Реалiзацiя");

                if (msg != "")
                    throw new Exception(msg);

                // для тех, кто режет бирки - метим изначальную бирку на удаление 
                foreach (var row in nomenclature)
                    if (row.parent_label > 0)
                    {
                        // A row cut from a parent label must have an unused number of its own and
                        // an existing parent registry. These checks run before the transaction
                        // opens.
                        if (!wfLabelRegistry.CheckLabel(row.number))
                            throw new Exception(string.Format("Неможливо провести реалiзацiю частинами - бирка за № {0} вже використана!", row.number));

                        if (wfSqlManager.DataStore.Select<wfLabelRegistry>(row.parent_label) == null)
                            throw new Exception(string.Format("Неможливо провести реалiзацiю частинами - не знайдено бирку за № {0}, \r\n" +
                                "                            вiд якої вiдокремлюється бирка за № {1}", row.parent_label, row.number));
                    }

                // делаем проводки по регистрам
                wfSqlManager.DataStore.BeginTransaction();
                try
                {
                    // The document and TTN dates are reset to now, and every movement below uses
                    // this single timestamp. GetBarcodeData later finds the volume-lowering
                    // entries by matching reg_datetime to docdate.
                    ttn.docdate = docdate = DateTime.Now;

                    foreach (var row in nomenclature)
                    {
                        row.reg_datetime = docdate;

                        // A registry movement that marks this row's label as sold.
                        var lrc = new wfLabelRegistryChild(this, row);

                        // отгружаем
                        lrc.status = wfProductionStatus.Sale;

                        var history = new wfLabelHistory
                        {
                            docnum = docnum,
                            doctype = nameof(wfSale),
                            parent_id = row.number,
                            reg_datetime = docdate,
                            spec_num = "",
                            status = wfProductionStatus.Sale,
                            store_id = store_id
                        };

                        // When the parent registry exists, the row is a part cut from it. A new
                        // registry with the row's number is saved, together with its movement and
                        // history. Otherwise the movement and history are inserted against the
                        // row's existing registry, and that registry is registered for exchange.
                        var parent = wfSqlManager.DataStore.Select<wfLabelRegistry>(row.parent_label, false);

                        wfLabelRegistry lr;

                        if (parent != null)
                        {
                            lr = new wfLabelRegistry
                            {
                                id = row.number,
                                field_id = parent.field_id,
                                wood_ticket_docnum = parent.wood_ticket_docnum,
                                parent_id = row.parent_label,
                                labels = new wfLabelRegistryChild[] { lrc },
                                history = new wfLabelHistory[] { history }
                            };

                            lr.Save(true);
                        }
                        else
                        {
                            lr = wfSqlManager.DataStore.Select<wfLabelRegistry>(row.number, false);
                            wfSqlManager.DataStore.Insert(lrc);
                            wfSqlManager.DataStore.Insert(history);
                            wfExchange.Register(lr);
                        }
                    }

                    // Sums the part volumes per parent label. Example: parts of 1.2 and 0.8 cut
                    // from label 500 give one entry for 500 with volume 2.0.
                    var batch = nomenclature
                        .Where(n => n.parent_label > 0)
                        .GroupBy(n => (long)n.parent_label)
                        .Select(grp => new { parent_label = grp.Key, volume = grp.Sum(n => n.volume) })
                        .ToArray();

                    foreach (var label in batch)
                    {
                        var lr = wfSqlManager.DataStore.Select<wfLabelRegistry>(label.parent_label);

                        // По каждой бирке делаем одну проводку с объемом равным сумме объемов по всем частям бирки.
                        var lrc = lr.labels.OrderByDescending(l => l.reg_datetime).FirstOrDefault();

                        var isUseSortProd = false;
                        // Sort is kept only for Stack productions that use sort. Any exception
                        // while reading this leaves false, so sort_id becomes -1.
                        try
                        {
                            isUseSortProd = lrc.production.use_sort && lrc.production.type == wfTypeProduction.Stack;
                        }
                        catch
                        {
                            // ignored
                        }

                        var lrc1 = new wfLabelRegistryChild
                        {
                            parent_id = lr.id,
                            reg_datetime = docdate,
                            breed_id = lrc.breed_id,
                            production_id = lrc.production_id,
                            sort_id = isUseSortProd ? lrc.sort_id : -1,
                            diameter_group_id = -1,
                            height_class_id = -1,
                            diameter = 0,
                            width = lrc.width,
                            koef = lrc.koef,
                            delta_volume = label.volume,// уменьшается объем
                            volume = lrc.volume - label.volume,
                            status = wfProductionStatus.Standart,
                            docnum = docnum,
                            doctype = GetType().Name
                        }.RecalculateThis();

                        // One movement is inserted per parent label, and that registry is queued
                        // for exchange.
                        wfSqlManager.DataStore.Insert(lrc1);
                        wfExchange.Register(lr);
                    }

                    // The posting user is recorded at posting time.
                    user_id = wfSystem.myUser.id;
                    person_id = wfSystem.myUser.person_id;
                    // The TTN is closed and posted inside the same transaction.
                    ttn.closed = true;
                    ttn.Save(true);

                    // Runs only with a service attached and strict control on. For an Assortment
                    // row whose diameter group differs from the contract production's, the row's
                    // volume is added to the contract's ExtraVolume. The row's SaleLabel records
                    // are then flagged to be deleted after exchange.
                    if ((contractProductionService != null) && IsStrictContract)
                    {
                        foreach (var saleNomenclature in nomenclature)
                        {
                            var labelRegistryChild = new wfLabelRegistryChild(this, saleNomenclature);
                            var production = contractProductionService.GetProduction(labelRegistryChild, false);
                            if (production != null)
                            {
                                switch (labelRegistryChild.AccountingTypeEnum)
                                {
                                    case wfTypeProduction.Stack:
                                        break;
                                    case wfTypeProduction.Assortment:
                                        if (production.Diameter_group_id != labelRegistryChild.diameter_group_id.ToString())
                                        {
                                            // contract gives a new instance on each read, so it is
                                            // taken once to make the increment and the save act on
                                            // the same object.
                                            var saleContract = contract;
                                            saleContract.ExtraVolume += labelRegistryChild.volume;
                                            saleContract.Save();
                                        }
                                        break;
                                }
                            }

                            var saleLabels = wfSqlManager.DataStore.Select<SaleLabel>("Label", saleNomenclature.number);
                            if (saleLabels != null)
                            {
                                foreach (var saleLabel in saleLabels)
                                {
                                    saleLabel.DeleteAfterExchange = true;
                                    saleLabel.Save();
                                }
                            }
                        }
                    }

                    // проводим документ
                    closed = true;
                    // closed is set before saving, so the stored row is already posted when it is
                    // registered for exchange.
                    base.Save();
                    wfExchange.Register(this);

                    // Re-reads the document by id so the log shows the row count as stored.
                    var test = wfSqlManager.DataStore.Select<wfSale>(id);
                    wfErrLog.Write($"Реализация {ToString()} - после проведения. К-во строк - {test.nomenclature.Length}");
                    wfSqlManager.DataStore.Commit();
                }
                catch (Exception)
                {
                    // Rollback undoes the stored changes but not this object's fields, so the
                    // closed flags are reset here. docdate, user_id and person_id keep their new
                    // values. The exception is rethrown.
                    wfSqlManager.DataStore.Rollback();
                    // распроводим документ
                    closed = false;
                    ttn.closed = false;

                    throw;
                }
            }
        }

        /// <summary>
        /// Подготовка данных для передачи на сервер
        /// </summary>
        /// <returns></returns>
        public override byte[] GetBarcodeData()
        {
            // Starts from the row data and then adds the parent registries of rows cut from
            // labels.
            var lstdata = GetBarcodeData(nomenclature, store_id);

            // добаляем в данные еще и бирки (регистры)
            var nums = nomenclature.Where(n => n.parent_label > 0)
                                    .Select(n => (long)n.parent_label).Distinct().ToArray();

            for (int i = 0; i < nums.Length; i++)
            {
                long num = nums[i];

                var lr_arr = wfSqlManager.DataStore.Select<wfLabelRegistry>(num, false);

                // Picks the movement of each parent whose reg_datetime equals docdate, which is
                // the volume-lowering entry written by Save(bool). A parent that lacks a registry
                // record or such a movement is left out.
                var lrc_arr = wfSqlManager.DataStore.Select<wfLabelRegistryChild>(
                    new FilterCondition("parent_id", num),
                    new FilterCondition("reg_datetime", this.docdate));

                var lrc = lrc_arr.FirstOrDefault();

                if (lr_arr != null && lrc != null)
                {
                    lr_arr.labels = new wfLabelRegistryChild[] { lrc };
                    lstdata.Add(lr_arr);
                }
            }

            // All the collected objects are compressed together into one byte array.
            return wfExchange.CompressData(lstdata.ToArray());
        }

        /// <summary>
        /// Печать на принтере
        /// </summary>
        public override void Print()
        {
            // A TTN of Unknown type asks the user once. Only the "type" column is updated.
            if (ttn.type == wfTTNType.Unknown)
            {
                var choice = new wfSalePrint_Choice();

                if (choice.ShowDialog() == DialogResult.OK)
                {
                    ttn.type = choice.Result;
                    wfSqlManager.DataStore.Update(ttn, "type");
                }
            }
            // Auto and RailWay print through different printers. Any other type, including a
            // cancelled choice, prints nothing.
            switch (ttn.type)
            {
                case wfTTNType.Auto: wfPrinterManager.TTNPrint.Print(this, ttn); break;
                case wfTTNType.RailWay: wfPrinterManager.PrintRailwaySale(this); break;
            }
        }

        /// <summary>
        /// Not a stored field and excluded from XML, so the caller must attach it. While it is
        /// null, every contract check and contract price step is skipped.
        /// </summary>
        [XmlIgnore]
        public ContractProductionService contractProductionService { get; set; }

        /// <summary>
        /// Same checks as CheckLabel, but true is passed as GetProduction's second argument.
        /// </summary>
        public bool CheckStackLabel(wfLabelRegistry label, out string err_msg)
        {
            // The newest movement of the label describes its current product.
            var lrc = label.labels.OrderByDescending(l => l.reg_datetime).FirstOrDefault();

            // Documents dated from the cutoff in the code require the product to pass CheckEN.
            if ((docdate >= new DateTime(2019, 1, 1)) && lrc != null && (!lrc.CheckEN()))
            {
                err_msg = "Вид продукції або порода не ДСТУ EN !!!";
                return false;
            }
            else if (lrc != null && lrc.production.type == wfTypeProduction.Whip)
            {
                err_msg = "Хлисти не продаються!!!";
                return false;
            }
            else
            {
                if ((contractProductionService != null) && IsStrictContract)
                {
                    var production = contractProductionService.GetProduction(lrc, true);
                    if (production == null)
                    {
                        err_msg = "Увага! Бирка № не відповідає умовам предмету договору!";
                        return false;
                    }
                }
                // When the sale's own checks pass, the result and message come from the base
                // check.
                return base.CheckLabel(label, out err_msg);
            }
        }

        /// <summary>
        /// Проверка бирки
        /// </summary>
        /// <param name="label">бирка</param>
        /// <returns>статус проверки</returns>
        public override bool CheckLabel(wfLabelRegistry label, out string err_msg)
        {
            // The newest movement of the label describes its current product.
            var lrc = label.labels.OrderByDescending(l => l.reg_datetime).FirstOrDefault();

            if ((docdate >= new DateTime(2019, 1, 1)) && lrc != null && (!lrc.CheckEN()))
            {
                err_msg = "Вид продукції або порода не ДСТУ EN !!!";
                return false;
            }
            else if (lrc != null && lrc.production.type == wfTypeProduction.Whip)
            {
                err_msg = "Хлисти не продаються!!!";
                return false;
            }else
            {
                if ((contractProductionService != null) && IsStrictContract)
                {
                    // Under strict control, a label with no matching contract production is
                    // refused before the base check runs.
                    var production = contractProductionService.GetProduction(lrc, false);
                    if (production == null)
                    {
                        err_msg = "Увага! Бирка № не відповідає умовам предмету договору!";
                        return false;
                    }
                }
                return base.CheckLabel(label, out err_msg);
            }
        }

        /// <summary>
        /// Добавление строки в ТЧ - добавляет и возвращает ссылку на реально добавленную строку
        /// </summary>
        /// <param name="lrc">строка регистра движения, описывающая добавляемый материал</param>
        /// <returns>добавленная строка</returns>
        public override wfNomenclature AddNewRow(wfLabelRegistryChild lrc)
        {
            // A row matches when its number or its parent_label equals the label. Scanning the
            // same label again, or the parent of a cut part, returns the existing row unchanged.
            var res = nomenclature.FirstOrDefault(n => (n.number == lrc.parent_id) || (n.parent_label == lrc.parent_id));

            // если не нашли, то добавляем новую строку
            if (res == null)
            {
                var list = nomenclature.ToList();

                // The next line number is one above the highest. Rows 1, 2 and 5 give 6, and an
                // empty list gives 1.
                var line_no = (list.Count > 0 ? list.Max(n => n.line_no) : 0) + 1;

                res = new wfSaleNomenclature(id, line_no, lrc);

                var parent = wfSqlManager.DataStore.Select<wfLabelRegistry>(lrc.parent_id);

                var isUsedPriceFromProduction = false;
                ContractProduction production = null;

                // Contract data applies only with a service, a found registry and strict control.
                // When the production supplies a price, total_cost = volume × price, so 2.5 × 100
                // gives 250.
                if ((contractProductionService != null) && (parent != null) && IsStrictContract)
                {
                    production = contractProductionService.GetProduction(lrc, false);
                    if (production != null)
                    {
                        res.ContractProductionSublot = production.Sublot_number;
                        res.ContractProductionNum = production.Docnum;
                        if (contractProductionService.GetPriceFromProduction(production, parent, out var price))
                        {
                            isUsedPriceFromProduction = true;
                            res.price = price;
                            res.total_cost = res.volume * price;
                        }

                        // Если тек позиция не бирка, а партия, то формируем данные по строкам продажи ТП партии
                        if (res.IsBatch)
                        {
                            foreach (var wfSaleNomenclature in res.batch)
                            {
                                var contractLabel =
                                    contractProductionService.GetBatchProduction(lrc, wfSaleNomenclature);

                                var cLabel = new SaleLabel
                                {
                                    ParentHashCode = contractLabel.GetHashCode(),
                                    Label = res.number,
                                    Volume = wfSaleNomenclature.TotalVolume,
                                    Mismatch = !(wfSaleNomenclature.DiameterGroupId.ToString() == contractLabel.Diameter_group_id)
                                };

                                // Each record is saved as soon as it is built, independently of
                                // the row.
                                cLabel.Save(false);
                            }
                        }
                        else
                        {
                            var cLabel = new SaleLabel
                            {
                                ParentHashCode = production.GetHashCode(),
                                Label = res.number,
                                Volume = res.volume,
                                Mismatch = !isUsedPriceFromProduction
                            };
                            cLabel.Save(false);
                        }
                    }
                }

                if (res.IsBatch)
                {
                    // The same conditions as above decide whether batch items take contract
                    // prices.
                    var hasAssortedParrent = (contractProductionService != null) && (parent != null) && IsStrictContract;

                    var batchRegistryId = Guid.NewGuid();
                    // Batch items are cloned and grouped under a new Guid, which the row keeps in
                    // registry_id.
                    var data = res.batch.Select(e => e.CloneBatchItem()).ToArray();

                    foreach (var item in data)
                    {
                        if (hasAssortedParrent)
                        {
                            ContractProduction contractLabel = contractProductionService.GetBatchProduction(lrc, item);
                            if (item.DiameterGroupId.ToString() == contractLabel.Diameter_group_id)
                            {
                                item.Price = contractLabel.Price;
                                item.TotalCost = item.TotalVolume * item.Price;
                            }
                        }

                        item.parent_id = batchRegistryId;
                        wfSqlManager.DataStore.Insert(item);
                    }

                    res.registry_id = batchRegistryId;

                    // The row price is the volume-weighted average, set only when every item has a
                    // positive price. Example: 1.0 at 100 and 3.0 at 120 give 460 / 4 = 115.00.
                    if (data.All(e => e.Price > 0))
                    {
                        var totVol = data.Sum(z => z.TotalVolume);
                        var totCost = data.Sum(z => z.TotalCost);

                        res.price = (totCost / totVol).Round(2);

                        res.total_cost = totCost.Round(2);
                    }
                }

                // The new row is saved before being added. Replacing the array also refreshes the
                // cache behind nomenclature.
                res.Save();

                list.Add(res);

                nomenclature = list.ToArray();
            }

            // Returns the matched existing row, or the one just added.
            return res;
        }
    }
}
