/*
 * News item object whose ID, Date, Name, Comment, Source and Contents are read and written through
 * the base object's named property store. Attached files are kept separately in the NewsFiles
 * child list, and NewsFile carries the News reference from the file side.
 */
using System;
using ORM.Engine;
namespace Order.Common
{
	/// <summary>
	/// Класс News: бизнес-объект
	/// </summary>
	[Serializable()]
	public partial class News : ORM.Engine.BaseObject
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
		
		public System.DateTime Date
		{
			get
			{
				// This is an unboxing cast to DateTime, so a stored value that is not a boxed
				// DateTime throws here and no default date is substituted.
				return ((System.DateTime)(__GetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["Date"])))));
			}
			set
			{
				__SetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["Date"])), value);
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
		
		public string Comment
		{
			get
			{
				return ((string)(__GetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["Comment"])))));
			}
			set
			{
				__SetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["Comment"])), value);
			}
		}
		
		public string Source
		{
			get
			{
				return ((string)(__GetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["Source"])))));
			}
			set
			{
				__SetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["Source"])), value);
			}
		}
		
		public string Contents
		{
			get
			{
				return ((string)(__GetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["Contents"])))));
			}
			set
			{
				__SetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["Contents"])), value);
			}
		}
		
		/// <summary>
		/// Список с Файлы
		/// </summary>
		public ORM.Engine.ChildList NewsFiles
		{
			get
			{
				// Returns the _newsFiles instance itself, not a copy. The property has no setter,
				// so callers change the list through the list's own members rather than by
				// assigning a new one.
				return _newsFiles;
			}
		}
	}
}
