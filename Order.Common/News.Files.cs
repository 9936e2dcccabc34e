namespace Order.Common
{
	public partial class News
	{
		private ORM.Engine.ChildList _newsFilesList;

		/// <summary>
		/// Файлы новости: сохранённые NewsFile, ссылающиеся на эту новость, и добавленные с тех пор.
		/// </summary>
		private ORM.Engine.ChildList _newsFiles
		{
			get { return _newsFilesList ?? (_newsFilesList = new ORM.Engine.ChildList(this, typeof(NewsFile), "News")); }
		}
	}
}
