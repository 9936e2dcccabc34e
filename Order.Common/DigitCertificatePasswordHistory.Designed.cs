/*
 * Serializable BaseObject record linking one DigitCertificate to a password string and the
 * DateTime it was set, identified by an integer ID; AllBaseAttributes always returns null.
 */
using Rts;
using System;
using ORM.Engine;

namespace Order.Common
{
	[Serializable]
	public class DigitCertificatePasswordHistory : BaseObject
	{
		#region Чтение и запись
		
		public int ID { get; set; }
        
		public DigitCertificate DigitCertificate { get; set; }
        
		public string Password { get; set; }
        
		public DateTime SetDate { get; set; }
    
		#endregion
		#region Ссылки на другие объекты
				
        public static PathsCollection AllBaseAttributes
        {
            get { return null; }
        }
		#endregion
	}
}
