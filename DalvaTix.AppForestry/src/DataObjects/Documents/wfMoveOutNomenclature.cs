/*
 * Stored entity for the wf_MoveOutNomenclature table that extends wfNomenclature with a
 * parent_label field; each constructor starts parent_label at -1.
 */
using OpenNETCF.ORM;
using DalvaTix.AppForestry.DataObjects.Catalogs;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    // <summary>
    /// Номенклатура для документа перемещения. 
    /// </summary>
    [Entity(NameInStore = "wf_MoveOutNomenclature")]
    public class wfMoveOutNomenclature : wfNomenclature
    {
        /// <summary>
        /// ID внутренней этикетки
        /// </summary>
        [FieldAttribute]
        public long parent_label { get; set; }

        #region Constructors
        public wfMoveOutNomenclature(): base()
        {
            parent_label = -1;
        }

        /// <summary>
        /// Passes parent_id, line_no and lrc to the base constructor unchanged, then sets the same
        /// -1 default as the parameterless constructor.
        /// </summary>
        public wfMoveOutNomenclature(int parent_id,
                                 int line_no,
                                 wfLabelRegistryChild lrc) : base(parent_id, line_no, lrc)
        {
            parent_label = -1;
        }

        #endregion Constructors

    }
}
