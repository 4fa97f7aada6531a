/*
 * Holds one annex's document number with its total and extra volumes, stored as a row of
 * wf_AnexTotal and read or written as an anex_totals XML element; both volumes map to decimal
 * columns with precision 10 and scale 3.
 */
using OpenNETCF.ORM;
using System.Xml.Serialization;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
	/// <summary>
	/// Class for catalog wf_AnexTotal.<br />
	/// </summary>
	[XmlRoot(ElementName = "anex_totals")]
	[Entity(NameInStore = "wf_AnexTotal")]
	public class AnexTotal : wfCatalogChild
	{
		//Fields
		private string annexDocnum;
		private decimal anexTotalVolume;
		private decimal anexExtraVolume;

		//attributes
		[Field, XmlElement(ElementName = "annex_docnum")]
		public string AnnexDocnum
		{
			get { return this.annexDocnum; }
			set { this.annexDocnum = value; }
		}

		/// <summary>
		/// Precision 10 with scale 3 allows seven digits before the point and three after, so
		/// 1234567.125 fits the column.
		/// </summary>
		[XmlElement(ElementName = "anex_total_volume"), Field(Precision = 10, Scale = 3)]
		public decimal AnexTotalVolume
		{
			get { return this.anexTotalVolume; }
			set { this.anexTotalVolume = value; }
		}

		[XmlElement(ElementName = "anex_extra_volume"), Field(Precision = 10, Scale = 3)]
		public decimal AnexExtraVolume
		{
			get { return this.anexExtraVolume; }
			set { this.anexExtraVolume = value; }
		}

		//constructor
		public AnexTotal()
		{
		}
	}
}
