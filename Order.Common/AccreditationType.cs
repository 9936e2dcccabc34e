/*
 * Defines the AccreditationType record, saved through ORM.Engine with inserts and selects on a
 * table in one database and updates on the same-named table in another database. It is written to
 * XML with ID and Name as attributes. Its static properties return pregenerated instances looked
 * up by fixed integer IDs.
 */
namespace Order.Common
{
	using System;
	using System.Xml.Serialization;
	using ORM.Engine;

	[Serializable]
	[XmlType(TypeName = "AccreditationType")]
	[CommonTableName(InsertTableName = "[TELSAVEL_REESTR.Archives.Insert].[dbo].[SEC_AccreditationType]", SelectTableName = "[TELSAVEL_REESTR.Archives.Insert].[dbo].[SEC_AccreditationType]", UpdateTableName = "[TELSAVEL_REESTR.Archives].[dbo].[SEC_AccreditationType]")]
	[BaseObjectType(true, true)]
	[Uid("{7CBFE20A-7B19-4ED0-8B30-8BA844BC6E6D}")]
	public class AccreditationType : BaseObject
	{
		/// <summary>
		/// Each static accessor is expression-bodied, so GetPregeneratedObject runs again with its
		/// fixed ID on every read instead of the result being kept in a field here.
		/// </summary>
		public static AccreditationType Госзаказ => GetPregeneratedObject<AccreditationType>(1);

		public static AccreditationType Поставщик223 => GetPregeneratedObject<AccreditationType>(8);

		public static AccreditationType Заказчик223 => GetPregeneratedObject<AccreditationType>(9);

		public static AccreditationType Участник_зерновой_площадки => GetPregeneratedObject<AccreditationType>(10);

		public static AccreditationType УчастникOtc => GetPregeneratedObject<AccreditationType>(11);

		public static AccreditationType OtcTelsavelTender223 => GetPregeneratedObject<AccreditationType>(12);

		/// <summary>
		///     ОБ
		/// </summary>
		public static AccreditationType Valrorix => GetPregeneratedObject<AccreditationType>(95);

		/// <summary>
		///     ЭТП Банкротство
		/// </summary>
		public static AccreditationType BankrotstvoTelsavelTender => GetPregeneratedObject<AccreditationType>(96);

		/// <summary>
		///     ЭТП Приватизация
		/// </summary>
		public static AccreditationType PrivatisationTelsavelTender => GetPregeneratedObject<AccreditationType>(97);

		/// <summary>
		///     ЭТП 223-ФЗ
		/// </summary>
		public static AccreditationType TelsavelTender223 => GetPregeneratedObject<AccreditationType>(98);

		/// <summary>
		/// Re-exposes the inherited AllAttributes under a static name on this type.
		/// </summary>
		public static PathsCollection AllBaseAttributes => AllAttributes;

		[XmlAttribute("ID")]
		public int ID { get; set; }

		[XmlAttribute("Name")]
		public string Name { get; set; }
	}
}
