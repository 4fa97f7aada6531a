/*
 * A move document line whose parent_label holds the label it is split from, and both constructors
 * set it to -1, meaning it is not split.
 */
using OpenNETCF.ORM;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
	[Entity(NameInStore = "wf_MoveNomenclature")]
	public class wfMoveNomenclature : wfNomenclature
	{
		[Field]
		public long parent_label { get; set; }

		public wfMoveNomenclature()
		{
			parent_label = -1;
		}

        public wfMoveNomenclature(int parent_id, int line_no, wfLabelRegistryChild lrc):base(parent_id, line_no, lrc)
        {
            parent_label = -1;
        }
	}
}
