/*
 * Holds a phase lookup entry with a code and display name, keyed by a byte ID that allows at most
 * 256 distinct values; each discussion result points to one phase.
 */
using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Фаза общественного обсуждения результатов
    /// </summary>
    [Serializable]
    public class OosPublicDiscussionResultPhase : BaseObject
    {
        #region Properties

        public static PathsCollection AllBaseAttributes { get => default; }
        public byte ID { get => Get<byte>("ID"); set { Set("ID", value); } }
        public string Code { get => Get<string>("Code"); set { Set("Code", value); } }
        public string Name { get => Get<string>("Name"); set { Set("Name", value); } }

        #endregion

    }
}
