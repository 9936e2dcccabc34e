namespace Order.Common
{
    using System;
    using ORM.Engine;

    /// <summary>
    /// Public discussion info for non-EIS reductions
    /// </summary>
    [Serializable]
    public partial class ReductionLotPublicDiscussion : BaseObject
    {
        /// <summary>
        /// Gets all attributes of this object class
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                // This class has no separate ID path; the lot reference is listed first and is
                // used as its key.
                PathsCollection paths = new PathsCollection();
                
                paths.Add(ReductionLotPublicDiscussion.Paths.ReductionLotID);
                // NoPublicDiscussion defaults to false, so a new object means a discussion is
                // expected unless it is set explicitly.
                paths.Add(ReductionLotPublicDiscussion.Paths.NoPublicDiscussion);
                paths.Add(ReductionLotPublicDiscussion.Paths.Number);
                // Number and Href are plain strings and may be null when no discussion is held.
                paths.Add(ReductionLotPublicDiscussion.Paths.Href);
                
                return paths;
            }
        }



        /// <summary>
        /// Gets or sets the ReductionLot field value
        /// </summary>
        public Int32 ReductionLot { get; set; }

        /// <summary>
        /// Gets or sets the NoPublicDiscussion field value
        /// </summary>
        public Boolean NoPublicDiscussion { get; set; } = false;

        /// <summary>
        /// Gets or sets the Number field value
        /// </summary>
        public String Number { get; set; }

        /// <summary>
        /// Gets or sets the Href field value
        /// </summary>
        public String Href { get; set; }
    }
}
