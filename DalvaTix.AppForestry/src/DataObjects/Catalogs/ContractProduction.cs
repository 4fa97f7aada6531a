/*
 * Holds one production line of a contract annex and works out how much of its volume is still
 * unsold. Each instance is both a wf_ContractProduction row and a production XML element. Sold
 * labels are linked by storing this object's GetHashCode in SaleLabel.ParentHashCode, so
 * SoldLabels and VolumeAvailable query the store through that hash. Equals and GetHashCode use the
 * same ten fields, which keeps the link stable only while those fields stay unchanged.
 */
using System.Linq;
using OpenNETCF.ORM;
using System.Xml.Serialization;
using System.Collections.Generic;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
	/// <summary>
	/// Class for catalog wf_ContractProduction.<br />
	/// </summary>
	[Entity(NameInStore = "wf_ContractProduction")]
	[XmlRoot(ElementName = "production")]
	public class ContractProduction : wfCatalogChild
	{
		//Fields
		private string docnum;
		private string sublotNumber;
		private string productionId;
		private int breedId;
		private string sortId;
		private string diameterGroupId;
		private decimal price;
		private decimal lengthFrom;
		private decimal lengthTo;
		private decimal volume;
		private decimal restVolume;

		//attributes
		[Field, XmlElement(ElementName = "contract_annex_docnum")]
		public string Docnum
		{
			get { return this.docnum; }
			set { this.docnum = value; }
		}

		[Field, XmlElement(ElementName = "sublot_number")]
		public string Sublot_number
		{
			get { return this.sublotNumber; }
			set { this.sublotNumber = value; }
		}

		[Field, XmlElement(ElementName = "production_id")]
		public string Production_id
		{
			get { return this.productionId; }
			set { this.productionId = value; }
		}

		[Field, XmlElement(ElementName = "breed_id")]
		public int Breed_id
		{
			get { return this.breedId; }
			set { this.breedId = value; }
		}

		[XmlElement(ElementName = "sort_id"), Field]
		public string Sort_id
		{
			get { return this.sortId; }
			set { this.sortId = value; }
		}

		[Field, XmlElement(ElementName = "diameter_group_id")]
		public string Diameter_group_id
		{
			get { return this.diameterGroupId; }
			set { this.diameterGroupId = value; }
		}

		[XmlElement(ElementName = "price"), Field(Precision = 10, Scale = 3)]
		public decimal Price
		{
			get { return this.price; }
			set { this.price = value; }
		}

		[XmlElement(ElementName = "length_from"), Field(Precision = 10, Scale = 3)]
		public decimal Length_from
		{
			get { return this.lengthFrom; }
			set { this.lengthFrom = value; }
		}

		[Field(Precision = 10, Scale = 3), XmlElement(ElementName = "length_to")]
		public decimal Length_to
		{
			get { return this.lengthTo; }
			set { this.lengthTo = value; }
		}

		[Field(Precision = 10, Scale = 3), XmlElement(ElementName = "volume")]
		public decimal Volume
		{
			get { return this.volume; }
			set { this.volume = value; }
		}

		[Field(Precision = 10, Scale = 3), XmlElement(ElementName = "rest_volume")]
		public decimal Rest_volume
		{
			get { return this.restVolume; }
			set { this.restVolume = value; }
		}

		[XmlIgnore]
		public decimal VolumeAvailable
		{
			get
			{
				// Rows flagged Mismatch are skipped, so only matching labels reduce the stock; for
				// example, Rest_volume 10.000 with labels of 2.500 and 1.000 (mismatched) leaves
				// 7.500.
				return Rest_volume - SoldLabels.Where(x => !x.Mismatch).Sum(x => x.Volume);
			}
		}

		[XmlIgnore]
		public List<SaleLabel> SoldLabels
		{
			get
			{
				// The lookup runs against the store on every read and matches on the current hash,
				// so editing any hashed field after labels are saved leaves those labels under the
				// old hash.
				return ((DataStore<SqlEntityInfo>)wfSqlManager.DataStore).Select<SaleLabel>("ParentHashCode", this.GetHashCode()).ToList();
			}
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			if (this.GetType() == obj.GetType())
			{
				ContractProduction contractProduction = (ContractProduction)obj;
				// Rest_volume is left out of the comparison, so two rows that differ only in
				// remaining volume count as equal.
				return this.Docnum == contractProduction.Docnum &&
						this.Sublot_number == contractProduction.Sublot_number &&
						this.Production_id == contractProduction.Production_id &&
						this.Breed_id == contractProduction.Breed_id &&
						this.Sort_id == contractProduction.Sort_id &&
						this.Diameter_group_id == contractProduction.Diameter_group_id &&
						this.Price == contractProduction.Price &&
						this.Length_from == contractProduction.Length_from &&
						this.Length_to == contractProduction.Length_to &&
						this.Volume == contractProduction.Volume;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// Joins the same fields Equals compares into one string and hashes it, so equal
			// objects give equal hashes; null strings join as empty text, and Rest_volume is not
			// part of the hash, so updating it keeps SoldLabels attached.
			return (Docnum + Sublot_number + Production_id + Breed_id + Sort_id + Diameter_group_id + Price + Length_from + Length_to + Volume).GetHashCode();
		}

		//constructor
		public ContractProduction()
		{
		}
	}
}
