/*
 * Holds one lookup row on ORM.Engine.BaseObject with a Code and a Name; its ID is a byte, so keys
 * can only range from 0 to 255.
 */
using System;

using Order.Common;
using System.Xml.Serialization;

namespace Order.Common
{
    [Serializable]
    public class OosInspectionType : ORM.Engine.BaseObject
    {
        public static ORM.Engine.PathsCollection AllBaseAttributes { get; }
    
        public byte ID
        {
            get;
            set;
        }
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
