/*
 * Holds a customer's record as a BaseObject whose properties each read and write one named value
 * through the inherited Get and Set, keyed by a string equal to the property name. CopyTo moves
 * every one of those values except ID from this instance onto another, so a caller can overwrite
 * an existing record's contents while that record keeps its identity.
 */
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
		/// Copies the customer's data into the target; the target keeps its own ID.
		/// </summary>
		public void CopyTo(Order.Common.CustomerInfo CustomerInfo)
		{
			// Each assignment is an independent Set on the target, so their order does not matter.
			// A null target throws NullReferenceException here, before anything has been written.
			CustomerInfo.Name = Name;
			CustomerInfo.FullName = FullName;
			CustomerInfo.INN = INN;
			CustomerInfo.KPP = KPP;
			CustomerInfo.Address = Address;
			CustomerInfo.AddressUR = AddressUR;
			CustomerInfo.EMail = EMail;
			CustomerInfo.Phone = Phone;
			CustomerInfo.Active = Active;
			CustomerInfo.CustomerRole = CustomerRole;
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
				// The string key is what Get looks up. Changing it makes this property reach a
				// different stored value, so it has to stay in step with the key used by Set
				// below.
				return Get<int>("ID");
			}
			set
			{
				Set("ID", value);
			}
		}
		
		public string Name
		{
			get
			{
				return Get<string>("Name");
			}
			set
			{
				Set("Name", value);
			}
		}
		
		public string FullName
		{
			get
			{
				return Get<string>("FullName");
			}
			set
			{
				Set("FullName", value);
			}
		}
		
		public string INN
		{
			get
			{
				return Get<string>("INN");
			}
			set
			{
				Set("INN", value);
			}
		}
		
		public string KPP
		{
			get
			{
				return Get<string>("KPP");
			}
			set
			{
				Set("KPP", value);
			}
		}
		
		public string Address
		{
			get
			{
				return Get<string>("Address");
			}
			set
			{
				Set("Address", value);
			}
		}
		
		public string AddressUR
		{
			get
			{
				return Get<string>("AddressUR");
			}
			set
			{
				Set("AddressUR", value);
			}
		}
		
		public string EMail
		{
			get
			{
				return Get<string>("EMail");
			}
			set
			{
				Set("EMail", value);
			}
		}
		
		public string Phone
		{
			get
			{
				return Get<string>("Phone");
			}
			set
			{
				Set("Phone", value);
			}
		}
		
		public bool Active
		{
			get
			{
				return Get<bool>("Active");
			}
			set
			{
				Set("Active", value);
			}
		}
		
		public Order.Common.CustomerRole CustomerRole
		{
			get
			{
				return Get<Order.Common.CustomerRole>("CustomerRole");
			}
			set
			{
				Set("CustomerRole", value);
			}
		}
		
	}
}
