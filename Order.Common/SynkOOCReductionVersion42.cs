namespace Order.Common
{
    using System;
    using ORM.Engine;

    /// <summary>
    /// Represents object SynkOOCReductionId 
    /// </summary>
    [Serializable]
    public partial class SynkOOCReductionVersion42 : BaseObject
    {
        /// <summary>
        /// Gets all attributes of this object class
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                PathsCollection paths = new PathsCollection();
                
                // Reduction is a plain integer rather than an object reference, so only the
                // identifier is stored here.
                paths.Add(SynkOOCReductionVersion42.Paths.Reduction);
                
                return paths;
            }
        }



        /// <summary>
        /// Gets or sets the foreign key Reduction
        /// </summary>
        public Int32 Reduction { get; set; }
    }
}
