/*
 * Saves a specification document that links a base document, given by number and type, and a store
 * to a list of labels. On Add it rebuilds the label history for that base document. It first
 * deletes the old wfLabelHistory rows for the base document. Unless the document is marked, it
 * then writes one history row per label and calls the base Add.
 */
using OpenNETCF.ORM;
using System.Linq;
using System.Data;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Helpers;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;
using System.Xml.Serialization;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
  [EntityAttribute(NameInStore = "wf_Specification")]
  [Exchange(Import = true, Export = true)]
  public class wfSpecification : wfDocument
  {
    #region Properties

    private string __base_doc_num;
    [FieldAttribute(Length = 15)]
    public string base_doc_num { get { return __base_doc_num; } set { __base_doc_num = value; } }
    private string __base_doc_type;
    [FieldAttribute()]
    public string base_doc_type { get { return __base_doc_type; } set { __base_doc_type = value; } }
    private int __store_id;
    [FieldAttribute()]
    public int store_id { get { return __store_id; } set { __store_id = value; } }
    [XmlIgnore]
    public wfStore store { get { return wfSqlManager.DataStore.Select<wfStore>(store_id); } set { store_id = value.id; } }
    private wfSpecificationLabel[] __specification_labels;
    /// <summary>
    /// The labels load by matching their parent_id to this document's id, and they are deleted
    /// along with it.
    /// </summary>
    [ReferenceAttribute(typeof(wfSpecificationLabel), "parent_id", Autofill = true, CascadeDelete = true, ReferencedField = "id")]
    public wfSpecificationLabel[] specification_labels { get { return __specification_labels; } set { __specification_labels = value; } }

    #endregion // Properties

    #region Methods

    public override void Add()
    {
      // The delete runs before the marked check, so a marked specification still clears the
      // history of its base document.
      wfSqlManager.DataStore.Delete<wfLabelHistory>(new FilterCondition[] { new FilterCondition("docnum", base_doc_num), new FilterCondition("doctype", base_doc_type) });

      // When marked is set, the method returns before any history is written and before base.Add
      // runs.
      if (marked)
        return;
      
      foreach (var sl in specification_labels)
      {
        // Each history row takes its parent from the label's label_id and takes its date and
        // number from this specification.
        wfSqlManager.DataStore.Insert(new wfLabelHistory
        {
          docnum = base_doc_num,
          doctype = base_doc_type,

          parent_id = sl.label_id,
          reg_datetime = docdate,
          spec_num = docnum,
          status = sl.status,
          store_id = store_id
        });
      }
      base.Add();
    }

    #endregion // Methods
  }
}
