/*
 * Holds volume lookup rows keyed by cubature standard, breed, diameter and length, and computes
 * log volume either by formula or from those rows. Add and Update store a row as a replacement:
 * rows with the same four key values are deleted, then the object is inserted. GetVolume takes its
 * default standard from the division that owns the current subdivision. If the production is
 * EN-flagged and uses the EN standard, it computes the volume by formula; otherwise it reads the
 * stored table.
 */
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;
using OpenNETCF.ORM;
using System;
using System.Linq;
using System.Xml.Serialization;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    [Entity(NameInStore = "wf_Cubature")]
    [Exchange(Import = true, Export = false)]
    public class wfCubature : wfDataObject
    {
        private wfCubatureSTD _gost;
        [XmlIgnore]
        [Field(isSoftKey = true, SearchOrder = FieldSearchOrder.Ascending)]
        public wfCubatureSTD gost
        {
            get { return _gost; }
            set { _gost = value; }
        }

        /// <summary>
        /// gost is excluded from XML serialization by XmlIgnore, so XML serialization sees the
        /// standard only through this integer view of the enum.
        /// </summary>
        public int gost_id
        {
            get { return (int) gost; }
            set { gost = (wfCubatureSTD) value; }
        }

        private int _breed_id;
        [Field(isSoftKey = true, SearchOrder = FieldSearchOrder.Ascending)]
        public int breed_id
        {
            get { return _breed_id; }
            set { _breed_id = value; }
        }

        private decimal _diameter;
        [Field(Precision = 10, Scale = 0, isSoftKey = true, SearchOrder = FieldSearchOrder.Ascending)]
        public decimal diameter
        {
            get { return _diameter; }
            set { _diameter = value; }
        }

        private decimal _length;
        [Field(Precision = 10, Scale = 2, isSoftKey = true, SearchOrder = FieldSearchOrder.Ascending)]
        public decimal length
        {
            get { return _length; }
            set { _length = value; }
        }

        private decimal _volume;
        [Field(Precision = 10, Scale = 4)]
        public decimal volume
        {
            get { return _volume; }
            set { _volume = value; }
        }

        public override void Add()
        {
            // The delete before insert happens only when wfSystem.myPDA is set; otherwise the row
            // is inserted without clearing earlier ones.
            if (wfSystem.myPDA != null)
                Delete();

            Insert();
        }

        protected override void Update()
        {
            Delete();
            Insert();
        }

        public override void Delete()
        {
            // Only the four soft-key fields are matched, so any stored row with the same key is
            // removed whatever its volume.
            FilterCondition[] findConditions = new FilterCondition[]
                                                   {
                                                       new FilterCondition("gost", gost),
                                                       new FilterCondition("breed_id", breed_id),
                                                       new FilterCondition("diameter", diameter),
                                                       new FilterCondition("length", length)
                                                   };

            wfSqlManager.DataStore.Delete<wfCubature>(findConditions);
        }

        /// <summary>
        /// DSTU adds half the length to the diameter, e.g. d=30, l=4 gives 32. EN keeps d or strips
        /// bark. Any other standard leaves d unchanged. The result then goes through wfMath.Round.
        /// </summary>
        public static decimal GetDiameterEN(wfProduction production, wfBreed breed, decimal d, decimal l)
        {
            decimal diameterEn = d;

            if (production.Gost == wfCubatureSTD.STD_DSTU)
                diameterEn = d + (l/2);
            
            if (production.Gost == wfCubatureSTD.STD_EN)
                diameterEn = production.without_bark ? d : GetDiameterNoBark(breed, d);
            
            return wfMath.Round(diameterEn);
        }

        private static decimal GetDiameterNoBark(wfBreed breed, decimal d)
        {
            // A SynonymId of -1 means the breed uses its own coefficients; otherwise the synonym
            // breed's coefficients are used.
            var breed_syn = breed.SynonymId == -1 ? breed : breed.Synonym;
            
            decimal a = breed_syn.CalcA;
            decimal b = breed_syn.CalcB;
            decimal c = breed_syn.CalcC;

            // k is a percentage computed as a + b·d^c and taken off the diameter. With a=2 and
            // b=0, d=30 becomes 30·0.98 = 29.4.
            decimal k = a + b * (decimal) Math.Pow((double) d, (double) c);
            return d*(1 - k/100);
        }

        public static decimal GetVolumeEn(wfBreed breed, decimal d, decimal l, bool withoutBark)
        {
            var diameter = withoutBark ? d : GetDiameterNoBark(breed, d);
            
            // 0.7854 is π/4, so this is the cylinder volume π/4·d²·l scaled by 10^-4. For d=20 and
            // l=5 it gives 0.15708 before rounding.
            var v = 0.7854*Math.Pow(10, -4)*Math.Pow((double) diameter, 2)*(double) l;
                
            return wfMath.Round((decimal) v, 3);
        }

        public static decimal GetVolume(wfBreed breed, wfProduction production, decimal d, decimal l)
        {

            var gost = ((wfDivision)((wfCatalogExt)wfSystem.mySubDivision).owner).main_gost;

            // Exceptions inside the try are swallowed. The method then falls back to the table
            // lookup with whatever standard gost holds at that point.
            if (production != null && production.FlagEN)
            {
                try
                {
                    if (production.Gost == wfCubatureSTD.STD_EN)
                        return GetVolumeEn(breed, d, l, production.without_bark);
                    {
                        // A production flagged EN whose standard is not EN is always looked up in
                        // the DSTU table.
                        gost = wfCubatureSTD.STD_DSTU;
                    }
                }
                catch
                {
                }
            }

            // Diameter must match exactly, while length may be any stored value up to the
            // requested one.
            var cubatures = wfSqlManager.DataStore.Select<wfCubature>(new FilterCondition[]
                                                {
                                                    new FilterCondition("gost", gost),
                                                    new FilterCondition("diameter", d),
                                                    new FilterCondition("length", l, FilterCondition.FilterOperator.LessThanOrEqual)
                                                });
  
            // Rows with breed_id below 1 apply to every breed. With no breed, only those rows
            // qualify.
            var cubs = (breed != null) ?
                cubatures.Where(o => o.breed_id == breed.id || o.breed_id == breed.parent_id || o.breed_id < 1) :
                cubatures.Where(o => o.breed_id < 1);

            // Picks the longest stored length not exceeding l. With rows at 3, 4 and 6 and l=5,
            // the row at 4 is used. With no match the volume is 0.
            var cub = cubs.OrderByDescending(o => o.length).FirstOrDefault();

            return cub != null ? cub.volume : 0;
        }
    }
}
