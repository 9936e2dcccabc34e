/*
 * Defines a serializable entity with an integer ID, a name and a state, and a static set of
 * attribute paths that adds these three properties to the base object's attributes.
 */
using System;
using ORM.Engine;
using ORM.Extentions;
using Order.Common;

namespace Order.Common
{
    [Serializable]
    public class Word : BaseObject
    {
        /// <summary>
        /// Builds a new collection on each access, with the base object's paths first, then ID,
        /// Name and State.
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                var paths = new PathsCollection();
                paths.Add(BaseObject.BaseAttributes);
                paths.Add(Paths.Create<Word>(word => word.ID));
                paths.Add(Paths.Create<Word>(word => word.Name));
                paths.Add(Paths.Create<Word>(word => word.State));
                return paths;
            }
        }

        public int ID
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public CommonState State
        {
            get;
            set;
        }
    }
}
