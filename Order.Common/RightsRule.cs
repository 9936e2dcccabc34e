using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Правило прав электронной подписи; права ссылаются на него.
    /// </summary>
    [Serializable]
    public class RightsRule : BaseObject
    {
        public int ID { get; set; }

        /// <summary>Права, связанные с правилом.</summary>
        public ChildList Rights
        {
            get { return GetChildList<Right>("RightsRule.Rights"); }
        }
    }

    /// <summary>
    /// Право электронной подписи, связанное с правилом.
    /// </summary>
    [Serializable]
    public class Right : BaseObject
    {
        public int ID { get; set; }

        /// <summary>Правило, к которому относится право.</summary>
        public RightsRule RightsRule { get; set; }

        /// <summary>Отвязывает право от правила и сохраняет его.</summary>
        public void Unlink_RIGHTS_RULE()
        {
            RightsRule = null;
            Save();
        }
    }
}
