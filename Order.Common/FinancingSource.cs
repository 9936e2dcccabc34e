/*
 * Business object with an integer ID and a Name, both held in the base object's named property
 * store: each accessor looks up its NetProperty by key and passes it to __GetValue or __SetValue.
 */
using System;
using ORM.Engine;
namespace Order.Common
{
	/// <summary>
	/// Класс FinancingSource: бизнес-объект
	/// </summary>
	[Serializable()]
	public class FinancingSource : ORM.Engine.BaseObject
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
	}
}
