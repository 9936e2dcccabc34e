/*
 * Serializable BaseObject record with an integer ID and a file size kept as a string meant for
 * display rather than as a number; AllBaseAttributes always returns null.
 */
using Rts;
using System;
using ORM.Engine;

namespace Order.Common
{
	[Serializable]
	public partial class DocumentFileInfo : BaseObject
	{
		#region Чтение и запись
		
		public int ID { get; set; }
        
        /// <summary>
        /// Размер файла (для отображения в клиентском приложении)
        /// </summary>
		public string FileSize { get; set; }
    
		#endregion
		#region Ссылки на другие объекты
				
        public static PathsCollection AllBaseAttributes
        {
            get { return null; }
        }
		#endregion
	}
}
