/*
 * Defines the shared base for warehouse operation documents that move tagged timber labels between
 * stores. It stores creation metadata and the ids of the responsible person, store and
 * subdivision, and loads the related objects from wfSqlManager.DataStore on every property read.
 * Derived operations call OnBeforeImport before loading a document from XML, and CheckMultipleDocs
 * to find a label already held by another open operation. CheckLabel and FillDoc validate scanned
 * labels and prefill rows through the AddNewRow hook. GetBarcodeData builds the records exported
 * for tag printing.
 */
namespace DalvaTix.AppForestry.DataObjects.Documents
{
  using Helpers;
  using Objects.Enumerations;
  using OpenNETCF.ORM;
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Xml.Serialization;
  using Systems;
  using DalvaTix.AppForestry.DataObjects.Catalogs;

  /// <summary>
  /// Abstract, so only concrete operation types are instantiated; the closed, marked, docnum,
  /// docdate and id members used here come from wfDocument.
  /// </summary>
  public abstract class wfOperation : wfDocument
  {
    protected wfOperation()
    {
    }

    /// <summary>
    /// Defaults to 1 January 1900 rather than DateTime.MinValue, so an unset creation date still
    /// formats and stores as a real date.
    /// </summary>
    private DateTime __create_date = new DateTime(1900, 1, 1);

    /// <summary>
    /// Дата и время создания документа
    /// </summary>
    [Field(ReadOnly = true)]
    [XmlIgnore]
    public DateTime create_date { get { return __create_date; } set { __create_date = value; } }
    /// <summary>
    /// Дата и время создания документа (строка)
    /// </summary>
    [XmlElement("create_date")]
    public string xml_create_date
    {
      // create_date is XmlIgnore, so XML carries only this formatted string and the DateTime is
      // rebuilt from it on import.
      get { return DateTimeHelper.DateTimeFormat(__create_date); }
      // Parsing writes straight to the backing field, so reading create_date after deserialization
      // returns the parsed value.
      set { __create_date = StringHelper.DateTimeFormat(value); }
    }
    /// <summary>
    /// Версия ПО с которого сформирован документ
    /// </summary>
    [Field(ReadOnly = true)]
    public string create_version { get; set; }

    /// <summary>
    /// Код терминала сбора данных
    /// </summary>
    [Field]
    public int pda_id { get; set; }
    /// <summary>
    /// Код пользователя создавшего документ
    /// </summary>
    [Field]
    public int user_id { get; set; }
    /// <summary>
    /// Код ответственного
    /// </summary>
    [Field]
    public int person_id { get; set; }

    /// <summary>
    /// Объект Ответственное лицо
    /// </summary>
    [XmlIgnore]
    public wfPerson person
    {
      get
      {
        // Each read runs a new DataStore lookup by person_id, so cache the result when it is used
        // repeatedly.
        return wfSqlManager.DataStore.Select<wfPerson>(person_id);
      }
      set
      {
        // Only the id is kept; a null value throws NullReferenceException here.
        person_id = value.id;
      }
    }

    /// <summary>
    /// Код склада
    /// </summary>
    [Field(SearchOrder = FieldSearchOrder.Ascending)]
    public int store_id { get; set; }

    /// <summary>
    /// Объект Склад
    /// </summary>
    [XmlIgnore]
    public wfStore store
    {
      get
      {
        // Looks up the store by store_id on every read; CheckLabel reads store.type through this
        // getter.
        return wfSqlManager.DataStore.Select<wfStore>(store_id);
      }
      set
      {
        // Stores only the id; the wfStore object itself is not retained.
        store_id = value.id;
      }
    }
    
    /// <summary>
    /// Код обособленного подразделения
    /// </summary>
    [Field(SearchOrder = FieldSearchOrder.Ascending)]

    public int subdivision_id { get; set; }

    /// <summary>
    /// Объект Обособленное подразделение
    /// </summary>
    [XmlIgnore]
    public wfSubDivision subdivision
    {
      get
      {
        // Runs a fresh query per access, so division and division_id each trigger two subdivision
        // lookups.
        return wfSqlManager.DataStore.Select<wfSubDivision>(subdivision_id);
      }
      set
      {
        // Setting null throws; to clear the link, assign subdivision_id directly.
        subdivision_id = value.id;
      }
    }
    /// <summary>
    /// Объект Лесхоз
    /// </summary>
    [XmlIgnore]
    public wfDivision division
    {
      get
      {
        // The subdivision's owner is cast to wfDivision, so the owner must be of that type or the
        // cast throws.
        return subdivision != null ? (wfDivision)subdivision.owner : null;
      }
    }
    /// <summary>
    /// Код лесхоза
    /// </summary>
    public int division_id
    {
      get
      {
        // Returns -1 when no subdivision is found, for example when subdivision_id points to a
        // missing row.
        return subdivision != null ? subdivision.owner_id : -1;
      }
      set
      {
        
      }
    }
    /// <summary>
    /// Координаты места создания документа
    /// </summary>
    [Field]
    public string coord { get; set; }


    /// <summary>
    /// Persisted by the ORM but excluded from XML, so it never travels in exported documents.
    /// </summary>
    [XmlIgnore]
    [Field]
    public bool IsStrictContract { get; set; }


    /// <summary>
    /// Документ открыт
    /// </summary>
    public bool open
    {
      get
      {
        // Derived from the base closed flag and has no setter, so change closed instead.
        return !closed;
      }
    }

    /// <summary>
    /// Генерация номера документа
    /// </summary>
    public virtual void GenerateDocnum()
    {
      // ЛхVOФв-999ХРЗД-99999
      docnum = string.Format("{0}-{1:D3}{2}-{3:D5}", ((wfRegionalOffice)wfSystem.myPDA.division.owner).prefix.Substring(0, 2), wfSystem.myPDA.division_id, wfSystem.myPDA.name, id);
    }

    /// <summary>
    /// Вывод данных на печать
    /// </summary>
    public virtual void Print()
    {
      wfSystem.NotImplementedException();
    }

    /// <summary>
    /// Данные по операции для печати бирок
    /// </summary>
    public virtual byte[] GetBarcodeData()
    {
      // The base returns an empty array; operations that print tags override this.
      return new byte[] { };
    }
    
    /// <summary>
    /// Получить список объектов для экспорта при печати бирок
    /// </summary>
    /// <param name="nomenclature">строки номенклатуры</param>
    /// <param name="store_id">код склада</param>
    protected List<wfDataObject> GetBarcodeData(IEnumerable<wfNomenclature> nomenclature, int store_id)
    {
      // A transient specification with id -1 and an empty docnum that is never saved here; it
      // links the printout to this document through base_doc_num and base_doc_type.
      wfSpecification spec = new wfSpecification
      {
        base_doc_num = docnum,
        base_doc_type = this.GetType().Name,
        closed = true,
        docdate = docdate,
        store_id = store_id,
        marked = false,
        docnum = "",
        id = -1
      };
      // Each line's parent_id is set to spec.id, so every line carries -1 as well.
      List<wfSpecificationLabel> spec_lines = new List<wfSpecificationLabel>();
      List<wfDataObject> return_list = new List<wfDataObject>();
      foreach (wfNomenclature doc_line in nomenclature)
      {

        // A spec line is added for every nomenclature row, even when no registry match is found
        // below.
        spec_lines.Add(new wfSpecificationLabel
        {
          parent_id = spec.id,
          line_no = doc_line.line_no,
          label_id = doc_line.number,
          status = doc_line.status,
          reg_datetime = doc_line.reg_datetime
        });
        wfLabelRegistry lr = wfSqlManager.DataStore.Select<wfLabelRegistry>(doc_line.number, false);
        // Only the child registration whose reg_datetime exactly equals the row's is taken, so the
        // tag shows the state at that moment.
        wfLabelRegistryChild lrc = wfSqlManager.DataStore.Select<wfLabelRegistryChild>("parent_id", doc_line.number)
          .FirstOrDefault(l => l.reg_datetime == doc_line.reg_datetime);
        if (lr != null && lrc != null)
        {
          // Replaces the loaded registry's labels with that single child, so the exported object
          // carries only the matching registration.
          lr.labels = new[] { lrc };
          return_list.Add(lr);
        }
      }
      spec.specification_labels = spec_lines.ToArray();
      // The specification is appended last, after all matched registries.
      return_list.Add(spec);
      return return_list;
    }

    /// <summary>
    /// Обработка события перед загрузкой документа из XML
    /// </summary>
    protected void OnBeforeImport(IEnumerable<wfNomenclature> nomenclature, int pStore_id)
    {
      // Runs before the marked check, so history rows of a marked document are always removed and
      // not rebuilt; deleting first keeps a repeated import from duplicating rows.
      wfSqlManager.DataStore.Delete<wfLabelHistory>(new FilterCondition[] { new FilterCondition("docnum", docnum), new FilterCondition("doctype", this.GetType().Name) });
      if (marked)
        return;
      foreach (wfNomenclature n in nomenclature)
      {
        // Rows whose label is not in the registry are skipped and keep their imported attributes.
        wfLabelRegistry lr = wfSqlManager.DataStore.Select<wfLabelRegistry>(n.number);
        if (lr == null)
          continue;
        // Because && binds tighter than ||, this matches a child registered by this same document,
        // or any child with the row's reg_datetime; the first such child wins.
        wfLabelRegistryChild lrc = lr.labels.FirstOrDefault(a => a.docnum == docnum && a.doctype == this.GetType().Name ||
            a.reg_datetime == n.reg_datetime);
        if (lrc != null)
        {
          // Overwrites the imported row's measurements and classification with the values held in
          // the local label registry.
          n.breed_id = lrc.breed_id;
          n.production_id = lrc.production_id;
          n.sort_id = lrc.sort_id;
          n.volume = lrc.volume;
          n.stack_volume = lrc.stack_volume;
          n.length = lrc.length;
          n.diameter = lrc.diameter;
          n.diameter_group_id = lrc.diameter_group_id;
          n.height = lrc.height;
          n.width = lrc.width;
          n.koef = lrc.koef;
          n.height_class_id = lrc.height_class_id;
          n.status = lrc.status;

          // One history record is written per matched row, dated with the document date, with an
          // empty spec_num and the store passed in, not necessarily store_id.
          wfSqlManager.DataStore.Insert(new wfLabelHistory
          {
            docnum = docnum,
            doctype = this.GetType().Name,
            parent_id = n.number,
            reg_datetime = docdate,
            spec_num = "",
            status = lrc.status,
            store_id = pStore_id
          });
        }
      }
    }

    /// <summary>
    /// открыт ли документ текущий документ в других документах
    /// </summary>
    protected string CheckMultipleDocs(wfLabelRegistry[] content, string operation)
    {
      // Only open, unmarked acceptances are checked; when this document is itself an acceptance,
      // it is excluded so it does not conflict with itself.
      var accepts = wfSqlManager.DataStore.Select<wfAccept>("closed", false).Where(a => !a.marked).ToArray();
      if (this is wfAccept)
        accepts = accepts.Where(a => a.id != id).ToArray();
      foreach (wfAccept accept in accepts)
      {
        foreach (wfLabelRegistry line in content)
        {
          // Acceptances match on the row's number only, against the label id or its parent id,
          // since their rows have no parent label.
          wfAcceptNomenclature n = accept.nomenclature.FirstOrDefault(a => a.number == line.id || a.number == line.parent_id);
          if (n != null)
          {
            // Returns on the first conflict found; a label shows as e.g. "123(45)" when parent_id
            // is 45, or "123" when parent_id is 0.
            return string.Format(
              "Виявлено конфлiкт мiж операцiями:\n{0} № {1},\nбирка № {2}\nта\n{3} № {4},\nбирка № {5}", 
              operation, 
              id, 
              line.id + (line.parent_id > 0 ? "(" + line.parent_id + ")": ""),
              "Приймання",
              accept.id,
              n.number);
          }
        }
      }
      // The same scan is repeated in a fixed order: moves, then move-outs, sales and inventories,
      // so an earlier type's conflict hides later ones.
      var moves = wfSqlManager.DataStore.Select<wfMove>("closed", false).Where(m => !m.marked).ToArray();
      if (this is wfMove)
        moves = moves.Where(m => m.id != id).ToArray();
      foreach (wfMove move in moves)
      {
        foreach (wfLabelRegistry line in content)
        {
          // Besides number matches, a parent label equal to the scanned id counts, and a shared
          // parent counts only when both parents are positive, so two unparented labels with 0 do
          // not collide.
          wfMoveNomenclature n = move.nomenclature.FirstOrDefault(a => a.number == line.id || a.parent_label == line.id ||
              a.number == line.parent_id || (a.parent_label > 0 && line.parent_id > 0 && a.parent_label == line.parent_id));
          if (n != null)
          {
            return string.Format(
              "Виявлено конфлiкт мiж операцiями:\n{0} № {1},\nбирка № {2}\nта\n{3} № {4},\nбирка № {5}",
              operation,
              id,
              line.id + (line.parent_id > 0 ? "(" + line.parent_id + ")" : ""),
              "Перемiщення",
              move.id,
              n.number + (n.parent_label > 0 ? "(" + n.parent_label + ")" : ""));
          }
        }
      }
      // Open unmarked move-outs, excluding this document when it is one.
      var moveOuts = wfSqlManager.DataStore.Select<wfMoveOut>("closed", false).Where(m => !m.marked).ToArray();
      if (this is wfMoveOut)
        moveOuts = moveOuts.Where(m => m.id != id).ToArray();
      foreach (wfMoveOut moveOut in moveOuts)
      {
        foreach (wfLabelRegistry line in content)
        {
          wfMoveOutNomenclature n = moveOut.nomenclature.FirstOrDefault(a => a.number == line.id || a.parent_label == line.id ||
              a.number == line.parent_id || (a.parent_label > 0 && line.parent_id > 0 && a.parent_label == line.parent_id));
          if (n != null)
          {
            return string.Format(
              "Виявлено конфлiкт мiж операцiями:\n{0} № {1},\nбирка № {2}\nта\n{3} № {4},\nбирка № {5}",
              operation,
              id,
              line.id + (line.parent_id > 0 ? "(" + line.parent_id + ")" : ""),
              "Вивезення",
              moveOut.id,
              n.number + (n.parent_label > 0 ? "(" + n.parent_label + ")" : ""));
          }
        }
      }

      // Open unmarked sales, checked with the same parent-label rules as moves.
      var sales = wfSqlManager.DataStore.Select<wfSale>("closed", false).Where(s => !s.marked).ToArray();
      if (this is wfSale)
        sales = sales.Where(s => s.id != id).ToArray();
      foreach (wfSale sale in sales)
      {
        foreach (wfLabelRegistry line in content)
        {
          wfSaleNomenclature n = sale.nomenclature.FirstOrDefault(a => a.number == line.id || a.parent_label == line.id ||
              a.number == line.parent_id || (a.parent_label > 0 && line.parent_id > 0 && a.parent_label == line.parent_id));
          if (n != null)
          {
            return string.Format(
              "Виявлено конфлiкт мiж операцiями:\n{0} № {1},\nбирка № {2}\nта\n{3} № {4},\nбирка № {5}",
              operation,
              id,
              line.id + (line.parent_id > 0 ? "(" + line.parent_id + ")" : ""),
              "Реалiзацiя",
              sale.id,
              n.number + (n.parent_label > 0 ? "(" + n.parent_label + ")" : ""));
          }
        }
      }
      // Inventories use old_label in place of parent_label, with the same positivity guard.
      var invents = wfSqlManager.DataStore.Select<wfInvent>("closed", false).Where(s => !s.marked).ToArray();
      if (this is wfInvent)
        invents = invents.Where(i => i.id != id).ToArray();
      foreach (wfInvent invent in invents)
      {
        foreach (wfLabelRegistry line in content)
        {
          // A row whose old label is the scanned label, or shares its positive parent, counts as a
          // conflict.
          wfInventNomenclature n = invent.nomenclature.FirstOrDefault(a => a.number == line.id || a.old_label == line.id ||
              a.number == line.parent_id || (a.old_label > 0 && line.parent_id > 0 && a.old_label == line.parent_id));
          if (n != null)
          {
            return string.Format(
              "Виявлено конфлiкт мiж операцiями:\n{0} № {1},\nбирка № {2}\nта\n{3} № {4},\nбирка № {5}",
              operation,
              id,
              line.id + (line.parent_id > 0 ? "(" + line.parent_id + ")" : ""),
              "Iнвентарiзацiя",
              invent.id,
              n.number + (n.old_label > 0 ? "(" + n.old_label + ")" : ""));
          }
        }
      }
      // An empty string means no open operation holds any of the labels; callers test for this.
      return "";
    }

    /// <summary>
    /// проверка бирки
    /// </summary>
    public virtual bool CheckLabel(wfLabelRegistry label, out string err_msg)
    {
      // Set before every return so the out parameter is always assigned, and is empty on success.
      err_msg = "";
      // A label is rejected unless it has at least one child registration.
      if (label == null || label.labels == null || label.labels.Length == 0)
      {
        err_msg = "Бирку не знайдено в базi даних КПК";
        return false;
      }
      // Only the newest registration's status is judged; StatusMessage returns an empty string
      // when that status allows the operation.
      wfLabelRegistryChild lr = label.labels.OrderByDescending(l => l.reg_datetime).FirstOrDefault();
      err_msg = wfLabelRegistry.StatusMessage(label.id, lr.status);
      if (err_msg != "")
        return false;
      // The latest history entry decides which document and store currently own the label.
      wfLabelHistory lh = label.history.OrderByDescending(h => h.reg_datetime).FirstOrDefault();
      if (lh == null)
      {
        err_msg = "Не знайдено останню операцію по бирці - зробіть перевірку бази даних\n(Сервіс -> Перевiрка БД).";
        return false;
      }
      // A last operation dated now or later is rejected, since it points to a wrong clock either
      // in the data or on the device.
      if (lh.reg_datetime >= DateTime.Now)
      {
        err_msg = "Невірна дата останньої операції по бирці, або невірна поточна дата на КПК.";
        return false;
      }
      // Outside Trill-type stores the label's last operation must be an acceptance or inventory,
      // meaning it was taken onto the balance.
      if (store.type != wfTypeStore.Trill && lh.doctype != "wfAccept" && lh.doctype != "wfInvent")
      {
        err_msg = string.Format("Не знайдено документ ПРИЙМАННЯ для бирки за № {0:D9}", label.id) +
            string.Format("\nОстанній документ {0}({1})", lh.docnum, lh.doctype_name);
        return false;
      }
      // Even then, the label must belong to this document's store; the message names the other
      // store.
      if (lh.store_id != store_id)
      {
        err_msg = string.Format("Бирка за № {0:D9} прийнята на баланс іншого складу -\n{1}.", label.id, wfStore.GetNameByID(lh.store_id));
        return false;
      }
      // Reached only after every check passes.
      return true;
    }

    /// <summary>
    /// Добавить новую номенклатурную строку
    /// </summary>
    public virtual wfNomenclature AddNewRow(wfLabelRegistryChild lrc)
    {
      // The base adds nothing and returns null; derived operations create and attach the row.
      return null;
    }

    /// <summary>
    /// Если введенная бирка имеет обработку - продолжаем с последними данными
    /// </summary>
    /// <param name="scanResult">результаты сканирования</param>
    public virtual bool FillDoc(wfLabelRegistry scanResult)
    {
      // проверяем если документ продолжения    

      wfLabelHistory lh = scanResult.history.OrderByDescending(h => h.reg_datetime).FirstOrDefault();
      // A label with no history has no earlier operation to continue from.
      if (lh == null)
        return false;
      // The Trim check also treats a whitespace-only spec_num as absent.
      if (!string.IsNullOrEmpty(lh.spec_num) && !string.IsNullOrEmpty(lh.spec_num.Trim()))
      {
        // When no specification has that docnum, control falls through to loading the last
        // document itself.
        wfSpecification spec = wfSqlManager.DataStore.Select<wfSpecification>("docnum", lh.spec_num).FirstOrDefault();
        if (spec != null)
        {
          bool result = false;
          // Labels are added in ascending label_id order; ones that fail CheckLabel are skipped
          // silently.
          foreach (wfSpecificationLabel line in spec.specification_labels.OrderBy(a => a.label_id))
          {
            wfLabelRegistry label = wfSqlManager.DataStore.Select<wfLabelRegistry>(line.label_id);
            string err_msg;
            // The null checks here guard access to the labels, and a null label is skipped before
            // CheckLabel runs.
            if (label != null && label.labels != null && CheckLabel(label, out err_msg))
            {
              wfLabelRegistryChild lrc = label.labels
                .OrderByDescending(l => l.reg_datetime).FirstOrDefault();
              if (lrc != null)
              {
                AddNewRow(lrc);
                result = true;
              }
            }
          }
          // True if at least one row was added; the specification path never reaches the document
          // lookup below.
          return result;
        }
      }
      // Loads the document named in the last history entry.
      wfDocument doc = GetDoc(lh.doctype, lh.docnum, true);
      if (doc == null)
        return false;
      wfNomenclature[] list;
      // Only acceptances, inventories and moves can be continued from.
      switch (lh.doctype)
      {
        case "wfAccept": list = ((wfAccept)doc).nomenclature; break;
        case "wfInvent": list = ((wfInvent)doc).nomenclature; break;
        case "wfMove": list = ((wfMove)doc).nomenclature; break;
        // Any other last operation type, such as a sale, yields false without adding rows.
        default:
          return false;
      }
      bool res = false;
      // CheckLabel rejects a null registry, so rows whose label is missing locally are skipped.
      foreach (wfNomenclature n in list.OrderBy(a => a.number))
      {
        wfLabelRegistry lr = wfSqlManager.DataStore.Select<wfLabelRegistry>(n.number);
        string err_msg;
        // Each row is rechecked against this document's store, so rows from another store are not
        // copied.
        if (CheckLabel(lr, out err_msg))
        {
          wfLabelRegistryChild lrc = lr.labels
            .OrderByDescending(l => l.reg_datetime).FirstOrDefault();
          if (lrc != null)
          {
            AddNewRow(lrc);
            res = true;
          }
        }
      }
      // True only if AddNewRow was called at least once.
      return res;
    }

    /// <summary>
    /// Удаление документа
    /// </summary>
    public override void Delete()
    {
      // The log entry is written before base.Delete(), so it is recorded even if deletion then
      // fails.
      wfErrLog.Write("Видалення документу " + ToString());
      base.Delete();
    }

    /// <summary>
    /// Количество распечатаных ценников
    /// </summary>
    [XmlIgnore]
    public int print_count = 1;
  }
}
