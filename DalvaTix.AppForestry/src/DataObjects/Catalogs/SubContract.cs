/*
 * Sums contracted and available volume over the production lines on every read, and derives the
 * sold volume and remaining extra allowance from them; only DocNum and ProductionList are
 * serialized.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
	public class SubContract
	{
		[XmlIgnoreAttribute]
		public int Id { get; set; }
		public string DocNum { get; set; }
		public List<ContractProduction> ProductionList { get; set; }
		[XmlIgnoreAttribute]
		public decimal Volume => ProductionList?.Select(x => x.Volume).Sum() ?? 0;
		[XmlIgnoreAttribute]
		public decimal VolumeAvailable => ProductionList?.Select(x => x.VolumeAvailable).Sum() ?? 0;
		[XmlIgnoreAttribute]
		public decimal VolumeSold => (Volume > VolumeAvailable) ? Volume - VolumeAvailable : 0;
		[XmlIgnoreAttribute]
		public decimal ExtraAvailable => Volume * 0.1M - ExtraVolume - ExtraSold;
		[XmlIgnoreAttribute]
		private decimal ExtraSold => ProductionList?.Select(x => x.SoldLabels.Where(y => y.Mismatch).Sum(y => y.Volume)).Sum() ?? 0;

		private decimal _extraVolume;
		[XmlIgnoreAttribute]
		public decimal ExtraVolume { get => _extraVolume; set => _extraVolume = value; }

	}
}
