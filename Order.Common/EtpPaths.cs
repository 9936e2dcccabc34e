/*
 * EtpPaths and EtpPath name the same six Etp attributes. EtpPaths reads each one from a root
 * EtpPath built with a null name, while an EtpPath built with a name yields the same attributes
 * through Sub below that name.
 */
using ORM.Engine;

namespace Order.Common
{
	/// <summary>Paths of Etp's attributes, as Account's path sets load them.</summary>
	public static class EtpPaths
	{
		/// <summary>
		/// Every static path is taken from this one shared root.
		/// </summary>
		private static readonly EtpPath Root = new EtpPath(null);

		public static PropertyPath ID { get { return Root.ID; } }
		public static PropertyPath Code { get { return Root.Code; } }
		public static PropertyPath Name { get { return Root.Name; } }
		public static PropertyPath IsConfirmed { get { return Root.IsConfirmed; } }
		public static PropertyPath IsEnabled { get { return Root.IsEnabled; } }
		public static PropertyPath IsESIAValidated { get { return Root.IsESIAValidated; } }
	}

	/// <summary>An Etp reached along a path (Account.Etp): its attributes one link further.</summary>
	public class EtpPath : PropertyPath
	{
		public EtpPath(string name) : base(name) { }

		/// <summary>
		/// Each getter calls Sub on every read; nothing is cached.
		/// </summary>
		public PropertyPath ID { get { return Sub("ID"); } }
		public PropertyPath Code { get { return Sub("Code"); } }
		public PropertyPath Name { get { return Sub("Name"); } }
		public PropertyPath IsConfirmed { get { return Sub("IsConfirmed"); } }
		public PropertyPath IsEnabled { get { return Sub("IsEnabled"); } }
		public PropertyPath IsESIAValidated { get { return Sub("IsESIAValidated"); } }
	}
}
