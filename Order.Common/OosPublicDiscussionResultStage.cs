/*
 * Models one numbered stage of a public discussion of results. A stage carries its own revision
 * and publish dates, the discussion period, and decision and base codes with names. Each stage
 * refers back to its parent discussion, whose Stages list groups them, and lists its files through
 * a typed child-list path.
 */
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
        /// A byte ID limits stage identifiers to 0–255, a narrower range than the parent's int ID.
        /// </summary>
        public byte ID { get => Get<byte>("ID"); set { Set("ID", value); } }
        public OosPublicDiscussionResult PublicDiscussionResult { get => Get<OosPublicDiscussionResult>("PublicDiscussionResult"); set { Set("PublicDiscussionResult", value); } }
        public int Number { get => Get<int>("Number"); set { Set("Number", value); } }
        public DateTime PublishDate { get => Get<DateTime>("PublishDate"); set { Set("PublishDate", value); } }
        public string RevisionNumber { get => Get<string>("RevisionNumber"); set { Set("RevisionNumber", value); } }
        /// <summary>
        /// Nullable like the parent's UpdatePublishDate, while PublishDate is a plain DateTime.
        /// </summary>
        public DateTime? UpdatePublishDate { get => Get<DateTime?>("UpdatePublishDate"); set { Set("UpdatePublishDate", value); } }
        public DateTime PeriodStartDate { get => Get<DateTime>("PeriodStartDate"); set { Set("PeriodStartDate", value); } }
        public DateTime PeriodEndDate { get => Get<DateTime>("PeriodEndDate"); set { Set("PeriodEndDate", value); } }
        public string DecisionCode { get => Get<string>("DecisionCode"); set { Set("DecisionCode", value); } }
        public string DecisionName { get => Get<string>("DecisionName"); set { Set("DecisionName", value); } }
        public string BaseCode { get => Get<string>("BaseCode"); set { Set("BaseCode", value); } }
        public string BaseName { get => Get<string>("BaseName"); set { Set("BaseName", value); } }
        public string BaseDescription { get => Get<string>("BaseDescription"); set { Set("BaseDescription", value); } }
        /// <summary>
        /// Unlike the parent's untyped Files list, this call names the element type and a dotted
        /// path through the file's PublicDiscussionResultStage attribute.
        /// </summary>
        public ChildList Files { get => GetChildList<OosPublicDiscussionResultFile>("PublicDiscussionResultStage.Files"); }

        #endregion

    }
}
