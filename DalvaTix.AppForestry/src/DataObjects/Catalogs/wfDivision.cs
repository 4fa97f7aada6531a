/*
 * Maps a division catalog row owned by a regional office and imported but not exported. It holds
 * codes, names, a main cubature standard and certificate and licence numbers. Its subdivisions are
 * read from the data store by owner_id whenever they are asked for.
 */
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using OpenNETCF.ORM;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
	[Entity(NameInStore = "wf_Division", Owner = typeof(wfRegionalOffice))]
	[Exchange(Import = true, Export = false)]
	public class wfDivision : wfCatalogExt
	{
		[Field(Length = 10)]
		public string okpo
		{
			get;
			set;
		}

		[Field]
		public string full_name
		{
			get;
			set;
		}

		[Field]
		public string address
		{
			get;
			set;
		}

		[Field]
		[XmlIgnore]
		public wfCubatureSTD main_gost
		{
			get;
			set;
		}

		/// <summary>
		/// The main_gost enum is marked XmlIgnore, so this is its integer twin for XML. The setter
		/// casts without a range check, so an undefined number is stored as it is.
		/// </summary>
		public int main_gost_id
		{
			get { return (int) main_gost; }
			set { main_gost = (wfCubatureSTD) value; }
		}

		string _fscCert;
		/// <summary>
		/// Each certificate and licence property maps to a snake_case column and XML element. It
		/// writes through SetField with its property name, unlike the auto-properties above.
		/// </summary>
		[Field(FieldName = "fsc_cert", Length = 20)]
		[XmlElement("fsc_cert")]
		public string FscCert
		{
			get { return _fscCert; }
			set { SetField(ref _fscCert, value, "FscCert"); }
		}

		string _fscLic;
		[Field(FieldName = "fsc_lic", Length = 20)]
		[XmlElement("fsc_lic")]
		public string FscLic
		{
			get { return _fscLic; }
			set { SetField(ref _fscLic, value, "FscLic"); }
		}

		string _pefcCert;
		[Field(FieldName = "pefc_cert", Length = 40)]
		[XmlElement("pefc_cert")]
		public string PefcCert
		{
			get { return _pefcCert; }
			set { SetField(ref _pefcCert, value, "PefcCert"); }
		}

		string _pefcLic;
		[Field(FieldName = "pefc_lic", Length = 40)]
		[XmlElement("pefc_lic")]
		public string PefcLic
		{
			get { return _pefcLic; }
			set { SetField(ref _pefcLic, value, "PefcLic"); }
		}

		[XmlIgnore]
		public wfSubDivision[] subdivisions
		{
			get { return Systems.wfSqlManager.DataStore.Select<wfSubDivision>(@"owner_id", this.id); }
		}
	}
}
