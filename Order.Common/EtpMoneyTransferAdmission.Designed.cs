using Rts;
using System;
using ORM.Engine;

namespace Order.Common
{
	/// <summary>
	/// Допуск ЭТП-отправителя к ролям ЭТП-получателя при переводе денежных средств
	/// </summary>
	[Serializable]
	public partial class EtpMoneyTransferAdmission : BaseObject
	{
		#region Чтение и запись
		
		public int ID { get; set; }
    
		#endregion
		#region Ссылки на другие объекты
		/// <summary>
		/// Sending platform; the admission links it to the receiving platform below.
		/// </summary>
		public Etp SourceEtp{ get; set; }
		public Etp DestinationEtp{ get; set; }
				
        /// <summary>
        /// Returns null, so no base attribute paths are declared for loading.
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get { return null; }
        }
		#endregion
	}
}
