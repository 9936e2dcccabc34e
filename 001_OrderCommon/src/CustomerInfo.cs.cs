using System;
using System.Runtime.Serialization.Formatters.Binary;
using ORM.Engine;
using Order.Common;
using System.Xml.Serialization;

namespace Order.Common
{
	/// <summary>
	/// Serializable so instances can be carried by binary serialization between tiers.
	/// </summary>
	[Serializable]
	public class CustomerInfo : BaseObject
	{
		/// <summary>
		/// Copies nothing into the target, so the argument is left unchanged and a null argument is
		/// never dereferenced.
		/// </summary>
		public void CopyTo(Order.Common.CustomerInfo CustomerInfo)
		{
		}
		
		/// <summary>
		/// Always returns null, so callers that walk attribute paths must handle a null collection.
		/// </summary>
		public static PathsCollection AllAttributes
		{
			get
			{
				return null;
			}
		}
		
		public int ID
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}
		
		public string Name
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		
		public string FullName
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		
		public string INN
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		
		public string KPP
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		
		public string Address
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		
		public string AddressUR
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		
		public string EMail
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		
		public string Phone
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		
		/// <summary>
		/// Always reads true, whatever was assigned, so no customer appears inactive through this
		/// property.
		/// </summary>
		public bool Active
		{
			get
			{
				return true;
			}
			set
			{
			}
		}
		
		public Order.Common.CustomerRole CustomerRole
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		
	}
}
