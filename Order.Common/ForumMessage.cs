/*
 * Forum message object whose fields live in the base object's property store, read through
 * __GetValue and written through __SetValue under each property's name. Topic links a message to
 * its ForumTopic, and ReplyTo links it to another ForumMessage, so messages can form reply chains
 * under a topic. RepliesCount is the exception: it reads the size of the Replies list, not its
 * stored value.
 */
using System;
using ORM.Engine;
namespace Order.Common
{
	/// <summary>
	/// Класс ForumMessage: бизнес-объект
	/// </summary>
	[Serializable()]
	public partial class ForumMessage : ORM.Engine.BaseObject
	{
		public int ID
		{
			get
			{
				// This is an unboxing cast, so a stored value that is not a boxed int, null
				// included, throws here instead of giving 0.
				return ((int)(__GetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["ID"])))));
			}
			set
			{
				__SetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["ID"])), value);
			}
		}
		
		public string Author
		{
			get
			{
				return ((string)(__GetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["Author"])))));
			}
			set
			{
				__SetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["Author"])), value);
			}
		}
		
		public string EMail
		{
			get
			{
				return ((string)(__GetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["EMail"])))));
			}
			set
			{
				__SetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["EMail"])), value);
			}
		}
		
		public System.DateTime DateTime
		{
			get
			{
				return ((System.DateTime)(__GetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["DateTime"])))));
			}
			set
			{
				__SetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["DateTime"])), value);
			}
		}
		
		public Order.Common.ForumTopic Topic
		{
			get
			{
				return ((Order.Common.ForumTopic)(__GetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["Topic"])))));
			}
			set
			{
				__SetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["Topic"])), value);
			}
		}
		
		public Order.Common.ForumMessage ReplyTo
		{
			get
			{
				// This is a reference cast, so a stored null comes back as null rather than
				// throwing, unlike the int and DateTime properties.
				return ((Order.Common.ForumMessage)(__GetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["ReplyTo"])))));
			}
			set
			{
				__SetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["ReplyTo"])), value);
			}
		}
		
		/// <summary>
		/// Число ответов: сохранённые ответы и добавленные с тех пор (список Replies).
		/// </summary>
		public int RepliesCount
		{
			get
			{
				// Counts the Replies list on every read. A value assigned through the setter below
				// is stored under "RepliesCount", but this getter never returns it.
				return Replies.Count;
			}
			set
			{
				__SetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["RepliesCount"])), value);
			}
		}
		
		public string Text
		{
			get
			{
				return ((string)(__GetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["Text"])))));
			}
			set
			{
				__SetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["Text"])), value);
			}
		}
		
		/// <summary>
		/// Список с ответами
		/// </summary>
		public ORM.Engine.ChildList Replies
		{
			get
			{
				// Returns the _replies instance itself, so items added through it change both this
				// message's list and RepliesCount.
				return _replies;
			}
		}
	}
}
