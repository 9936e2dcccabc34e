namespace Order.Common
{
	public partial class ForumMessage
	{
		private ORM.Engine.ChildList _repliesList;

		/// <summary>
		/// Ответы на сообщение: сохранённые сообщения, у которых ReplyTo указывает на это сообщение,
		/// и добавленные с тех пор.
		/// </summary>
		private ORM.Engine.ChildList _replies
		{
			get { return _repliesList ?? (_repliesList = new ORM.Engine.ChildList(this, typeof(ForumMessage), "ReplyTo")); }
		}
	}
}
