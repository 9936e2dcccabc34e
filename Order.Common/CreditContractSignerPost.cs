/*
 * Defines a credit contract signer post as a persistent object with an ID and a name. The three
 * static properties each fetch the pregenerated instance with fixed ID 1, 2 or 3.
 */
using System;
using ORM.Engine;

namespace Order.Common
{
    [Serializable]
    public class CreditContractSignerPost : BaseObject
    {
        public static CreditContractSignerPost Генеральный_директор { get { return GetPregeneratedObject<CreditContractSignerPost>(1); } }

        public static CreditContractSignerPost Директор { get { return GetPregeneratedObject<CreditContractSignerPost>(2); } }

        public static CreditContractSignerPost На_основании_доверенности { get { return GetPregeneratedObject<CreditContractSignerPost>(3); } }

        public static PathsCollection AllBaseAttributes { get; }

        public int ID { get; set; }

        public string Name { get; set; }
    }
}
