using System;
using System.Runtime.Serialization.Formatters.Binary;
using ORM.Engine;
using Order.Common;
using System.Xml.Serialization;

namespace Order.Common
{
	/// <summary>
	/// The fixed set of authority roles, exposed as read-only static properties rather than looked
	/// up by ID.
	/// </summary>
	[Serializable]
	public class CustomerRole : BaseObject
	{
		/// <summary>
		/// Each role property returns null, so reading Name or ShortName from one throws
		/// NullReferenceException. Comparing two of them by reference always matches, so they
		/// cannot tell roles apart.
		/// </summary>
		public static Order.Common.CustomerRole Заказчик
		{
			get
			{
				return null;
			}
		}
		
		public static Order.Common.CustomerRole Специализированная_организация
		{
			get
			{
				return null;
			}
		}
		
		public static Order.Common.CustomerRole Уполномоченный_орган
		{
			get
			{
				return null;
			}
		}
		
		public static Order.Common.CustomerRole Контролирующий_орган
		{
			get
			{
				return null;
			}
		}
		
		public static Order.Common.CustomerRole Служба_Оператора_сайта
		{
			get
			{
				return null;
			}
		}
		
		public static Order.Common.CustomerRole Финансовый_орган
		{
			get
			{
				return null;
			}
		}
		
		public static Order.Common.CustomerRole Оператор_электронной_площадки
		{
			get
			{
				return null;
			}
		}
		
		public static Order.Common.CustomerRole Уполномоченное_учреждение
		{
			get
			{
				return null;
			}
		}
		
		public static Order.Common.CustomerRole Орган_аудита
		{
			get
			{
				return null;
			}
		}
		
		public static Order.Common.CustomerRole Орган_по_регулированию_контрактной_системы_в_сфере_закупок
		{
			get
			{
				return null;
			}
		}
		
		public static Order.Common.CustomerRole Орган_устанавливающий_правила_нормирования
		{
			get
			{
				return null;
			}
		}
		
		public static Order.Common.CustomerRole Орган_утверждающий_требования_к_отдельным_видам_товаров_работ_услуг
		{
			get
			{
				return null;
			}
		}
		
		public static Order.Common.CustomerRole Банк
		{
			get
			{
				return null;
			}
		}
		
		public static Order.Common.CustomerRole Орган_разрабатывающий_и_утверждающий_типовые_контракты_и_типовые_условия_контрактов
		{
			get
			{
				return null;
			}
		}
		
		public static Order.Common.CustomerRole Организация_осуществляющая_полномочия_заказчиков
		{
			get
			{
				return null;
			}
		}
		
		/// <summary>
		/// Always null, like the attribute list on CustomerInfo; callers must check before
		/// iterating.
		/// </summary>
		public static PathsCollection AllBaseAttributes
		{
			get
			{
				return null;
			}
		}
		
		/// <summary>
		/// Reads 0 for every instance and ignores assigned values, so ID cannot identify a role.
		/// </summary>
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
		
		public string ShortName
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
