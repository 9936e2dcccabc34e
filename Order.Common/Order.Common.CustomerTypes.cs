/*
 * Declares persistent entity classes that derive from ORM.Engine.BaseObject. Each property reads
 * and writes its value through the base class's Get and Set calls, keyed by an attribute-name
 * string. TimeZone and CustomerState also expose static properties that return fixed objects by
 * passing a hard-coded integer ID to GetPregeneratedObject. CustomerAction ties several types
 * together: it holds a CustomerState, references to User, Customer and Participant objects, a
 * date, a comment and a signature byte array. DigitCertificateFile extends DocumentFile with a
 * link to a DigitCertificate, while RegionRF and CustomerLevel carry only an ID and a Name.
 */
namespace Order.Common
{
	using ORM.Engine;
	using System;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// TimeZone exposes thirteen static properties that map to IDs 1 through 13 in declaration
	/// order, so Zone0 is 1, ZoneMsk is 4 and ZoneMsk9 is 13. The integer in each getter is the
	/// only link between a property name and the object it returns, so renaming or reordering
	/// properties leaves the mapping unchanged, but editing a number changes which object comes
	/// back.
	/// </summary>
	[Serializable]
	public class TimeZone : ORM.Engine.BaseObject
	{
		public static TimeZone Zone0
		{
			// Every accessor in this file is marked NoInlining, so the JIT compiles each one as a
			// separate call rather than folding it into its caller.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Each getter calls GetPregeneratedObject again on every access; nothing in this
				// class stores the result in a field.
				return GetPregeneratedObject<TimeZone>(1);
			}
		}

		public static TimeZone Zone1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return GetPregeneratedObject<TimeZone>(2);
			}
		}

		public static TimeZone ZoneMsk_1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return GetPregeneratedObject<TimeZone>(3);
			}
		}

		public static TimeZone ZoneMsk
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return GetPregeneratedObject<TimeZone>(4);
			}
		}

		public static TimeZone ZoneMsk1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return GetPregeneratedObject<TimeZone>(5);
			}
		}

		public static TimeZone ZoneMsk2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return GetPregeneratedObject<TimeZone>(6);
			}
		}

		public static TimeZone ZoneMsk3
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return GetPregeneratedObject<TimeZone>(7);
			}
		}

		public static TimeZone ZoneMsk4
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return GetPregeneratedObject<TimeZone>(8);
			}
		}

		public static TimeZone ZoneMsk5
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return GetPregeneratedObject<TimeZone>(9);
			}
		}

		public static TimeZone ZoneMsk6
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return GetPregeneratedObject<TimeZone>(10);
			}
		}

		public static TimeZone ZoneMsk7
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return GetPregeneratedObject<TimeZone>(11);
			}
		}

		public static TimeZone ZoneMsk8
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return GetPregeneratedObject<TimeZone>(12);
			}
		}

		public static TimeZone ZoneMsk9
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return GetPregeneratedObject<TimeZone>(13);
			}
		}

		public static PathsCollection AllBaseAttributes
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(ORM.Engine.PathsCollection);
			}
		}

		/// <summary>
		/// The key string is the only argument that tells attributes apart in Get and Set, so a
		/// property's getter and setter must use the same spelling. The same pattern repeats for
		/// every instance property in this file.
		/// </summary>
		public int ID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Get<int>("ID");
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Set("ID", value);
			}
		}

		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Get<string>("Name");
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Set("Name", value);
			}
		}

		/// <summary>
		/// WinterHourDiv and SummerHourDiv are two independent int attributes; this class neither
		/// chooses between them nor combines them.
		/// </summary>
		public int WinterHourDiv
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Get<int>("WinterHourDiv");
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Set("WinterHourDiv", value);
			}
		}

		public int SummerHourDiv
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Get<int>("SummerHourDiv");
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Set("SummerHourDiv", value);
			}
		}
	}

	/// <summary>
	/// CustomerState offers four fixed states as static properties with IDs 1 to 4 in declaration
	/// order, so the first one listed is ID 1 and the last is ID 4.
	/// </summary>
	[Serializable]
	public class CustomerState : ORM.Engine.BaseObject
	{
		public static CustomerState Формирование_документа
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return GetPregeneratedObject<CustomerState>(1);
			}
		}

		public static CustomerState Отправлено_оператору
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return GetPregeneratedObject<CustomerState>(2);
			}
		}

		public static CustomerState Утвержден_оператором
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return GetPregeneratedObject<CustomerState>(3);
			}
		}

		public static CustomerState Отклонен_оператором
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return GetPregeneratedObject<CustomerState>(4);
			}
		}

		public int ID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Get<int>("ID");
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Set("ID", value);
			}
		}

		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Get<string>("Name");
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Set("Name", value);
			}
		}
	}

	/// <summary>
	/// CustomerAction records a single action: its type, date, comment and signature, together with
	/// the customer, user, participant and CustomerState it involves. It defines no static
	/// instances and no AllBaseAttributes.
	/// </summary>
	[Serializable]
	public class CustomerAction : ORM.Engine.BaseObject
	{
		public int ID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Get<int>("ID");
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Set("ID", value);
			}
		}

		public string ActionType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Get<string>("ActionType");
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Set("ActionType", value);
			}
		}

		public DateTime ActionDate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Get<DateTime>("ActionDate");
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Set("ActionDate", value);
			}
		}

		public string Comment
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Get<string>("Comment");
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Set("Comment", value);
			}
		}

		/// <summary>
		/// Reference attributes such as CustomerState, User, Customer and Participant use the same
		/// generic Get and Set as the scalar attributes, with the target class given as the type
		/// argument.
		/// </summary>
		public CustomerState CustomerState
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Get<CustomerState>("CustomerState");
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Set("CustomerState", value);
			}
		}

		public User User
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Get<User>("User");
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Set("User", value);
			}
		}

		public Customer Customer
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Get<Customer>("Customer");
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Set("Customer", value);
			}
		}

		public Participant Participant
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Get<Participant>("Participant");
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Set("Participant", value);
			}
		}

		/// <summary>
		/// Signature is kept as a raw byte array; this class neither produces nor checks its
		/// contents.
		/// </summary>
		public byte[] Signature { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Get<byte[]>("Signature");
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Set("Signature", value);
			}
		}
	}

	/// <summary>
	/// DigitCertificateFile takes everything else from DocumentFile and adds only a
	/// DigitCertificate reference and its own static AllBaseAttributes.
	/// </summary>
	[Serializable]
	public class DigitCertificateFile : DocumentFile
	{
		public static PathsCollection AllBaseAttributes
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(ORM.Engine.PathsCollection);
			}
		}

		public DigitCertificate DigitCertificate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Get<DigitCertificate>("DigitCertificate");
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Set("DigitCertificate", value);
			}
		}
	}

	/// <summary>
	/// RegionRF has the same two-attribute shape as CustomerLevel below, an int ID and a string
	/// Name, and defines no fixed instances.
	/// </summary>
	[Serializable]
	public class RegionRF : ORM.Engine.BaseObject
	{
		public int ID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Get<int>("ID");
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Set("ID", value);
			}
		}

		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Get<string>("Name");
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Set("Name", value);
			}
		}
	}

	[Serializable]
	public partial class CustomerLevel : ORM.Engine.BaseObject
	{
		/// <summary>
		/// CustomerLevel stores an ID and a Name through the same keyed Get and Set calls, with no
		/// static lookup properties.
		/// </summary>
		public int ID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Get<int>("ID");
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Set("ID", value);
			}
		}

		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Get<string>("Name");
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Set("Name", value);
			}
		}
	}
}
