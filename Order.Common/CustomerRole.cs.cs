/*
 * Models a customer role as a BaseObject with ID, Name and ShortName, and exposes fifteen
 * predefined roles as static properties. Each static property asks GetPregeneratedObject for the
 * row with a fixed integer ID from 1 to 15, so code can pick a role through a property instead of
 * a bare number. The instance properties read and write named values through the inherited Get and
 * Set, keyed by strings equal to their names.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using ORM.Engine;
using Order.Common;
using System.Xml.Serialization;

namespace Order.Common
{
	/// <summary>
	/// The fixed set of authority roles, exposed as read-only static properties, each the stored
	/// role row.
	/// </summary>
	[Serializable]
	public class CustomerRole : BaseObject
	{
		/// <summary>
		/// Each role property reads the stored role row (IDs chosen, see ReferenceRows.txt), so
		/// the same role is the same object.
		/// </summary>
		public static Order.Common.CustomerRole Заказчик
		{
			get
			{
				// The integer passed here is the only link between the property name and the
				// stored row, so renumbering one property changes which role it returns. Nothing
				// prevents two properties from sharing an ID, so a new role needs a number not yet
				// used in this list; the next free one is 16.
				return GetPregeneratedObject<CustomerRole>(1);
			}
		}
		
		public static Order.Common.CustomerRole Специализированная_организация
		{
			get
			{
				return GetPregeneratedObject<CustomerRole>(2);
			}
		}
		
		public static Order.Common.CustomerRole Уполномоченный_орган
		{
			get
			{
				return GetPregeneratedObject<CustomerRole>(3);
			}
		}
		
		public static Order.Common.CustomerRole Контролирующий_орган
		{
			get
			{
				return GetPregeneratedObject<CustomerRole>(4);
			}
		}
		
		public static Order.Common.CustomerRole Служба_Оператора_сайта
		{
			get
			{
				return GetPregeneratedObject<CustomerRole>(5);
			}
		}
		
		public static Order.Common.CustomerRole Финансовый_орган
		{
			get
			{
				return GetPregeneratedObject<CustomerRole>(6);
			}
		}
		
		public static Order.Common.CustomerRole Оператор_электронной_площадки
		{
			get
			{
				return GetPregeneratedObject<CustomerRole>(7);
			}
		}
		
		public static Order.Common.CustomerRole Уполномоченное_учреждение
		{
			get
			{
				return GetPregeneratedObject<CustomerRole>(8);
			}
		}
		
		public static Order.Common.CustomerRole Орган_аудита
		{
			get
			{
				return GetPregeneratedObject<CustomerRole>(9);
			}
		}
		
		public static Order.Common.CustomerRole Орган_по_регулированию_контрактной_системы_в_сфере_закупок
		{
			get
			{
				return GetPregeneratedObject<CustomerRole>(10);
			}
		}
		
		public static Order.Common.CustomerRole Орган_устанавливающий_правила_нормирования
		{
			get
			{
				return GetPregeneratedObject<CustomerRole>(11);
			}
		}
		
		public static Order.Common.CustomerRole Орган_утверждающий_требования_к_отдельным_видам_товаров_работ_услуг
		{
			get
			{
				return GetPregeneratedObject<CustomerRole>(12);
			}
		}
		
		public static Order.Common.CustomerRole Банк
		{
			get
			{
				return GetPregeneratedObject<CustomerRole>(13);
			}
		}
		
		public static Order.Common.CustomerRole Орган_разрабатывающий_и_утверждающий_типовые_контракты_и_типовые_условия_контрактов
		{
			get
			{
				return GetPregeneratedObject<CustomerRole>(14);
			}
		}
		
		public static Order.Common.CustomerRole Организация_осуществляющая_полномочия_заказчиков
		{
			get
			{
				// As the highest ID used here, 15 bounds the predefined set: a role row with a
				// larger ID has no named property and can only be reached some other way.
				return GetPregeneratedObject<CustomerRole>(15);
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
		
		public int ID
		{
			get
			{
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
		
		public string ShortName
		{
			get
			{
				return Get<string>("ShortName");
			}
			set
			{
				Set("ShortName", value);
			}
		}
		
	}
}
