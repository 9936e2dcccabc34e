using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Этап общественного обсуждения результатов
    /// </summary>
    [Serializable]
    public class OosPublicDiscussionResultStage : BaseObject
    {
        #region Properties

        public static PathsCollection AllBaseAttributes { get => default; }
        /// <summary>
        /// A byte key, so at most 256 stage IDs, 0 through 255.
        /// </summary>
        public byte ID { get => default; set { } }
        /// <summary>
        /// The owning discussion. A file can reference both the discussion and one of its stages.
        /// </summary>
        public OosPublicDiscussionResult PublicDiscussionResult { get => default; set { } }
        public int Number { get => default; set { } }
        public DateTime PublishDate { get => default; set { } }
        /// <summary>
        /// A stage's revision is kept apart from the revision of its discussion.
        /// </summary>
        public string RevisionNumber { get => default; set { } }
        /// <summary>
        /// Null unless the stage was republished.
        /// </summary>
        public DateTime? UpdatePublishDate { get => default; set { } }
        public DateTime PeriodStartDate { get => default; set { } }
        public DateTime PeriodEndDate { get => default; set { } }
        public string DecisionCode { get => default; set { } }
        public string DecisionName { get => default; set { } }
        public string BaseCode { get => default; set { } }
        public string BaseName { get => default; set { } }
        public string BaseDescription { get => default; set { } }
        public ChildList Files { get => default; }

        #endregion

    }
}
