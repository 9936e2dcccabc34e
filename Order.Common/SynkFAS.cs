/*
 * Holds one serializable record: a direction flag, a state, a sender and receiver, complaint
 * references, an object identifier, three timestamps, an XML body and a comment, all as plain
 * auto-properties on a BaseObject. AllBaseAttributes has one column description for each property,
 * in the same order as the properties are declared, so the two lists have to be changed together.
 */
namespace Order.Common
{
	using System;
	using ORM.Engine;
	
	[Serializable]
	public partial class SynkFAS : BaseObject
	{
		public static PathsCollection AllBaseAttributes
		{
			get
			{
				// Builds a fresh collection on each read. The first entry, with an empty first
				// argument, names the class, and each later entry gives a property name, a
				// caption, a type name string and a Class.Property path.
				return new PathsCollection(
					new ColumnDescriptionAttribute(string.Empty, "SynkFAS", "Order.Common.SynkFAS"),
					new ColumnDescriptionAttribute("ID", "ID", "System.Int32", "SynkFAS.ID"),
					new ColumnDescriptionAttribute("IsIncoming", "Входящее", "System.Boolean", "SynkFAS.IsIncoming"),
					new ColumnDescriptionAttribute("State", "Состояние", "Order.Common.SynkFASState", "SynkFAS.State"),
					new ColumnDescriptionAttribute("IndexID", "Идентификатор", "System.String", "SynkFAS.IndexID"),
					new ColumnDescriptionAttribute("Sender", "Отправитель", "System.String", "SynkFAS.Sender"),
					new ColumnDescriptionAttribute("Receiver", "Получатель", "System.String", "SynkFAS.Receiver"),
					new ColumnDescriptionAttribute("Complaint", "Жалоба", "Order.Common.Complaint", "SynkFAS.Complaint"),
					new ColumnDescriptionAttribute("ComplaintAction", "Действие при жалобе", "Order.Common.ComplaintAction", "SynkFAS.ComplaintAction"),
					new ColumnDescriptionAttribute("ObjectId", "Идентификатор объекта", "System.String", "SynkFAS.ObjectId"),
					new ColumnDescriptionAttribute("CreateDateTime", "Дата и время создания", "System.DateTime", "SynkFAS.CreateDateTime"),
					new ColumnDescriptionAttribute("LastSendDateTime", "Дата и время последней отправки", "System.DateTime", "SynkFAS.LastSendDateTime"),
					new ColumnDescriptionAttribute("MessageXML", "Тело файла", "System.String", "SynkFAS.MessageXML"),
					new ColumnDescriptionAttribute("AnswerDateTime", "Дата и время последнего ответа", "System.DateTime", "SynkFAS.AnswerDateTime"),
					new ColumnDescriptionAttribute("Comment", "Комментарий", "System.String", "SynkFAS.Comment")
				);
			}
		}
		
		public int ID
		{
			get;
			set;
		}
		
		public bool IsIncoming
		{
			get;
			set;
		}
		
		/// <summary>
		/// The metadata types this property as Order.Common.SynkFASState, whose named entries use
		/// ids 1 to 6.
		/// </summary>
		public SynkFASState State
		{
			get;
			set;
		}
		
		public string IndexID
		{
			get;
			set;
		}
		
		public string Sender
		{
			get;
			set;
		}
		
		public string Receiver
		{
			get;
			set;
		}
		
		public Complaint Complaint
		{
			get;
			set;
		}
		
		public ComplaintAction ComplaintAction
		{
			get;
			set;
		}
		
		public string ObjectId
		{
			get;
			set;
		}
		
		/// <summary>
		/// DateTime is a value type, so CreateDateTime, LastSendDateTime and AnswerDateTime read as
		/// DateTime.MinValue until they are assigned, and no null can mark an unset time.
		/// </summary>
		public System.DateTime CreateDateTime
		{
			get;
			set;
		}
		
		public System.DateTime LastSendDateTime
		{
			get;
			set;
		}
		
		public string MessageXML
		{
			get;
			set;
		}
		
		public System.DateTime AnswerDateTime
		{
			get;
			set;
		}
		
		public string Comment
		{
			get;
			set;
		}
	}
}
