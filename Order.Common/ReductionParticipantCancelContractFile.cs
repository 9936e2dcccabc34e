/*
 * Describes a document file that belongs to a ReductionParticipantCancelContract; the parent's
 * Files list finds its rows through the ReductionParticipantCancelContract property.
 */
using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Файл для ReductionParticipantCancelContract.
    /// </summary>
    [Serializable]
    public class ReductionParticipantCancelContractFile : DocumentFile
    {
        private static PathsCollection allBaseAttributes;

        /// <summary>
        /// Набор базовых атрибутов
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get { return allBaseAttributes; }
        }

        /// <summary>
        /// ReductionParticipantCancelContract
        /// </summary>
        public ReductionParticipantCancelContract ReductionParticipantCancelContract { get; set; }

        /// <summary>
        /// Runs once before first use, so AllBaseAttributes returns the cached paths instead of
        /// null.
        /// </summary>
        static ReductionParticipantCancelContractFile()
        {
            allBaseAttributes = typeof(ReductionParticipantCancelContractFile).GetAllAttributes();
        }
    }
}
