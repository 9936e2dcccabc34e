/*
 * Describes a document file attached to a public discussion of results, extending DocumentFile
 * with two references: one to the discussion itself and one to a specific stage. A stage's Files
 * list reaches these objects through the PublicDiscussionResultStage attribute path.
 */
using System;
using ORM.Engine;
using ORM.Engine.Attributes;

namespace Order.Common
{
    /// <summary>
    /// Файл общественного обсуждения результатов
    /// </summary>
    [Serializable]
    public class OosPublicDiscussionResultFile : DocumentFile
    {
        #region Properties

        public static PathsCollection AllBaseAttributes { get => default; }

        /// <summary>
        /// Общественное обсуждение результатов
        /// </summary>
        public OosPublicDiscussionResult PublicDiscussionResult { get => Get<OosPublicDiscussionResult>("PublicDiscussionResult"); set { Set("PublicDiscussionResult", value); } }

        /// <summary>
        /// Этап общественного обсуждения результатов
        /// </summary>
        public OosPublicDiscussionResultStage PublicDiscussionResultStage { get => Get<OosPublicDiscussionResultStage>("PublicDiscussionResultStage"); set { Set("PublicDiscussionResultStage", value); } }

        #endregion

    }
}
