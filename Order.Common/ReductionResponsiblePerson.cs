/*
 * Links one Reduction to one CustomerDigitCertificate as a serializable BaseObject entity with its
 * own integer ID.
 */
using ORM.Engine;
using System;

namespace Order.Common
{
    [Serializable]
    public class ReductionResponsiblePerson : BaseObject
    {
        [DBIgnore(true)]
        public static PathsCollection AllBaseAttributes { get; }
        public int ID { get; set; }
        public Reduction Reduction { get; set; }
        public CustomerDigitCertificate CustomerDigitCertificate { get; set; }
    }
}
