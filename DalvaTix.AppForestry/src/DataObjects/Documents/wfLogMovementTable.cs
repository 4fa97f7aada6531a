using OpenNETCF.ORM;
using System.Xml.Serialization;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
}
