/*
 * File object that extends DatabaseStoredFile with one stored reference, News, naming the news
 * item that the file is linked to; News exposes such files through NewsFiles.
 */
using System;
using ORM.Engine;
namespace Order.Common
{
	/// <summary>
	/// Класс NewsFile: бизнес-объект
	/// </summary>
	[Serializable()]
	public class NewsFile : Order.Common.DatabaseStoredFile
	{
		public Order.Common.News News
		{
			get
			{
				return ((Order.Common.News)(__GetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["News"])))));
			}
			set
			{
				__SetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["News"])), value);
			}
		}
	}
}
