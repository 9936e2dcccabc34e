/*
 * Serializable link entity tying one LotParticipant to one nsiRejectReason, with an integer ID and
 * a Comment string; AllBaseAttributes always returns null.
 */
using Rts;
using System;
using ORM.Engine;

namespace Order.Common
{
	[Serializable]
	public class LotParticipantRejectReason : BaseObject
	{
		#region Чтение и запись
		
		public int ID { get; set; }
        
		public string Comment { get; set; }
    
		#endregion
		#region Ссылки на другие объекты
		public LotParticipant LotParticipant{ get; set; }
		public nsiRejectReason RejectReason{ get; set; }
				
        public static PathsCollection AllBaseAttributes
        {
            get { return null; }
        }
		#endregion
	}
}
