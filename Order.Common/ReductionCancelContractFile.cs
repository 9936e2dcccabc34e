/*
 * Serializable document file linked to one ReductionCancelContract, exposing static base attribute
 * paths.
 */
using ORM.Engine;
using System;

namespace Order.Common
{
    [Serializable]
    public class ReductionCancelContractFile : DocumentFile
    {
        public static PathsCollection AllBaseAttributes { get; }
        public ReductionCancelContract ReductionCancelContract { get; set; }
    }
}
