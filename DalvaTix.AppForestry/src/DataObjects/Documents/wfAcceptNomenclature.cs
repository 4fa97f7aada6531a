/*
 * Maps the "wf_AcceptNomenclature" store table onto the record shape inherited from
 * wfNomenclature, declaring no fields of its own.
 */
using DalvaTix.AppForestry.DataObjects.Catalogs;
using OpenNETCF.ORM;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    [Entity(NameInStore = "wf_AcceptNomenclature")]
    public class wfAcceptNomenclature : wfNomenclature
    {
        public wfAcceptNomenclature()
            : base()
        { }

        /// <summary>
        /// Forwards all three arguments unchanged to the base constructor.
        /// </summary>
        public wfAcceptNomenclature(int parentId, int lineNo, wfLabelRegistryChild lrc)
            : base(parentId, lineNo, lrc)
        {
        }
    }
}
