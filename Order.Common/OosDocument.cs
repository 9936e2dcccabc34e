/*
 * Holds one document-type row on ORM.Engine.BaseObject: an integer ID, a Code, a Name, an Actual
 * flag and a reference to one PlacingWay object.
 */
using System;

using Order.Common;
using System.Xml.Serialization;

namespace Order.Common
{
    [Serializable]
    public class OosDocument : ORM.Engine.BaseObject
    {
        public static ORM.Engine.PathsCollection AllBaseAttributes { get; }
    
        public int ID
        {
            get;
            set;
        }
        public string Code { get; set; }
        public string Name { get; set; }
        public bool Actual { get; set; }
    
        public PlacingWay PlacingWay { get; set; }
    }
}
