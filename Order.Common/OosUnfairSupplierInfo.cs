/*
 * Maps one record of the register of unfair suppliers (РНП) to the table OosUnfairSupplierInfo in
 * schema public through the ORM's Table and Column attributes, and serializes it as a data
 * contract that keeps object references. Scalar properties map to single columns. State, KO,
 * Supplier, ContractOkdp, ContractCurrency, ContractOkpd and ExcludeType are associations, each
 * joined from a key column on this table (SourceKey) to the ID of the related entity. The static
 * AllBaseAttributes getter builds the default list of paths to load: every property declared here,
 * plus chosen fields of each association, merged into the base class list.
 */
using ORM.Engine;
using ORM.Engine.Attributes;
using ORM.Engine.SqlEngine.Support;
using System;
using System.ComponentModel.DataAnnotations;
using RequiredAttribute = System.ComponentModel.DataAnnotations.RequiredAttribute;
using System.Runtime.Serialization;

namespace Order.Common
{
    /// <summary>
    /// Недобросовестного поставщика
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    [Table(Name = "OosUnfairSupplierInfo", Schema = "public")]
    public class OosUnfairSupplierInfo : BaseObject
    {
        /// <summary>
        /// All base attributes
        /// </summary>
        public new static PathsCollection AllBaseAttributes
        {
            // Hides BaseObject.AllBaseAttributes with new, so the result depends on the type the
            // property is called through: OosUnfairSupplierInfo.AllBaseAttributes returns this
            // extended set, while BaseObject.AllBaseAttributes returns only the base set. Each
            // read builds a new PathsCollection for this type's own paths, and nothing in this
            // getter is kept between calls.
            get
            {
                // Starts from the base class's paths, and the paths added below are merged into
                // this collection at the end, so the result holds both.
                var ret = BaseObject.AllBaseAttributes;

                // Collects only this class's own paths so they can be merged into ret in one step.
                PathsCollection attributes = new PathsCollection();

                // ID is the primary key, an identity column flagged Autogeneration. It is a
                // non-nullable Int32, so a new instance that has not been given an ID reads 0.
                attributes.Add(Path.OosUnfairSupplierInfo.ID); //Инетификатор записи

                // The register number is a string column capped at 50 characters by MaxLength.
                attributes.Add(Path.OosUnfairSupplierInfo.RegNumber);

                // CreateDate and PublishDate (below) are the only columns in this class flagged
                // Updateable | Insertable, and both are nullable DateTime values.
                attributes.Add(Path.OosUnfairSupplierInfo.CreateDate);

                // Reason is an unbounded string column, because its Column attribute sets no
                // MaxLength.
                attributes.Add(Path.OosUnfairSupplierInfo.Reason);

                attributes.Add(Path.OosUnfairSupplierInfo.PublishDate);

                // For an association, each path names one field of the related entity. State is
                // joined by this table's StateID column to OosUnfairSupplierInfoState.ID, and the
                // three fields requested here, ID, Name and Description, are the three columns
                // that class declares. The field names are plain strings, so the compiler does not
                // check them against the related type.
                attributes.Add(Path.OosUnfairSupplierInfo.State.Fields("ID"));
                attributes.Add(Path.OosUnfairSupplierInfo.State.Fields("Name"));
                attributes.Add(Path.OosUnfairSupplierInfo.State.Fields("Description"));

                // KO is an OosOrganizationReference joined by KoID. It carries Required, so
                // DataAnnotations validation fails with the message "Заполните поле «КО который
                // принял решение»" when it is null. Its ID, full name and validity range
                // ValidFrom/ValidTo are loaded.
                attributes.Add(Path.OosUnfairSupplierInfo.KO.Fields("ID"));
                attributes.Add(Path.OosUnfairSupplierInfo.KO.Fields("FullName"));
                attributes.Add(Path.OosUnfairSupplierInfo.KO.Fields("ValidFrom"));
                attributes.Add(Path.OosUnfairSupplierInfo.KO.Fields("ValidTo"));

                // Supplier is a Participant joined by SupplierID, and it is the only association
                // in this class marked IsMaterialization. Nine of its fields are loaded, the
                // largest group here, including its own RegNumber, which is a separate value from
                // this record's RegNumber.
                attributes.Add(Path.OosUnfairSupplierInfo.Supplier.Fields("ID"));
                attributes.Add(Path.OosUnfairSupplierInfo.Supplier.Fields("OrganizationFullName"));
                attributes.Add(Path.OosUnfairSupplierInfo.Supplier.Fields("INN"));
                attributes.Add(Path.OosUnfairSupplierInfo.Supplier.Fields("KPP"));
                attributes.Add(Path.OosUnfairSupplierInfo.Supplier.Fields("AccreditationNumber"));
                attributes.Add(Path.OosUnfairSupplierInfo.Supplier.Fields("DecisionNumber"));
                attributes.Add(Path.OosUnfairSupplierInfo.Supplier.Fields("AccreditationOrganization"));
                attributes.Add(Path.OosUnfairSupplierInfo.Supplier.Fields("Address"));
                attributes.Add(Path.OosUnfairSupplierInfo.Supplier.Fields("RegNumber"));

                // Customer data is stored as plain columns on this table, not as an association.
                // CustomerInn is capped at 12 characters and CustomerKpp at 9, while the name and
                // address set no MaxLength.
                attributes.Add(Path.OosUnfairSupplierInfo.CustomerFullName);
                attributes.Add(Path.OosUnfairSupplierInfo.CustomerInn);    
                attributes.Add(Path.OosUnfairSupplierInfo.CustomerKpp);
                attributes.Add(Path.OosUnfairSupplierInfo.CustomerAddress);

                // In the supplier-selection result, TenderDate and TenderDocumentDate are nullable
                // DateTime columns, TenderDocumentName allows 1000 characters and
                // TenderDocumentNumber allows 500.
                attributes.Add(Path.OosUnfairSupplierInfo.TenderDate);
                attributes.Add(Path.OosUnfairSupplierInfo.TenderDocumentName);
                attributes.Add(Path.OosUnfairSupplierInfo.TenderDocumentDate);
                attributes.Add(Path.OosUnfairSupplierInfo.TenderDocumentNumber);
                // OrderNotificationNumber allows up to 100 characters and carries Required. Since
                // AllowEmptyStrings is not set, a null, empty or whitespace-only value fails
                // validation.
                attributes.Add(Path.OosUnfairSupplierInfo.OrderNotificationNumber);
                // PlacingWayCode allows 5 characters and is optional. PlacingWayName allows 1000
                // characters and is Required, so a null, empty or whitespace-only name fails
                // validation.
                attributes.Add(Path.OosUnfairSupplierInfo.PlacingWayCode);
                attributes.Add(Path.OosUnfairSupplierInfo.PlacingWayName);
                attributes.Add(Path.OosUnfairSupplierInfo.OrderFullName);
                // LotOrdinalNumber is a nullable Int32, so a record with no lot number can hold
                // null, which stays distinct from lot 0.
                attributes.Add(Path.OosUnfairSupplierInfo.LotOrdinalNumber);
                // ContractSignDate is a nullable DateTime, and the two string columns
                // ContractRegNum and ContractProductName set no MaxLength. None of the three
                // carries a validation attribute.
                attributes.Add(Path.OosUnfairSupplierInfo.ContractSignDate);
                attributes.Add(Path.OosUnfairSupplierInfo.ContractRegNum);
                attributes.Add(Path.OosUnfairSupplierInfo.ContractProductName);

                // ContractOkdp (OKDP, joined by OkdpID) and ContractOkpd further down (OKPD,
                // joined by OkpdID) are two separate associations. For each of them, only ID,
                // NumberCode and Name are loaded.
                attributes.Add(Path.OosUnfairSupplierInfo.ContractOkdp.Fields("ID"));
                attributes.Add(Path.OosUnfairSupplierInfo.ContractOkdp.Fields("NumberCode"));
                attributes.Add(Path.OosUnfairSupplierInfo.ContractOkdp.Fields("Name"));

                // ContractCurrency is a Currency joined by CurrencyID, and its ID, Code and Name
                // are loaded.
                attributes.Add(Path.OosUnfairSupplierInfo.ContractCurrency.Fields("ID"));
                attributes.Add(Path.OosUnfairSupplierInfo.ContractCurrency.Fields("Code"));
                attributes.Add(Path.OosUnfairSupplierInfo.ContractCurrency.Fields("Name"));
                // ContractPrice is a nullable decimal column. The currency is held in the separate
                // ContractCurrency association, not in this value.
                attributes.Add(Path.OosUnfairSupplierInfo.ContractPrice);
                // The execution period is stored in two columns. ContractExecutionMonth is a
                // nullable byte, whose type allows 0–255 and which has no range attribute.
                // ContractExecutionYear is a nullable Int32.
                attributes.Add(Path.OosUnfairSupplierInfo.ContractExecutionMonth);
                attributes.Add(Path.OosUnfairSupplierInfo.ContractExecutionYear);

                // ContractRejectReason allows up to 4000 characters. The court decision number is
                // an unbounded string, and the court decision date and ContractEndDate are
                // nullable DateTime columns.
                attributes.Add(Path.OosUnfairSupplierInfo.ContractRejectReason);
                attributes.Add(Path.OosUnfairSupplierInfo.ContractCourtDecisionNumber);
                attributes.Add(Path.OosUnfairSupplierInfo.ContractCourtDecisionDate);
                attributes.Add(Path.OosUnfairSupplierInfo.ContractEndDate);
                // This second classifier association mirrors ContractOkdp above and requests the
                // same three fields.
                attributes.Add(Path.OosUnfairSupplierInfo.ContractOkpd.Fields("ID"));
                attributes.Add(Path.OosUnfairSupplierInfo.ContractOkpd.Fields("NumberCode"));
                attributes.Add(Path.OosUnfairSupplierInfo.ContractOkpd.Fields("Name"));

                // ContractPerformanceDate is a nullable DateTime with no flags or validation
                // attribute.
                attributes.Add(Path.OosUnfairSupplierInfo.ContractPerformanceDate);
                // There are two exclusion dates: ExcludeDate holds the actual date and
                // ExcludeExcludeDate the planned one. Only ExcludeExcludeDate sets IsNullable =
                // true in its Column attribute, although both are DateTime? in C#.
                attributes.Add(Path.OosUnfairSupplierInfo.ExcludeDate);
                attributes.Add(Path.OosUnfairSupplierInfo.ExcludeExcludeDate);
                // ExcludeName and ExcludeNumber are strings with no MaxLength. ExcludeNumber is
                // the record's number in the РНП and is a separate column from RegNumber.
                attributes.Add(Path.OosUnfairSupplierInfo.ExcludeName);
                attributes.Add(Path.OosUnfairSupplierInfo.ExcludeNumber);
                attributes.Add(Path.OosUnfairSupplierInfo.ExcludeType.Fields("ID"));
                attributes.Add(Path.OosUnfairSupplierInfo.ExcludeType.Fields("Name"));

                // Adds the 60 paths built above to ret: 33 scalar columns, one for each
                // non-association property, plus 27 fields across the 7 associations. How a path
                // already in the base set is handled is up to PathsCollection.Merge.
                ret.Merge(attributes);
                // Returns the merged collection, not the local attributes list.
                return ret;
            }
        }

        /// <summary>
        /// Инетификатор записи
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffInt32, IsOutput = true, IsPrimaryKey = true, IsIdentity = true, Name = "ID", Flags = ColumnFlags.Autogeneration),
         Path.Func(DisplayName = "Инетификатор записи")]
        [Name("ID")]
        public Int32 ID { get; set; }

        /// <summary>
        /// Рег.№ записи реестра
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffString, MaxLength = 50, Name = "RegNumber"),
         Path.Func(DisplayName = "Рег.№ записи реестра")]
        [Name("Рег.№ записи реестра")]
        public string RegNumber { get; set; }

        /// <summary>
        /// Дата создания реестровой записи
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffDateTime, Name = "CreateDate", Flags = ColumnFlags.Updateable | ColumnFlags.Insertable),
         Path.Func(DisplayName = "Дата создания реестровой записи")]
        [Name("Дата создания реестровой записи")]
        public DateTime? CreateDate { get; set; }

        /// <summary>
        /// Основание для принятия решения о включении в РНП сведений об участнике закупки
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffString, Name = "Reason"),
         Path.Func(DisplayName = "Основание для принятия решения о включении в РНП сведений об участнике закупки")]
        [Name("Основание для принятия решения о включении в РНП сведений об участнике закупки")]
        public string Reason { get; set; }

        /// <summary>
        /// Дата и время публикации/обновления реестровой записи
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffDateTime, Name = "PublishDate", Flags = ColumnFlags.Updateable | ColumnFlags.Insertable),
         Path.Func(DisplayName = "Дата и время публикации/обновления реестровой записи")]
        [Name("Дата и время публикации/обновления реестровой записи")]
        public DateTime? PublishDate { get; set; }

        /// <summary>
        /// Состояние записи реестра
        /// </summary>
        [DataMember]
        [Column(Name = "IsExists", IsAssociation = true, Entity = typeof(OosUnfairSupplierInfoState), SourceKey = "StateID", EntityKey = "ID"),
         Path.Func(DisplayName = "Состояние записи")]
        [Name("Состояние записи")]
        public OosUnfairSupplierInfoState State { get; set; }

        /// <summary>
        /// КО который принял решение
        /// </summary>
        [DataMember]
        [Column(Name = "KO", IsAssociation = true, Entity = typeof(OosOrganizationReference), SourceKey = "KoID", EntityKey = "ID"),
         Path.Func(DisplayName = "КО который принял решение")]
        [Name("КО который принял решение")]
        [Required(ErrorMessage = "Заполните поле \"КО который принял решение\"")]
        public OosOrganizationReference KO { get; set; }

        /// <summary>
        /// Недобросовестный поставщик
        /// </summary>
        [DataMember]
        [Column(Name = "Supplier", IsAssociation = true, Entity = typeof(Participant), SourceKey = "SupplierID", EntityKey = "ID", IsMaterialization = true),
         Path.Func(DisplayName = "Поставщик")]
        [Name("Поставщик")]
        public Participant Supplier { get; set; }

        /// <summary>
        /// Наименование заказчика из реестра контрактов
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffString, Name = "CustomerFullName"),
         Path.Func(DisplayName = "Полное наименование заказчика")]
        [Name("Полное наименование заказчика")]
        public string CustomerFullName { get; set; }

        /// <summary>
        /// ИНН заказчика из реестра контрактов
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffString, MaxLength = 12, Name = "CustomerInn"),
         Path.Func(DisplayName = "ИНН заказчика")]
        [Name("ИНН заказчика")]
        public string CustomerInn { get; set; }

        /// <summary>
        /// КПП заказчика из реестра контрактов
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffString, MaxLength = 9, Name = "CustomerKpp"),
         Path.Func(DisplayName = "КПП заказчика")]
        [Name("КПП заказчика")]
        public string CustomerKpp { get; set; }

        /// <summary>
        /// Адрес заказчика (из реестра контрактов)
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffString, Name = "CustomerAddress"),
         Path.Func(DisplayName = "Адрес заказчика")]
        [Name("Адрес заказчика")]
        public string CustomerAddress { get; set; }

        /// <summary>
        /// Дата подведения итогов определения поставщика
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffDateTime, Name = "TenderDate"),
         Path.Func(DisplayName = "Дата подведения итогов определения поставщика")]
        [Name("Дата подведения итогов определения поставщика")]
        public DateTime? TenderDate { get; set; }

        /// <summary>
        /// Документ подведения итогов определения поставщика - Наименование
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffString, MaxLength = 1000, Name = "TenderDocumentName"),
         Path.Func(DisplayName = "Наименование документа подведения итогов определения поставщика")]
        [Name("Наименование документа подведения итогов определения поставщика")]
        public string TenderDocumentName { get; set; }

        /// <summary>
        /// Документ подведения итогов определения поставщика - Дата
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffDateTime, Name = "TenderDocumentDate"),
         Path.Func(DisplayName = "Дата документа подведения итогов определения поставщика")]
        [Name("Дата документа подведения итогов определения поставщика")]
        public DateTime? TenderDocumentDate { get; set; }

        /// <summary>
        /// Документ подведения итогов определения поставщика - номер
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffString, MaxLength = 500, Name = "TenderDocumentNumber"),
         Path.Func(DisplayName = "Номер документа подведения итогов определения поставщика")]
        [Name("Номер документа подведения итогов определения поставщика")]
        public string TenderDocumentNumber { get; set; }

        /// <summary>
        /// Номер извещения
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffString, MaxLength = 100, Name = "OrderNotificationNumber"),
         Path.Func(DisplayName = "Номер извещения")]
        [Name("Номер извещения")]
        [Required(ErrorMessage = "Заполните поле \"Номер извещения\"")]
        public string OrderNotificationNumber { get; set; }

        /// <summary>
        /// Код способа размещения закупки по ОКП
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffString, MaxLength = 5, Name = "PlacingWayCode"),
         Path.Func(DisplayName = "Код способа размещения закупки по ОКП")]
        [Name("Код способа размещения закупки по ОКП")]
        public string PlacingWayCode { get; set; }

        /// <summary>
        /// Наименовние способа размещения закупки по ОКП
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffString, MaxLength = 1000, Name = "PlacingWayName"),
         Path.Func(DisplayName = "Наименовние способа размещения закупки по ОКП")]
        [Name("Наименовние способа размещения закупки по ОКП")]
        [Required(ErrorMessage = "Заполните поле \"Наименование способа размещения закупки по ОКП\"")]
        public string PlacingWayName { get; set; }

        /// <summary>
        /// Полное наименование закупки
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffString, MaxLength = 214748364, Name = "OrderFullName"),
         Path.Func(DisplayName = "Полное наименование закупки")]
        [Name("Полное наименование закупки")]
        public string OrderFullName { get; set; }

        /// <summary>
        /// Порядковый номер лота
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffInt32, Name = "LotOrdinalNumber"),
         Path.Func(DisplayName = "Порядковый номер лота")]
        [Name("Порядковый номер лота")]
        public Int32? LotOrdinalNumber { get; set; }

        /// <summary>
        /// Дата заключения контракта
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffDateTime, Name = "ContractSignDate"),
         Path.Func(DisplayName = "Дата заключения контракта")]
        [Name("Дата заключения контракта")]
        public DateTime? ContractSignDate { get; set; }

        /// <summary>
        /// Регистрационный номер контракта
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffString, Name = "ContractRegNum"),
         Path.Func(DisplayName = "Регистрационный номер контракта")]
        [Name("Регистрационный номер контракта")]
        public string ContractRegNum { get; set; }

        /// <summary>
        /// Предмет контракта
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffString, Name = "ContractProductName"),
         Path.Func(DisplayName = "Предмет контракта")]
        [Name("Предмет контракта")]
        public string ContractProductName { get; set; }

        /// <summary>
        /// ОКДП
        /// </summary>
        [DataMember]
        [Column(Name = "OKDP", IsAssociation = true, Entity = typeof(OKDP), SourceKey = "OkdpID", EntityKey = "ID"),
         Path.Func(DisplayName = "ОКДП")]
        [Name("ОКДП")]
        public OKDP ContractOkdp { get; set; }

        /// <summary>
        /// Валюта 
        /// </summary>
        [DataMember]
        [Column(Name = "Currency", IsAssociation = true, Entity = typeof(Currency), SourceKey = "CurrencyID", EntityKey = "ID"),
         Path.Func(DisplayName = "Валюта")]
        [Name("Валюта")]
        public Currency ContractCurrency { get; set; }

        /// <summary>
        /// Цена
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffDecimal, Name = "ContractPrice"),
         Path.Func(DisplayName = "Цена")]
        [Name("Цена")]
        public decimal? ContractPrice { get; set; }

        /// <summary>
        /// Месяц исполнения контракта
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffByte, Name = "ContractExecutionMonth"),
         Path.Func(DisplayName = "Месяц исполнения контракта")]
        [Name("Месяц исполнения контракта")]
        public byte? ContractExecutionMonth { get; set; }

        /// <summary>
        /// Год исполнения контракта
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffInt32, Name = "ContractExecutionYear"),
         Path.Func(DisplayName = "Год исполнения контракта")]
        [Name("Год исполнения контракта")]
        public Int32? ContractExecutionYear { get; set; }

        /// <summary>
        /// Основание отказа (закупка не состоялась)
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffString, MaxLength = 4000, Name = "ContractRejectReason"),
         Path.Func(DisplayName = "Основание отказа")]
        [Name("Основание отказа")]
        public string ContractRejectReason { get; set; }

        /// <summary>
        /// Номер решения суда о признании контракта недействительным, расторжения контракта по решению суда
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffString, Name = "ContractCourtDecisionNumber"),
         Path.Func(DisplayName = "Номер решения суда")]
        [Name("Номер решения суда")]
        public string ContractCourtDecisionNumber { get; set; }

        /// <summary>
        /// Дата решения суда о признании контракта недействительным, расторжения контракта по решению суда
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffDateTime, Name = "ContractCourtDecisionDate"),
         Path.Func(DisplayName = "Дата решения суда")]
        [Name("Дата решения суда")]
        public DateTime? ContractCourtDecisionDate { get; set; }

        /// <summary>
        /// Дата окончания контракта
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffDateTime, Name = "ContractEndDate"),
         Path.Func(DisplayName = "Дата окончания контракта")]
        [Name("Дата окончания контракта")]
        public DateTime? ContractEndDate { get; set; }

        /// <summary>
        /// ОКПД2
        /// </summary>
        [DataMember]
        [Column(Name = "OKPD", IsAssociation = true, Entity = typeof(OKPD), SourceKey = "OkpdID", EntityKey = "ID"),
         Path.Func(DisplayName = "ОКПД2")]
        [Name("ОКПД2")]
        public OKPD ContractOkpd { get; set; }

        /// <summary>
        /// Дата фозникновения факта бездействия поставщика или отказа от подписания контракта или исполнения обязанности по изменению цен
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffDateTime, Name = "ContractPerformanceDate"),
         Path.Func(DisplayName = "Дата возникновения факта бездействия поставщика")]
        [Name("Дата возникновения факта бездействия поставщика")]
        public DateTime? ContractPerformanceDate { get; set; }

        /// <summary>
        /// Фактическая дата исключения поставщика из РНП
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffDateTime, Name = "ExcludeDate"),
         Path.Func(DisplayName = "Фактическая дата исключения поставщика из РНП")]
        [Name("Фактическая дата исключения поставщика из РНП")]
        public DateTime? ExcludeDate { get; set; }

        /// <summary>
        /// Плановая дата исключения поставщика из РНП
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffDateTime, IsNullable = true, Name = "ExcludeExcludeDate"),
         Path.Func(DisplayName = "Плановая дата исключения поставщика из РНП")]
        [Name("Плановая дата исключения поставщика из РНП")]
        public DateTime? ExcludeExcludeDate { get; set; }

        /// <summary>
        /// Наименование РНП/Решения об одностороннем расторжении контракта
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffString, Name = "ExcludeName"),
         Path.Func(DisplayName = "Наименование РНП/Решения об одностороннем расторжении контракта")]
        [Name("Наименование РНП/Решения об одностороннем расторжении контракта")]
        public string ExcludeName { get; set; }

        /// <summary>
        /// Рег.№ записи в РНП
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffString, Name = "ExcludeNumber"),
         Path.Func(DisplayName = "Рег.№ записи в РНП")]
        [Name("Рег.№ записи в РНП")]
        public string ExcludeNumber { get; set; }

        /// <summary>
        /// ExcludeType is an optional association to the type of exclusion from the register,
        /// joined from this table's ExcludeTypeID column to the related ID. AllBaseAttributes
        /// requests only its ID and Name, so no other field of that type is in the default path
        /// list.
        /// </summary>
        [DataMember]
        [Column(Name = "OosUnfairSupplierExcludeType", IsAssociation = true, Entity = typeof(OosUnfairSupplierExcludeType), SourceKey = "ExcludeTypeID", EntityKey = "ID"),
         Path.Func(DisplayName = "Тип исключения из реестра")]
        [Name("Тип исключения из реестра")]
        public OosUnfairSupplierExcludeType ExcludeType { get; set; }

    }
}
