/*
 * Child row in wf_UserRole holding one user role; role is the stored field and is hidden from XML,
 * which carries it as the int role_id instead.
 */
using System.Xml.Serialization;
using OpenNETCF.ORM;

using DalvaTix.AppForestry.Objects.Enumerations;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
  [Entity(NameInStore = "wf_UserRole")]
  public class wfUserRole : wfCatalogChild
  {
    wfEnumRoles _role;
    [XmlIgnore]
    [Field]
    public wfEnumRoles role
    {
      get { return _role; }
      set { _role = value; }
    }
    public int role_id
    {
      get { return (int)role; }
      set { role = (wfEnumRoles)value; }
    }
  }
}
