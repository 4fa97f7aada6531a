/*
 * Maps one row of the chk_ResultsTable store table through OpenNETCF.ORM attributes, where each
 * [Field] property is a column and the Precision/Scale pairs fix stored decimals, e.g. diameter
 * keeps no fraction and volume keeps four places. str_number and success_id are computed, not
 * stored: str_number pads label_id to nine digits, so 42 becomes "000000042". success_id casts the
 * chkStatus enum to int and back. Because success is marked XmlIgnore, XML serialization carries
 * the status through success_id instead. str_number has only a getter, so XmlSerializer skips it.
 * Deletion is keyed by parent_id together with label_id rather than a single row key.
 */
using System.Xml.Serialization;
using OpenNETCF.ORM;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Helpers;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.Inspector
{
    /// <summary>
    /// The store table name differs from the class name, so raw queries and filters must use
    /// chk_ResultsTable.
    /// </summary>
    [Entity(NameInStore = "chk_ResultsTable")]
    public class chkResultsTable : wfDocumentTable
    {
        #region Table fields
        /// <summary>label_id</summary>
        [Field()] public int label_id { get; set; }
        /// <summary>str_number</summary>
        /// <remarks>not FIELD</remarks>
        public string str_number { get { return label_id.ToString("D9"); } }
        /// <summary>production_id</summary>
        [Field()] public int production_id { get; set; }
        /// <summary>production_name</summary>
        [Field()] public string production_name { get; set; }
        /// <summary>breed_name</summary>
        [Field()] public string breed_name { get; set; }
        /// <summary>sort_name</summary>
        [Field()] public string sort_name { get; set; }
        /// <summary>diameter</summary>
        [Field(Precision = 10, Scale = 0)] public decimal diameter { get; set; }
        /// <summary>length</summary>
        [Field(Precision = 10, Scale = 2)] public decimal length { get; set; }
        /// <summary>height</summary>
        [Field(Precision = 10, Scale = 2)] public decimal height { get; set; }
        /// <summary>height_class_name</summary>
        [Field()] public string height_class_name { get; set; }
        /// <summary>width</summary>
        [Field(Precision = 10, Scale = 2)] public decimal width { get; set; }
        /// <summary>volume</summary>
        [Field(Precision = 10, Scale = 4)] public decimal volume { get; set; }
        /// <summary>description</summary>
        [Field()] public string description { get; set; }
        /// <summary>success</summary>
        [XmlIgnore]
        [Field()] public chkStatus success { get; set; }

        /// <summary>success_id</summary>
        /// <remarks>not FIELD</remarks>
        public int success_id { get { return (int) success; } set { success = (chkStatus) value; } }
        /// <summary>division_id</summary>
        [Field()] public int division_id { get; set; }
        /// <summary>subdivision_id</summary>
        [Field()] public int subdivision_id { get; set; }
        /// <summary>store_id</summary>
        [Field()] public int store_id { get; set; }
        /// <summary>field_id</summary>
        [Field()] public int field_id { get; set; }
        /// <summary>breed_id</summary>
        [Field()] public int breed_id { get; set; }
        /// <summary>sort_id</summary>
        [Field()] public int sort_id { get; set; }
        /// <summary>height_class_id</summary>
        [Field()] public int height_class_id { get; set; }
        /// <summary>reciever_id</summary>
        [Field()] public int reciever_id { get; set; }
        /// <summary>subdivision_reciever_id</summary>
        [Field()] public int subdivision_reciever_id { get; set; }
        /// <summary>partner_id</summary>
        [Field()] public int partner_id { get; set; }
        #endregion table fields
        /// <summary>
        /// Removes every stored row of this entity type whose parent_id and label_id both match
        /// this object, in one call to the shared data store.
        /// </summary>
        public override void Delete()
        {
            // Passing GetType() lets the store resolve the target table from the entity mapping.
            wfSqlManager.DataStore.Delete(GetType(),
                new FilterCondition("parent_id", parent_id),
                new FilterCondition("label_id", label_id));
        }
    }
}
