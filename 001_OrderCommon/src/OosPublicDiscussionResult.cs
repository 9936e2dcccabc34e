using System;
using System.Collections;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Общественное обсуждение результатов
    /// </summary>
    [Serializable]
    public class OosPublicDiscussionResult : BaseObject
    {
        #region Methods

        /// <summary>
        /// Finds a discussion for import by its number and revision; null when none is stored.
        /// </summary>
        public static OosPublicDiscussionResult GetForImport(
            string publicDiscussionNum, string revisionNumber)
        {
            return SearchByAttributes<OosPublicDiscussionResult>(new Hashtable
            {
                { "PublicDiscussionNum", publicDiscussionNum },
                { "RevisionNumber", revisionNumber }
            }).FirstOrDefault();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Static attribute paths for the ORM. The getter yields the default value, which is null
        /// here.
        /// </summary>
        public static PathsCollection AllBaseAttributes { get => default; }
        public int ID { get => default; set { } }
        public string PublicDiscussionNum { get => default; set { } }
        public string RevisionNumber { get => default; set { } }
        public DateTime PublishDate { get => default; set { } }
        /// <summary>
        /// Nullable because a discussion may never be republished after its first publication.
        /// </summary>
        public DateTime? UpdatePublishDate { get => default; set { } }
        public OosPublicDiscussionResultPhase Phase { get => default; set { } }
        public Customer Customer { get => default; set { } }
        public string PlanNumber { get => default; set { } }
        public string PositionNumber { get => default; set { } }
        public string PlanObjectInfo { get => default; set { } }
        public int Year { get => default; set { } }
        public decimal PlanContractMaxPrice { get => default; set { } }
        public Reduction Reduction { get => default; set { } }
        public int? LotNumber { get => default; set { } }
        public string ObjectInfo { get => default; set { } }
        /// <summary>
        /// Nullable, unlike PlanContractMaxPrice, so a missing contract price stays distinct from
        /// zero.
        /// </summary>
        public decimal? ContractMaxPrice { get => default; set { } }
        public string Place { get => default; set { } }
        public DateTime Date { get => default; set { } }
        /// <summary>
        /// Read-only, like Files below: there is no setter to replace the collection.
        /// </summary>
        public ChildList Stages { get => default; }

        public ChildList Files { get => default; }

        #endregion

    }
}
