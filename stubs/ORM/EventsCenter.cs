// Stands in for the platform's ORM: EventsCenter, the hooks that run before an action on an object
// (deleting it), registered per object type.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ORM.Engine
{
    public static class EventsCenter
    {
        /// <summary>Hooks run before an object of their type is deleted.</summary>
        public static List<SomeMethodHolder> PreActionList { get; } = new List<SomeMethodHolder>();

        /// <summary>Runs the hooks registered for the object's type (or a base type of it).</summary>
        internal static void RunPreActions(BaseObject o)
        {
            foreach (var holder in PreActionList.ToList())
                if (holder.ActionVoid != null && (holder.МойТип == null || holder.МойТип.IsInstanceOfType(o)))
                    holder.ActionVoid(o);
        }
    }

    /// <summary>A hook: the method to run and the object type it is for.</summary>
    public class SomeMethodHolder
    {
        public Action<BaseObject> ActionVoid { get; set; }
        public Type МойТип { get; set; }
    }
}
