using OpenNETCF.ORM;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Objects;
using System.Xml.Serialization;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
}
