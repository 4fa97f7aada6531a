using System;
using System.Xml.Serialization;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;

using OpenNETCF.ORM;
using DalvaTix.AppForestry.Helpers;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Exchange;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.DataObjects.Catalogs;


namespace DalvaTix.AppForestry.DataObjects.Documents
{
	/// <summary>
	/// Transport waybill, for road or rail. On save it adds unknown carriers, cars, trailers and
	/// drivers to the reference lists. It prints through its base document and counts printed
	/// copies.
	/// </summary>
	[Exchange]
	[Entity(NameInStore = "wf_TTN")]
	public class wfTTN : wfOperation
	{
		#region ТТН

		/// <summary>
		/// Тип ТТН
		/// </summary>
		private wfTTNType   type_;

		/// <summary>
		/// Номер заявки
		/// </summary>
		private string      order_num_;

		/// <summary>
		/// Дата заявки
		/// </summary>
		private DateTime    __order_date = new DateTime(1900,1,1);

		/// <summary>
		/// Получатель груза
		/// </summary>
		private string      cargo_recipient_;

		/// <summary>
		/// Перевозчик
		/// </summary>
		private string      carrier_;

		/// <summary>
		/// GUID Перевозчика
		/// </summary>
		private Guid        guid_сarrier_;
	
		/// <summary>
		/// Марка машини
		/// </summary>
		private string      car_brand_;

		/// <summary>
		/// Guid марки машини
		/// </summary>
		private Guid          guid_carmodel_;

		/// <summary>
		/// Номер машини
		/// </summary>
		private string      car_number_;

		/// <summary>
		/// GUID автомобиля
		/// </summary>
		private Guid        guid_car_;

		/// <summary>
		/// Номер прицепа
		/// </summary>
		private string      trailer_number_;

		/// <summary>
		/// Водіій
		/// </summary>
		private string      driver_;

		/// <summary>
		/// GUID водителя
		/// </summary>
		private Guid        guid_driver_;
        
		/// <summary>
		/// Номер доручення (ЗД накл)
		/// </summary>
		private string      proxy_docnum_;
		
		/// <summary>
		/// Дата доручення
		/// </summary>
		private DateTime    __proxy_docdate = new DateTime(1900,1,1);
		
		/// <summary>
		/// Вагон номер
		/// </summary>
		private string      wagon_num_;
		
		/// <summary>
		/// Станція відправлення
		/// </summary>
		private string      depart_station_;
		
		/// <summary>
		/// Станція призначення
		/// </summary>
		private string      destination_station_;
		
		/// <summary>
		/// Маркувальник вагону
		/// </summary>
		private string      marking_man_;
		
		/// <summary>
		/// Начальник ст. відправлення
		/// </summary>
		private string      railway_chief_;

		/// <summary>
		/// Номер ЗД накладної
		/// </summary>
		private string      paper_docnum_;

		/// <summary>
		/// База поставки
		/// </summary>
		private int         delivery_term_id_;

		/// <summary>
		/// Отправитель
		/// </summary>
		private string      accepter_;

		/// <summary>
		/// Должность отправителя
		/// </summary>
		private string      accepter_pos_;

		/// <summary>
		/// Номер удастоверения водителя
		/// </summary>
		private string      driver_license_;

		/// <summary>
		/// ОКПО перевозчика
		/// </summary>
		private string      carrier_okpo_;

		/// <summary>
		/// ОКПО грузополучателя
		/// </summary>
		private string      cargo_recipient_okpo_;

		/// <summary>
		/// Место составления
		/// </summary>
		private string      compilation_place_;

		/// <summary>
		/// Тип автомобиля 
		/// </summary>
		private Guid        car_type_;

		/// <summary>
		/// Тип автомобиля для формы печати
		/// </summary>
		private string      car_type_display_;

		/// <summary>
		/// Марка автомобиля ID модели у даного коннекта
		/// </summary>
		private Guid        car_brandnew_id_;

		/// <summary>
		/// Марка автомобиля
		/// </summary>
		private string      car_brandnew_;

		/// <summary>
		/// Модель автомобиля
		/// </summary>
		private Guid        car_model_; 

		/// <summary>
		/// Модель автомобиля для зручного відображення
		/// </summary>
		private string      car_model_display_; 

		/// <summary>
		/// Довжина автомобиля 
		/// </summary>
		private decimal     car_length_;

		/// <summary>
		/// Ширина автомобиля 
		/// </summary>
		private decimal     car_width_;

		/// <summary>
		/// Висота автомобиля 
		/// </summary>
		private decimal     car_height_;

		/// <summary>
		/// Вес автомобиля 
		/// </summary>
		private decimal     car_weight_;

		/// <summary>
		/// Вес по справке автомобиля 
		/// </summary>
		private decimal     car_weight_cargo_;

		/// <summary>
		/// Вес брутто авто 
		/// </summary>
		private decimal     car_weight_brutto_;
 
		/// <summary>
		/// Тип трейлера 
		/// </summary>
		private int   		trailer_type_;

		/// <summary>
		/// Тип трейлера для формы печати
		/// </summary>
		private string 		trailer_type_display_;

		/// <summary>
		/// Марка трейлера
		/// </summary>
		private Guid 		trailer_brand_id_;

		private string 		trailer_brand_display_;

		/// <summary>
		/// Модель трейлера
		/// </summary>
		private Guid 		trailer_model_; 
 
		/// <summary>
		/// Модель трейлера для зручного відображення
		/// </summary>
		private string 	    trailer_model_display_; 

		/// <summary>
		/// Довжина трейлера 
		/// </summary>
		private decimal 	trailer__length_;

		/// <summary>
		/// Ширина трейлера 
		/// </summary>
		private decimal 	trailer__width_;

		/// <summary>
		/// Висота трейлер
		/// </summary>
		private decimal 	trailer__height_;

		/// <summary>
		/// Вес трейлера 
		/// </summary>
		private decimal 	trailer__weight_;

		/// <summary>
		/// Вес по справке трейлера 
		/// </summary>
		private decimal     trailer__weight_cargo_;

		/// <summary>
		/// Вес брутто трейлер 
		/// </summary>
		private decimal     trailer__weight_brutto_;

		#endregion
		#region Public properties
		#region ТТН
		/// <summary>
		/// Тип документа
		/// </summary>
		[Field(DefaultValue = -1)]
		[System.Xml.Serialization.XmlIgnore]
		public wfTTNType type
		{
			get { return type_; }
			set { type_ = value; }
		}
		/// <summary>
		/// Integer mirror of type. It is the form that reaches XML, because type is excluded from
		/// XML.
		/// </summary>
		public int ttn_type
		{
			get { return (int)type; }
			set { type = (wfTTNType)value; }
		}

        /// <summary>
        /// Номер заявки
        /// </summary>
		[Field()]
		public string  order_num
		{
			get { return order_num_; }
			set { order_num_ = value; }
		}

		/// <summary>
		/// дата заявки
		/// </summary>
		[XmlElement("order_date")]
		public string xml_order_date
		{
			// Dates go to and from XML as strings through the helper formats. The DateTime
			// property itself is excluded from XML.
			get { return DateTimeHelper.DateTimeFormat(order_date); }
			set { order_date = StringHelper.DateTimeFormat(value); }
		}

		/// <summary>
		/// Дата заявки
		/// </summary>
		[Field()]
        [System.Xml.Serialization.XmlIgnore]
        public DateTime order_date
        {
            get 
            { 
                return __order_date;
            }
            set 
            { 
                __order_date = value;
                try
                {
                    // Years below 1990 are shifted forward by 100 years. If AddYears throws, the
                    // date falls back to 1900-01-01.
                    if (__order_date.Year < 1990) __order_date = __order_date.AddYears(100);
                }
                catch
                {
                    __order_date = new DateTime(1900,1,1);
                }
                
                __order_date =  value;
            }
        }

        /// <summary>
        /// Получатель груза
        /// </summary>
		[Field()]
		public string cargo_recipient
		{
			get { return cargo_recipient_; }
			set { cargo_recipient_ = value; }
		}

        /// <summary>
        /// Перевозчик
        /// </summary>
		[Field()]
		public string carrier
		{
			get { return carrier_; }
			set { carrier_ = value; }
		}

        /// <summary>
        /// GUID Перевозчика
        /// </summary>
		[Field()]
		public Guid guid_сarrier
		{
			get { return guid_сarrier_; }
			set { guid_сarrier_ = value; }
		}

        /// <summary>
        /// Марка машины
        /// </summary>
		[Field()]
		public string car_brand
		{
			get { return car_brand_; }
			set { car_brand_ = value; }
		}

        /// <summary>
        /// Guid марки машини
        /// </summary>
		[Field()]
		public Guid guid_carmodel
		{
			get { return guid_carmodel_; }
			set { guid_carmodel_ = value; }
		}

        /// <summary>
        /// Номер машини
        /// </summary>
		[Field()]
		public string car_number
		{
			get { return car_number_; }
			set { car_number_ = value; }
		}

        /// <summary>
        /// GUID автомобиля
        /// </summary>
		[Field()]
		public Guid guid_car
		{
			get { return guid_car_; }
			set { guid_car_ = value; }
		}

        /// <summary>
        /// Номер прицепа
        /// </summary>
		[Field()]
		public string trailer_number
		{
			get { return trailer_number_; }
			set { trailer_number_ = value; }
		}

        /// <summary>
        /// Водіій
        /// </summary>
		[Field()]
		public string driver
		{
			get { return driver_; }
			set { driver_ = value; }
		}

        /// <summary>
        /// GUID водителя
        /// </summary>
		[Field()]
		public Guid guid_driver
		{
			get { return guid_driver_; }
			set { guid_driver_ = value; }
		}

        /// <summary>
        /// Номер доручення (ЗД накл)
        /// </summary>
		[Field()]
		public string proxy_docnum
		{
			get { return proxy_docnum_; }
			set { proxy_docnum_ = value; }
		}

		/// <summary>
		/// дата доручення
		/// </summary>
		[XmlElement("proxy_docdate")]
		public string xml_proxy_docdate
		{
			get { return DateTimeHelper.DateTimeFormat(proxy_docdate); }
			set { proxy_docdate = StringHelper.DateTimeFormat(value); }
		}

        /// <summary>
        /// Дата доручення
        /// </summary>
		[Field()]
        [System.Xml.Serialization.XmlIgnore]
        public DateTime proxy_docdate
        {
            get 
            { 
                return __proxy_docdate;
            }
            set 
            { 
                __proxy_docdate = value;
                try
                {
                    // Years below 1990 are shifted forward by 100 years, which covers two-digit
                    // years read as 19xx. An overflow resets the date to 1900-01-01.
                    if (__proxy_docdate.Year < 1990) __proxy_docdate = __proxy_docdate.AddYears(100);
                }
                catch
                {
                    __proxy_docdate = new DateTime(1900,1,1);
                }
            }
        }

        /// <summary>
        /// Вагон номер
        /// </summary>
		[Field()]
		public string wagon_num
		{
			get { return wagon_num_; }
			set { wagon_num_ = value; }
		}

        /// <summary>
        /// Станція відправлення
        /// </summary>
		[Field()]
		public string depart_station
		{
			get { return depart_station_; }
			set { depart_station_ = value; }
		}

        /// <summary>
        /// Станція призначення
        /// </summary>
		[Field()]
		public string destination_station
		{
			get { return destination_station_; }
			set { destination_station_ = value; }
		}

        /// <summary>
        /// Маркувальник вагону
        /// </summary>
		[Field()]
		public string marking_man
		{
			get { return marking_man_; }
			set { marking_man_ = value; }
		}

        /// <summary>
        /// Начальник ст. відправлення
        /// </summary>
		[Field()]
		public string railway_chief
		{
			get { return railway_chief_; }
			set { railway_chief_ = value; }
		}

        /// <summary>
        /// Номер ЗД накладної
        /// </summary>
		[Field()]
		public string paper_docnum
		{
			get { return paper_docnum_; }
			set { paper_docnum_ = value; }
		}

        /// <summary>
        /// База поставки
        /// </summary>
		[Field()]
		public int  delivery_term_id
		{
			get { return delivery_term_id_; }
			set { delivery_term_id_ = value; }
		}

        /// <summary>
        /// База поставки (каталог)
        /// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public wfDeliveryTerm deliveryTerm
		{
			// Each read queries the store by delivery_term_id. Setting null throws, because
			// value.id is read.
			get { return wfSqlManager.DataStore.Select<wfDeliveryTerm>(delivery_term_id_); }
			set { delivery_term_id_ = value.id; }
		}

        /// <summary>
        /// Отправитель
        /// </summary>
		[Field()]
		public string accepter
		{
			get { return accepter_; }
			set { accepter_ = value; }
		}

        /// <summary>
        /// Должность отправителя
        /// </summary>
		[Field()]
		public string accepter_pos
		{
			get { return accepter_pos_; }
			set { accepter_pos_ = value; }
		}

        /// <summary>
        /// Базовый документ (докуент на основании которого создается данная ТТН)
        /// </summary>
		public wfOperation base_doc
		{
            get
            {
                // The lookup matches ttn_doc_num to this waybill's docnum, so changing docnum
                // loses the link.
                wfOperation opr = wfSqlManager.DataStore.Select<wfMove>("ttn_doc_num", docnum, false).FirstOrDefault() as wfOperation;
                if (opr == null) opr = wfSqlManager.DataStore.Select<wfMoveOut>("ttn_doc_num", docnum, false).FirstOrDefault() as wfOperation;
                if (opr == null) opr = wfSqlManager.DataStore.Select<wfSale>("ttn_doc_num", docnum, false).FirstOrDefault() as wfOperation;
                return opr;
            }
		}

        /// <summary>
        /// Номер удастоверения водителя
        /// </summary>
		[Field()]
		public string  driver_license
		{
			get { return driver_license_; }
			set { driver_license_ = value; }
		}

        /// <summary>
        /// ОКПО перевозчика
        /// </summary>
		[Field()]
		public string  carrier_okpo
		{
			get { return carrier_okpo_; }
			set { carrier_okpo_ = value; }
		}

        /// <summary>
        /// ОКПО грузополучателя
        /// </summary>
		[Field()]
		public string  cargo_recipient_okpo
		{
			get { return cargo_recipient_okpo_; }
			set { cargo_recipient_okpo_ = value; }
		}

        /// <summary>
        /// Место составления
        /// </summary>
		[Field()]
		public string  compilation_place
		{
			get { return compilation_place_; }
			set { compilation_place_ = value; }
		}

        /// <summary>
        /// Тип автомобиля 
        /// </summary>
		[Field()]
		public Guid  car_type
		{
			get { return car_type_; }
			set { car_type_ = value; }
		}

        /// <summary>
        /// Тип автомобиля для зручного відображення
        /// </summary>
		[XmlIgnore]
		public string  car_type_display
		{
			get { return car_type_display_; }
			set { car_type_display_ = value; }
		}

        /// <summary>
        /// Марка автомобиля
        /// </summary>
		[Field()]
		public Guid  car_brandnew_id
		{
			get { return car_brandnew_id_; }
			set { car_brandnew_id_ = value; }
		}

        /// <summary>
        /// Марка автомобиля
        /// </summary>
		[Field()]
		public string  car_brandnew
		{
			get { return car_brandnew_; }
			set { car_brandnew_ = value; }
		}

        /// <summary>
        /// Модель автомобиля
        /// </summary>
		[Field()]
		public Guid  car_model
		{
			get { return car_model_; }
			set { car_model_ = value; }
		}

        /// <summary>
        /// Модель автомобиля для зручного відображення
        /// </summary>
		[XmlIgnore]
		public string  car_model_display
		{
			get { return car_model_display_; }
			set { car_model_display_ = value; }
		}

        /// <summary>
        /// Довжина автомобиля 
        /// </summary>
		[Field(Precision = 10, Scale = 2)]
		public decimal car_length
		{
			get { return car_length_; }
			set { car_length_ = value; }
		}

        /// <summary>
        /// Ширина автомобиля 
        /// </summary>
		[Field(Precision = 10, Scale = 2)]
		public decimal  car_width
		{
			get { return car_width_; }
			set { car_width_ = value; }
		}

        /// <summary>
        /// Висота автомобиля 
        /// </summary>
		[Field(Precision = 10, Scale = 2)]
		public decimal  car_height
		{
			get { return car_height_; }
			set { car_height_ = value; }
		}

        /// <summary>
        /// Вес автомобиля 
        /// </summary>
		[Field(Precision = 10, Scale = 2)]
		public decimal  car_weight
		{
			get { return car_weight_; }
			set { car_weight_ = value; }
		}

        /// <summary>
        /// Вес авто по справке 
        /// </summary>
		[Field(Precision = 10, Scale = 2)]
		public decimal  car_weight_cargo
		{
			get { return car_weight_cargo_; }
			set { car_weight_cargo_ = value; }
		}

        /// <summary>
        /// Вес авто брутто
        /// </summary>
		[Field(Precision = 10, Scale = 2)]
		public decimal  car_weight_brutto
		{
			get { return car_weight_brutto_; }
			set { car_weight_brutto_ = value; }
		}

        /// <summary>
        /// Тип трейлера 
        /// </summary>
		[Field(DefaultValue = -1)]
		public int  trailer_type
		{
			get { return trailer_type_; }
			set { trailer_type_ = value; }
		}

        /// <summary>
        /// Тип трейлера для зручного відображення
        /// </summary>
		[XmlIgnore]
		public string  trailer_type_display
		{
			get { return trailer_type_display_; }
			set { trailer_type_display_ = value; }
		}

        /// <summary>
        /// Марка трейлера
        /// </summary>
		[Field()]
		[XmlElement("trailer_brand")]
		public Guid  trailer_brand_id
		{
			get { return trailer_brand_id_; }
			set { trailer_brand_id_ = value; }
		}

        /// <summary>
        /// Марка трейлера для зручного відображення
        /// </summary>
		[XmlIgnore]
		public string  trailer_brand_display
		{
			get { return trailer_brand_display_; }
			set { trailer_brand_display_ = value; }
		}

        /// <summary>
        /// Модель трейлера
        /// </summary>
		[Field()]
		public Guid  trailer_model
		{
			get { return trailer_model_; }
			set { trailer_model_ = value; }
		}

        /// <summary>
        /// Модель трейлера для зручного відображення
        /// </summary>
		[XmlIgnore]
		public string  trailer_model_display
		{
			get { return trailer_model_display_; }
			set { trailer_model_display_ = value; }
		}

        /// <summary>
        /// Довжина трейлера 
        /// </summary>
		[Field(Precision = 10, Scale = 2)]
		public decimal  trailer__length
		{
			get { return trailer__length_; }
			set { trailer__length_ = value; }
		}

        /// <summary>
        /// Ширина трейлера 
        /// </summary>
		[Field(Precision = 10, Scale = 2)]
		public decimal  trailer__width
		{
			get { return trailer__width_; }
			set { trailer__width_ = value; }
		}

        /// <summary>
        /// Висота трейлер
        /// </summary>
		[Field(Precision = 10, Scale = 2)]
		public decimal  trailer__height
		{
			get { return trailer__height_; }
			set { trailer__height_ = value; }
		}

        /// <summary>
        /// Вес трейлера 
        /// </summary>
		[Field(Precision = 10, Scale = 2)]
		public decimal  trailer__weight
		{
			get { return trailer__weight_; }
			set { trailer__weight_ = value; }
		}

        /// <summary>
        /// Вес трейлера по справке 
        /// </summary>
		[Field(Precision = 10, Scale = 2)]
		public decimal  trailer__weight_cargo
		{
			get { return trailer__weight_cargo_; }
			set { trailer__weight_cargo_ = value; }
		}

        /// <summary>
        /// Вес трейлера брутто 
        /// </summary>
		[Field(Precision = 10, Scale = 2)]
		public decimal  trailer__weight_brutto
		{
			get { return trailer__weight_brutto_; }
			set { trailer__weight_brutto_ = value; }
		}

		/// <summary>
		/// Номер документа
		/// </summary>
		[XmlElement("docnum")]
		public override string xml_docnum
		{
			get { return docnum; }
			set 
			{
				docnum = value;

				// устанавливаем поле id по этому номеру
				try
				{
					// The id is rebuilt from an imported number. A 15-character number takes its
					// last five characters as digits. A 9-character number takes the position of
					// its third character in ttn_letters, followed by the last six characters. For
					// example, a letter at index 3 followed by 123456 gives id 3123456. Any parse
					// error leaves id at 0.
					if (docnum.Length == 15)
						id = int.Parse(docnum.Substring(10));
					else if (docnum.Length == 9)
						id = int.Parse(wfPDA.ttn_letters.IndexOf(docnum[2]) + docnum.Substring(3));
				}
				catch
				{
					id = 0;
				}
			}
		}
		#endregion

		#endregion
		#region wfOperation
		public override void GenerateDocnum()
		{
			// The number is the regional office prefix, then the device TTN prefix, then the last
			// four digits of id. For example, id 123457 gives ...3457. Ids that differ by a
			// multiple of 10000 get the same suffix.
			docnum = string.Format(
										"{0}" + 
										"{1}" + 
										"{2}",
										((wfRegionalOffice)wfSystem.myPDA.division.owner).prefix,    // prefix region
										wfSystem.myPDA.prefix_ttn,                             // prefix TTN
										(id % 10000).ToString("D4"));
		}

		public override void Delete()
		{
		    // base_doc runs up to three queries on every read, trying wfMove, then wfMoveOut, then
		    // wfSale by ttn_doc_num.
		    wfOperation bd = base_doc;
            if (base_doc != null)
            {
                // When the base document is closed, nothing is deleted, and that includes this
                // waybill.
                if (base_doc.closed)
                    return;

                if (base_doc is wfSale)
                {
                    var sale = (wfSale)base_doc;
                    // Only contract sales, which have a non-empty ContractSubjectNum, carry
                    // stickers. Their labels are removed for each nomenclature number before the
                    // sale is deleted.
                    bool enable_sticker = !string.IsNullOrEmpty(sale.ContractSubjectNum);   // Контрактный документ с наклейками

                    if (enable_sticker)
                    {
                        foreach (var nom in sale.nomenclature)
                        {
                            wfSqlManager.DataStore.Delete<SaleLabel>("Label", nom.number);
                        }
                    }
                }
                wfSqlManager.DataStore.Delete(base_doc);
            }
			base.Delete();
		}

		public override void Print()
		{
            // Printing happens through the base document, which gets this waybill's print_count
            // first. With no base document an exception is thrown.
            wfOperation opr = base_doc;
	        if (opr == null) throw new Exception("Документ не знайдено!");
            opr.print_count = print_count;
            opr.Print();
		}

		/// <summary>
		/// Saving always runs carrier, then car and trailer, then driver. A new car can only link
		/// to a carrier found or created above it, and a new driver can only link to a car found or
		/// created before it, so moving a block changes what gets linked. Each lookup matches on
		/// the typed text and on marked = false only. A new reference record is created only when
		/// that text is non-empty.
		/// </summary>
		public override void Save(bool register)
		{
            #region Checking Carrier
            var selConditions = new FilterCondition[] {
				new FilterCondition("name",	        carrier),
				new FilterCondition("marked",	    false)
			};
            wfCarrier carr = wfSqlManager.DataStore.Select<wfCarrier>(selConditions).FirstOrDefault();

				
			if (carr == null)
			{
				if (!string.IsNullOrEmpty(carrier) )
				{
					carr = new wfCarrier() { name = carrier, okpo = carrier_okpo };
					carr.Save(true);
				}
			}
            #endregion

            #region Checking Car and Trailer
			var selConditionsCar = new FilterCondition[] {
				new FilterCondition("car_number",	car_number),
				new FilterCondition("marked",	    false)
			};
            wfCar car = wfSqlManager.DataStore.Select<wfCar>(selConditionsCar).FirstOrDefault();

			if (car == null)
			{
				if (!string.IsNullOrEmpty(car_number))
				{
					car = new wfCar() 
					{
						car_number = car_number,
						id_carmodelnew = this.car_brandnew_id,
						id_car_model_2 = this.car_model,
						id_car_type_2 = this.car_type,
						car_height = this.car_height,
						car_length = this.car_length,
						car_weight = this.car_weight,
						car_width = this.car_width,
						type = wfCarType.Unknown
					};

					// The carrier is set only when one was found or created. Otherwise the new car
					// keeps no carrier.
					if (carr != null) car.carrier = carr;
					
					// The trailer is stored on the car here and also, further down, as a separate
					// trailer record when no unmarked one with this number exists.
					if (!string.IsNullOrEmpty(trailer_number))
						car.trailers = new wfTrailer[] { new wfTrailer() { parent_id =  car.id, trailer_number =  trailer_number } };

					car.Save(true);
				}
                
			}
			else
			{
				// Обновим габариты, грузоподъемность и належность спецтехнике
				car.id_carmodelnew = car_brandnew_id;
				car.id_car_model_2 = car_model;
		        car.id_car_type_2 = car_type;
				car.car_height = car_height;
				car.car_length = car_length;
				car.car_weight = car_weight;
				car.car_width = car_width;
				// This first save writes the refreshed dimensions and model ids without
				// registering the car. The save with true below happens only if the carrier or a
				// trailer was attached.
				car.Save(false);

				var mod = false;

				if (car.carrier == null && carr != null)
				{
					car.carrier = carr;
					mod = true;
				}

				// A trailer number is appended to the car only when no trailer with the same
				// number is already attached, so saving twice never lists it twice.
				if (!string.IsNullOrEmpty(trailer_number))
					if (car.trailers.FirstOrDefault(t => t.trailer_number == trailer_number) == null)
					{
						wfTrailer[] trls = new List<wfTrailer>(car.trailers) { new wfTrailer() { parent_id = car.id, trailer_number = trailer_number } }.ToArray();

						car.trailers = trls;
						mod = true;
					}

				if (mod) car.Save(true);
			}

			// An empty Guid means no reference record was found or created for that field.
			guid_car = car == null ? new Guid() : car.id;
			guid_сarrier = carr == null ? new Guid() : carr.id;



			var selConditionsTrailer = new FilterCondition[] {
				new FilterCondition("trailer_number",	trailer_number),
				new FilterCondition("marked",	    false)
			};
            // The trailer reference is looked up by number among unmarked trailers only. A new one
            // copies the trailer dimensions, brand, model and type from this waybill.
            wfCarTrailer trailer = wfSqlManager.DataStore.Select<wfCarTrailer>(selConditionsTrailer).FirstOrDefault();
			if (trailer == null)
			{
				if (!string.IsNullOrEmpty(trailer_number))
				{
					trailer = new wfCarTrailer() 
							{
								trailer_number = trailer_number,
								trailerBrandID = trailer_brand_id,
								trailerModelID = trailer_model,
								trailer_height = this.trailer__height,
								trailer_width = this.trailer__width,
								trailer_length = this.trailer__length,
								trailer_weight = this.trailer__weight,
								trailer_type = this.trailer_type
							};

					trailer.Save(true);
				}
			}


			guid_car = car == null ? new Guid() : car.id;
			guid_сarrier = carr == null ? new Guid() : carr.id;
            #endregion

            #region Checking Driver
			var selConditionsDriver = new FilterCondition[] {
				new FilterCondition("name",	        driver),
				new FilterCondition("marked",	    false)
			};
            wfDriver drvr = wfSqlManager.DataStore.Select<wfDriver>(selConditionsDriver).FirstOrDefault();

			if (drvr == null)
			{
				if (!string.IsNullOrEmpty(driver) )
				{
					drvr = new wfDriver() { name = driver };
					if (!string.IsNullOrEmpty(driver_license))  drvr.driver_license = driver_license;
					// The new driver is linked to the car resolved above, when there is one.
					if (car != null) drvr.cars = new wfDriverCar[] { new wfDriverCar() { parent_id = drvr.id, car_guid = car.id } };
					drvr.Save(true);
				}
                
			}
			else
			{
				bool mod = false;

				if (car != null)
				{
				    // The car is added to the driver's list only once. The array is rebuilt as a
				    // new array because the existing one cannot grow.
				    if (drvr.cars.FirstOrDefault(c => c.car_guid == car.id) == null)
					{
						drvr.cars = new List<wfDriverCar>(drvr.cars) { new wfDriverCar() { parent_id = drvr.id, car_guid = car.id } }.ToArray();
						mod = true;
					}
				}
				
				// An existing driver's license number is filled only when it was blank. A stored
				// license is never overwritten from the waybill.
				if (!string.IsNullOrEmpty(driver_license) && string.IsNullOrEmpty(drvr.driver_license))
				{
					drvr.driver_license = driver_license;
					mod = true;
				}

				if (mod) drvr.Save(true);
			}

			guid_driver = drvr == null ? new Guid() : drvr.id;

			// The waybill row is written only after the linked GUID fields are set, so the stored
			// row carries the ids resolved above. It is then registered for exchange.
			base.Save();

			wfExchange.Register(this);
            #endregion
        }
		#endregion

        #region Получить номер копии накладной
        /// <summary>
        /// Получить номер копии накладной
        /// </summary>
        /// <returns></returns>
        internal int GetCopyNumber()
        {
            // The copy counter is kept twice, in the wfCountPrint table and in an encrypted option
            // keyed by the encrypted document number. The larger of the two wins, so clearing one
            // store does not reset the count.
            string encrKey = Crypto.EncryptIt(docnum);
            string encrValue = Crypto.EncryptIt("0");
            int num = 0;

            wfCountPrint cp = wfSqlManager.DataStore.Select<wfCountPrint>(id);
            string cps = wfSystem.ReadOption<string>("wfCountPrint", encrKey, encrValue);

            if (cp != null)
                try
                {
                    num = cp.countt;
                }
                catch
                {
                    // A table value that cannot be read counts as 4, so the next copy is 1.
                    num = 4;
                }
            else
            {
                // A table row is created the first time a copy number is asked for. It is keyed by
                // the same id as the waybill.
                cp = new wfCountPrint();
                cp.id = id;
                cp.docnum = docnum;
                cp.countt = 0;
            }


            try
            {
                // If the option cannot be decrypted or parsed, num becomes 4 no matter what the
                // table held, and the increment below wraps it to 1.
                num = Math.Max(int.Parse(Crypto.DecryptIt(cps)), num);
            }
            catch
            {
                num = 4;
            }

            num++;

            // Copy numbers cycle 1 to 4. For example, a table value of 2 and an option value of 3
            // give 4, and a stored 4 gives 1.
            if (num > 4) num = 1;

            cp.countt = num;
            cp.Save(true);

            encrValue = Crypto.EncryptIt(num.ToString(CultureInfo.InvariantCulture));
            wfSystem.WriteOption("wfCountPrint", encrKey, encrValue);
            return num;
        }
        #endregion

        #region Проверка заполнения документов
        public string[] Check()
        {
            var msgs = new List<string>();
            // Only railway waybills are checked. Every other type returns an empty array.
            switch (this.type)
            {
                case wfTTNType.RailWay:

                    // The paper document number and the wagon numbers must each be at least 8
                    // characters. Each failing field adds one message.
                    if (string.IsNullOrEmpty(paper_docnum) || paper_docnum.Length < 8)
                        msgs.Add("Невірно заповнено номер ЗД накладної !!!");

                    if (string.IsNullOrEmpty(wagon_num) || wagon_num.Length < 8)
                        msgs.Add("Невірно заповнено номера вагонів !!!");

                    break;
            }

            return msgs.ToArray();
        }
        #endregion
    }
}
