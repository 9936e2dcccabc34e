/*
 * Records one integration event on an auction: which auction, which kind of event from
 * ReductionIntegrationActionType, when it happened, the signer's certificate and the ID of the
 * object the event concerns. Its base attribute set holds only the ID, so the auction, event kind
 * and certificate are not in that set.
 */
using ORM.Engine;
using Rts;
using System;
using RTS.Web.Utils;
using BaseTrade.Public.Cryptography.Message;
using Ranet.Soap.Extensions.Services;
using Signature.Model;
using Protocols.Data.Common;
using Protocols.Data.States;
using WCF.Utils;
using Protocols.Common;
using ZENTANO.Data.Common;
using Common;
using Newtonsoft.Json;
using Order.Common;
using Order.Common.Lots;

namespace Order.Common
{
    [Serializable]
    public class ReductionIntegrationAction : BaseObject
    {
        #region props              
        /// <summary> 
        ///  Базовые атрибуты
        /// </summary>  
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                // Each read builds a new collection, so a caller may add paths to it without
                // changing what later reads return.
                return new PathsCollection()
                    .Attr<int>(it.ID);
            }
        }
        /// <summary>
        /// ID  
        /// </summary>  
        public int ID { get; set; }

        /// <summary>
        /// Аукцион
        /// </summary>  
        public Reduction Reduction { get; set; }

        /// <summary>
        /// Действия с файлом
        /// </summary>  
        public ReductionIntegrationActionType ActionType { get; set; }

        /// <summary> 
        /// Дата актуальности  
        /// </summary>
        public DateTime ActionDate { get; set; }

        /// <summary>
        /// Подписант  
        /// </summary>  
        public DigitCertificate CustomerUser { get; set; }

        /// <summary>
        /// ID объекта
        /// </summary>  
        public int ObjectID { get; set; }
        #endregion
    }
}
