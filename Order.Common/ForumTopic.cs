/*
 * Forum topic object with ID, Name and Description kept in the base object's named property store.
 * ForumMessage points to it through its Topic property, and this type holds no list of messages
 * itself.
 */
using System;
using ORM.Engine;
namespace Order.Common
{
	/// <summary>
	/// Класс ForumTopic: бизнес-объект
	/// </summary>
	[Serializable()]
	public class ForumTopic : ORM.Engine.BaseObject
	{
		public int ID
		{
			get
			{
				return ((int)(__GetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["ID"])))));
			}
			set
			{
				__SetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["ID"])), value);
			}
		}
		
		public string Name
		{
			get
			{
				return ((string)(__GetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["Name"])))));
			}
			set
			{
				__SetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["Name"])), value);
			}
		}
		
		public string Description
		{
			get
			{
				// The compiler does not check the key string, so it must match the name under
				// which the property is registered.
				return ((string)(__GetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["Description"])))));
			}
			set
			{
				__SetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["Description"])), value);
			}
		}
		
	}
}
