/*
 * Describes a document template visibility option as a stored object with an ID and a name. The
 * two static properties return pregenerated instances with IDs 1 and 2 through
 * GetPregeneratedObject. AllBaseAttributes joins the ID and Name paths with the | operator.
 */
using System;
using ORM.Engine;
using ORM.Engine.Enums;

namespace Order.Common {
	[Serializable]
	public class DocumentTemplateVisibilityType : BaseObject {
	
		public static PathsCollection AllBaseAttributes {
			get { 
				return	
						This.ID |
						This.Name
					  ;
			}
		}

		public int ID { get; set; }
		
		public string Name { get; set; }

		//-- Различные варианты видимости шаблонов.
		
		/// <summary>
		/// Только для данного пользователя
		/// </summary>
		public static DocumentTemplateVisibilityType Только_для_данного_пользователя { get { return GetPregeneratedObject<DocumentTemplateVisibilityType>(1); } }
			
		/// <summary>
		/// Для всех заказчиков
		/// </summary>
		public static DocumentTemplateVisibilityType Для_всех_заказчиков { get { return GetPregeneratedObject<DocumentTemplateVisibilityType>(2); } }
	}
}
