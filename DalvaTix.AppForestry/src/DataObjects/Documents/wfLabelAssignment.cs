/*
 * Defines an imported-only label assignment document whose child rows are typed numeric label
 * ranges; the ORM loads the rows automatically and deletes them with the parent. A static check
 * tests a number against the device's free label ranges.
 */
using System.Linq;

using System.Xml.Serialization;
using OpenNETCF.ORM;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
  [Exchange(Import = true, Export = false)]
  [Entity(NameInStore = "wf_LabelAssignment")]
  public class wfLabelAssignment : wfDocument
  {
    private wfLabelAssignmentTable[] _rangeTable;
    /// <summary>
    /// Child rows are matched by their parent_id against this document's id.
    /// </summary>
    [Reference(typeof(wfLabelAssignmentTable), "parent_id", Autofill = true, CascadeDelete = true, ReferencedField = "id")]
    public wfLabelAssignmentTable[] rangeTable
    {
      get { return _rangeTable; }
      set { _rangeTable = value; }
    }
  
    /// <summary>
    /// Проверяет, есть ли такой номер в диапазонах свободных этикеток.
    /// </summary>
    public static bool CheckLabel(long num)
    {
      // Both bounds are inclusive, so a range 100..200 accepts 100 and 200; ranges of any other
      // label type never match.
      var label = wfSystem.myPDA.free_labels.FirstOrDefault(fl =>
          (fl.label_type == wfLabelType.Classic || fl.label_type == wfLabelType.Dissoluble) //Пихтовые закладки должны быть через сканер.
          && fl.label_from <= num && num <= fl.label_to);
      return label != null;
    }
  }

  [Entity(NameInStore = "wf_LabelAssignmentTable")]
  public class wfLabelAssignmentTable : wfDocumentTable
  {
    private wfLabelType _label_type;
    /// <summary>
    /// XML exchange carries the type through label_type_id as a plain int, while the store keeps
    /// this field.
    /// </summary>
    [XmlIgnore]
    [Field]
    public wfLabelType label_type
    {
      get { return _label_type; }
      set { _label_type = value; }
    }
    public int label_type_id
    {
      get { return (int)label_type; }
      set { label_type = (wfLabelType)value; }
    }

    private long _label_from;
    [Field]
    public long label_from
    {
      get { return _label_from; }
      set { _label_from = value; }
    }

    private long _label_to;
    [Field]
    public long label_to
    {
      get { return _label_to; }
      set { _label_to = value; }
    }
  }
}
