/*
 * Partner catalog record kept in the wf_Partner table, imported from the exchange but never
 * exported. Each property wraps a private field. The partner kind is stored as an enum but left
 * out of XML, so type_id carries it as an integer. The default contract is kept only as an id and
 * looked up in the shared data store whenever it is read.
 */
using System.Xml.Serialization;
using OpenNETCF.ORM;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    /// <summary>
    /// Контрагент.
    /// </summary>
    [Exchange(Import = true, Export = false)]
    [Entity(NameInStore = "wf_Partner", UseCache = true)]
    public class wfPartner : wfCatalog 
	{
		#region Fields
		private string _okpo;
		private string _fullName;
		private wfTypePartner _type;
		private string _legalTypeId;
		private string _clientType;
		/// <summary>
		/// Stays 0 until an import or the base_contract setter assigns it.
		/// </summary>
		private int _baseContractId;
		#endregion

		#region Properties
		/// <summary>
		/// ОКПО.
		/// </summary>
		[Field(Length = 10)]
		public string okpo
		{
			get { return _okpo; }
			set { _okpo = value; }
		}

		/// <summary>
		/// Наименование.
		/// </summary>
		[Field]
		public string full_name
		{
			get { return _fullName; }
			set { _fullName = value; }
		}

		/// <summary>
		/// Тип контрагента.
		/// </summary>
		[Field]
        [XmlIgnore]
		public wfTypePartner type
		{
			get { return _type; }
			set { _type = value; }
		}

		/// <summary>
		/// Тип контрагента.
		/// </summary>
		public int type_id
		{
			// Casting any integer to the enum succeeds in C#, even one with no named member, so an
			// unknown imported code is kept as it is.
			get { return (int)type; }
			set { type = (wfTypePartner)value; }
		}

		/// <summary>
		/// Тип юридического лица.
		/// </summary>
		[Field]
        [XmlElement("legal_type_id")]
        public string LegalTypeID
		{
            get { return _legalTypeId; }
            set { _legalTypeId = value; }
		}

        /// <summary>
        /// Тип контрагента: юр. или физ.
        /// </summary>
        [Field]
        [XmlElement("client_type")]
        public string ClientType
        {
            get { return _clientType; }
            set { _clientType = value; }
        }

		/// <summary>
		/// Договор по умолчанию.
		/// </summary>
		[Field]
		public int base_contract_id
		{
			get { return _baseContractId; }
			set { _baseContractId = value; }
		}

		/// <summary>
		/// Договор по умолчанию.
		/// </summary>
		[XmlIgnore]
		public wfContract base_contract
		{
			get 
            {
                // Queries the store by id on every read rather than holding the contract object.
                return (wfContract)((DataStore<SqlEntityInfo>)wfSqlManager.DataStore).Select<wfContract>((object)base_contract_id);
            }
			set
			{ 
				// Only the id is kept; a null value throws here.
				base_contract_id = value.id;
			}
		}
        #endregion
    }
}
