using OpenNETCF.ORM;
using System.Xml.Serialization;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.DataObjects.Documents.ReferenceBooks;
using DalvaTix.AppForestry.DataObjects.ReferenceBooks;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.RemoteSchema;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
}
