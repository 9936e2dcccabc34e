// Stands in for the platform's ORM: its trace of database actions (ORM.Engine.Trace). The start and the end
// (or failure) of an object's save and the load of an object by ID are told to the subscribers, on the thread
// that runs the action.
using System;

namespace ORM.Engine.Trace
{
    public static class DatabaseActions
    {
        public static event EventHandler<DatabaseActionEventArgs> Saving;

        /// <summary>The save has ended; Error is set when it failed.</summary>
        public static event EventHandler<DatabaseActionEventArgs> Saved;

        public static event EventHandler<DatabaseActionEventArgs> Loaded;

        internal static void OnSaving(BaseObject o) => Saving?.Invoke(null, new DatabaseActionEventArgs(o, null));

        internal static void OnSaved(BaseObject o, Exception error) => Saved?.Invoke(null, new DatabaseActionEventArgs(o, error));

        internal static T OnLoaded<T>(T o) where T : BaseObject
        {
            if (o != null) Loaded?.Invoke(null, new DatabaseActionEventArgs(o, null));
            return o;
        }
    }

    public class DatabaseActionEventArgs : EventArgs
    {
        public DatabaseActionEventArgs(BaseObject o, Exception error)
        {
            Object = o;
            Error = error;
        }

        public BaseObject Object { get; }
        public Exception Error { get; }
    }
}
