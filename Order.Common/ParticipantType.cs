using System;
using ORM.Engine;
using Protection;
using Services.Common;

namespace Order.Common
{
	/// <SUMMARY>
	/// Тип участника
	/// </SUMMARY>
	[Serializable]
	public partial class ParticipantType : BaseObject
	{
		#region [.static if.]
		/// <SUMMARY>
		/// Список путей всех атрибутов класса
		/// </SUMMARY>
		public static PathsCollection AllBaseAttributes { get; }
		#endregion

		public int ID { get; set; }

		/// <SUMMARY>
		/// Наименование
		/// </SUMMARY>
		public string Name { get; set; }

		/// <SUMMARY>
		/// Полное наименование
		/// </SUMMARY>
		public string FullName { get; set; }

		/// <summary>
		/// Runs once per application domain, so ЮЛ, ИП and ФЛ are built on first use of the type
		/// and then shared by all callers.
		/// </summary>
		static ParticipantType()
		{
			// Keys 1, 2 and 3 select the company, sole trader and private person kinds.
			ЮЛ = (ParticipantType)GetStaticInstance(new Apartment(), ProtectedValues.Get(78100), (object)1);
			ИП = (ParticipantType)GetStaticInstance(new Apartment(), ProtectedValues.Get(78100), (object)2);
			ФЛ = (ParticipantType)GetStaticInstance(new Apartment(), ProtectedValues.Get(78100), (object)3);
		}
	}
}
