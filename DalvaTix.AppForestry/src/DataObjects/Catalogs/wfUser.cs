/*
 * Maps a user to the wf_User table, keeping a password hash plus division and person ids, and role
 * child rows. SetPassword and CheckPassword both hash through wfSystem.GetMd5Hash, so stored and
 * checked values match. GetPredefinedValues builds one in-memory SuperAdmin user.
 */
using System.Xml.Serialization;
using OpenNETCF.ORM;

using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Objects.Enumerations;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
  [Exchange(Import = true, Export = false)]
  [Entity( NameInStore = "wf_User")]
  public class wfUser : wfCatalog
  {
    string _hashpass;
    [Field(Length = 32)]
    public string hashpass
    {
      get { return _hashpass; }
      set { _hashpass = value; }
    }

    int _division_id;

    [Field(SearchOrder = FieldSearchOrder.Ascending)]
    public int division_id
    {
      get { return _division_id; }
      set { _division_id = value; }
    }
    /// <summary>
    /// Each get runs a fresh Select by division_id, so repeated reads query the store again; set
    /// keeps only the id and needs a non-null value.
    /// </summary>
    [XmlIgnoreAttribute]
    public wfDivision division
    {
      get { return wfSqlManager.DataStore.Select<wfDivision>(division_id); }
      set { division_id = value.id; } // Для базового преобразование.
    }

    int _person_id;


    [Field(SearchOrder = FieldSearchOrder.Ascending)]
    public int person_id
    {
      get { return _person_id; }
      set { _person_id = value; }
    }
    [XmlIgnoreAttribute]
    public wfPerson person
    {
      get { return wfSqlManager.DataStore.Select<wfPerson>(person_id); }
      set { person_id = value.id; } // Для базового преобразование.
    }

    wfUserRole[] _roles;
    /// <summary>
    /// Role rows whose parent_id equals this user's id; the ORM fills them on load and deletes them
    /// with the user.
    /// </summary>
    [Reference(typeof(wfUserRole), "parent_id", ReferencedField = "id", CascadeDelete = true, Autofill = true)]
    public wfUserRole[] roles
    {
      get { return _roles; }
      set { _roles = value; }
    }

    public bool CheckPassword(string password)
    {
      // When the BypassCheckPassword option is true, every password passes without hashing.
      if (wfSystem.ReadOption<bool>("", "BypassCheckPassword",false)) return true;
      return hashpass == wfSystem.GetMd5Hash(password);
    }
    public void SetPassword(string password)
    {
      hashpass = wfSystem.GetMd5Hash(password);
    }

    public static wfUser[] GetPredefinedValues()
    {
      wfUser su = new wfUser()
      {
        id = -2,
        name = "SuperAdmin",
        division_id = -1,
        person_id = -1,
        marked = false,
        roles = new wfUserRole[0]
      };
      // The password comes from the SuperAdminPassword option, or a built-in default, and is
      // hashed like any other.
      su.SetPassword(wfSystem.ReadOption<string>("wfUser", "SuperAdminPassword", "123"));
      return new wfUser[] { su };
    }
  }
}
