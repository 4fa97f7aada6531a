using OpenNETCF.ORM;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.wfResco;
using Resco.UIElements;
using System.Linq.Expressions;
using System.Xml.Serialization;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
}
