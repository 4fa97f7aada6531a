/*
 * Top-level regional office catalog that is imported only, with a full name and a prefix of up to
 * three characters. Its divisions are queried by owner_id on each read.
 */
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using OpenNETCF.ORM;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
	[Entity(NameInStore = "wf_RegionalOffice")]
	[Exchange(Import = true, Export = false)]
	public class wfRegionalOffice : wfCatalog
	{
		[Field]
		public string full_name
		{
			get;
			set;
        }

        [Field(Length = 3)]
        public string prefix
        {
            get;
            set;
        }

		[XmlIgnore]
		public wfDivision[] divisions
		{
			get { return Systems.wfSqlManager.DataStore.Select<wfDivision>(@"owner_id", this.id); }
		}
	}
}
