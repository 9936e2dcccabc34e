/*
 * SynkOOCHistoryIndexID is a serializable record tying a Guid IndexID to a SynkOOC object and a
 * CreateDate, and its AllBaseAttributes lists those three properties as paths, built fresh on each
 * read.
 */
using ORM.Engine;
using System;
using ORM.Engine.Interfaces;
using ORM.Engine.Criterias;

namespace Order.Common
{
    [Serializable]
    public class SynkOOCHistoryIndexID : BaseObject
    {
        public static PathsCollection AllBaseAttributes
        {
            get { return new PathsCollection().Add(Paths.Property(() => new SynkOOCHistoryIndexID().IndexID), Paths.Property(() => new SynkOOCHistoryIndexID().SynkOOC), Paths.Property(() => new SynkOOCHistoryIndexID().CreateDate)); }
        }

        public Guid IndexID { get; set; }

        public SynkOOC SynkOOC { get; set; }

        public DateTime CreateDate { get; set; }
    }
}
