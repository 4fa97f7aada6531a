/*
 * Holds tree volume lookup rows keyed by breed, height class and diameter. The breed and
 * heightclass properties load the referenced catalog records from the store. Add and Update
 * replace stored rows: rows with the same three key values are deleted before the object is
 * inserted, and for Add only when wfSystem.myPDA is set. GetVolume reads rows for the exact breed
 * and height class and returns the volume for the largest diameter not above the requested one, or
 * 0.
 */
using DalvaTix.AppForestry.Systems;
using OpenNETCF.ORM;
using System.Linq;
using System.Xml.Serialization;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    [Entity(NameInStore = "wf_CubatureTree")]
    [Exchange(Import = true, Export = false)]
    public class wfCubatureTree : wfDataObject
    {  

        private int _breed_id;
        [Field(isSoftKey = true, SearchOrder = FieldSearchOrder.Ascending)]
        public int breed_id
        {
            get { return _breed_id; }
            set { _breed_id = value; }
        }
        [XmlIgnore]
        public wfBreed breed
        {
            // Every read runs a fresh store query; nothing is cached on the object.
            get { return wfSqlManager.DataStore.Select<wfBreed>(breed_id); }
            // Only the id is kept, and a null value fails on value.id.
            set { breed_id = value.id; }
        }
        private int _heightclass_id;
        [Field(isSoftKey = true, SearchOrder = FieldSearchOrder.Ascending)]
        public int heightclass_id
        {
            get { return _heightclass_id; }
            set { _heightclass_id = value; }
        }
        [XmlIgnore]
        public wfHeightClass heightclass
        {
            get { return wfSqlManager.DataStore.Select<wfHeightClass>(heightclass_id); }
            set { heightclass_id = value.id; }
        }
        private decimal _diameter;
        [Field(Precision = 10, Scale = 0, isSoftKey = true, SearchOrder = FieldSearchOrder.Ascending)]
        public decimal diameter
        {
            get { return _diameter; }
            set { _diameter = value; }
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
            // Volume is not part of the key, so a row with the same breed, height class and
            // diameter is replaced whatever its volume.
            FilterCondition[] findConditions = new FilterCondition[]
                                                   {
                                                        new FilterCondition("breed_id", breed_id),
                                                        new FilterCondition("heightclass_id", heightclass_id),
                                                        new FilterCondition("diameter", diameter),
                                                   };

            wfSqlManager.DataStore.Delete<wfCubatureTree>(findConditions);
        }

        public static decimal GetVolume(int breed_id, int heightclass_id, decimal diameter)
        {
            var cubatures = wfSqlManager.DataStore.Select<wfCubatureTree>(new FilterCondition[]
                                                {
                                                    new FilterCondition("breed_id", breed_id),
                                                    new FilterCondition("heightclass_id", heightclass_id),
                                                    new FilterCondition("diameter", diameter, FilterCondition.FilterOperator.LessThanOrEqual)
                                                });
            // With stored diameters 16, 20 and 24 and a request for 22, the row at 20 is used. A
            // request below 16 returns 0.
            var cub = cubatures.OrderByDescending(o => o.diameter).FirstOrDefault();
            return cub != null ? cub.volume : 0;
        }

        public static decimal GetVolume(wfBreed breed, wfHeightClass height_class, decimal diameter)
        {
            // Both arguments must be non-null because their ids are read directly.
            return GetVolume(breed.id, height_class.id, diameter);
        }
    }
}
