using System;
using Protection;

namespace Order.Common
{
	// The three kinds of participant, read from the stored ParticipantType rows.
	public partial class ParticipantType
	{
		/// <summary>Юридическое лицо (ID 1).</summary>
		public static ParticipantType ЮЛ;

		/// <summary>Индивидуальный предприниматель (ID 2).</summary>
		public static ParticipantType ИП;

		/// <summary>Физическое лицо (ID 3).</summary>
		public static ParticipantType ФЛ;

		/// <summary>
		/// The stored participant type of the given ID (null when there is none); the compartment and
		/// the protected key only guard the lookup.
		/// </summary>
		private static object GetStaticInstance(Apartment apartment, string protectedKey, object id)
		{
			return LoadObject<ParticipantType>(System.Convert.ToInt32(id));
		}
	}
}
