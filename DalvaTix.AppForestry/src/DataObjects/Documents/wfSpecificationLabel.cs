/*
 * Holds one label line of a specification: the label id, a production status and a registration
 * time. Neither the status nor the time is written to XML directly. They go through status_id, the
 * enum cast to int, and xml_reg_datetime, a string converted by the helper formatters.
 */
using System;
using OpenNETCF.ORM;

using DalvaTix.AppForestry.Helpers;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Objects.Enumerations;
using System.Xml.Serialization;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
  [EntityAttribute(NameInStore = "wf_SpecificationLabel")]
  public class wfSpecificationLabel : wfDocumentTable
  {
    #region Properties

    private long __label_id;
    /// <summary>
    /// Lookups on this field search it in ascending order.
    /// </summary>
    [FieldAttribute(SearchOrder = FieldSearchOrder.Ascending)]
    public long label_id { get { return __label_id; } set { __label_id = value; } }
    private wfProductionStatus __status;
    [FieldAttribute()]
    [XmlIgnore]
    public wfProductionStatus status { get { return __status; } set { __status = value; } }
    /// <summary>
    /// This property has no FieldAttribute, so it is not stored; it carries the status through XML.
    /// </summary>
    public int status_id { get { return (int)status; } set { status = (wfProductionStatus) value; } }
    /// <summary>
    /// A label whose time is never set keeps 1900-01-01.
    /// </summary>
    System.DateTime __reg_datetime = new DateTime(1900, 1, 1);
    
    [XmlIgnore]
    [FieldAttribute()]
    public DateTime reg_datetime { get { return __reg_datetime; } set { __reg_datetime = value; } }

    [XmlElement("reg_datetime")]
    public string xml_reg_datetime
    {
      // Output goes through DateTimeHelper, while input goes through StringHelper, so the two
      // helpers must use matching formats.
      get { return DateTimeHelper.DateTimeFormat(reg_datetime); }
      set { reg_datetime = StringHelper.DateTimeFormat(value); }
    }

    #endregion // Properties
  }
}
