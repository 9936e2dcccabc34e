/*
 * Reads ad buttons from the ORM store and groups them by lower-cased location in a dictionary held
 * in the shared service cache. Serves per-location lists filtered for the current user and
 * browser. GetByLocation first takes that dictionary from GetLocationsDictionary and falls back to
 * a direct attribute search when the location has no group. It then drops hidden,
 * browser-restricted and unpermitted buttons and sorts the rest by Index. Both methods take the
 * same static lock object.
 */
namespace Order.Common
{
    using System;
    using System.Collections;
    using ORM.Engine;
    using Order.Common.Components;
    using System.Collections.Generic;
    using System.Linq;
    
    
    [Serializable]
    public class AdButton : ORM.Engine.BaseObject
    {
        
        /// <summary>
        /// Interval handed to ServiceCache.Get together with the location dictionary.
        /// </summary>
        private static readonly TimeSpan _сacheInterval = TimeSpan.FromMinutes(5d);
        
        /// <summary>
        /// Shared by GetLocationsDictionary and GetByLocation, so the cache fetch and the
        /// dictionary lookup never run at the same time on two threads.
        /// </summary>
        private static readonly object _cacheSyncRoot = new object();
        
        /// <summary>
        /// Location is lower-cased before lookup, so "Header" and "header" reach the same group,
        /// and a null location throws at ToLower. On a miss, the searched array serves only this
        /// call and is not added to the dictionary. A button passes when it is not hidden and is
        /// not IE-only unless the browser is IE. It must also have a Link, or a permission key for
        /// its Name that the user holds for that Name's operation type. Example: passing buttons
        /// with Index 3 and 1 return as 1, 3.
        /// </summary>
        public static List<AdButton> GetByLocation(string location)
        {
            Dictionary<string, AdButton[]> locations = GetLocationsDictionary();
            AdButton[] resultСached;
            lock (_cacheSyncRoot)
            {
                if (!locations.TryGetValue(location.ToLower(), out resultСached))
                {
                    AdButton[] adButtons = SearchByAttributes<AdButton>(new Hashtable { { "Location", location.ToLower() }, { "OR", "All" } });
                    resultСached = adButtons;
                }
            }
            var result = resultСached.Where(r => (!r.Hidden)
                    && ((!r.ShowOnlyIE) || ZENTANO.Notice.Auxiliary.Browser.IsIE)
                    && ((r.Link != null) ||
                    ((r.Link == null) && (SecurityManager.GetPermissionKey(r.Name) != null) && BaseObject.UserHasPermission(SecurityManager.GetPermissionKey(r.Name),
                    SecurityManager.GetOperationType(r.Name)))))
                .OrderBy(r => r.Index).ToList();
            return result;
        }
        
        /// <summary>
        /// Returns the first button whose Name matches, or null when the search finds none.
        /// </summary>
        public static AdButton GetByName(string name)
        {
            return SearchByAttributes<AdButton>(new Hashtable { { "Name", name } }).FirstOrDefault();
        }
        
        /// <summary>
        /// The factory loads every AdButton and groups them by lower-cased Location, passing "All"
        /// to StringOrDefault as the fallback key. The dictionary is cached under the key
        /// "AdButton".
        /// </summary>
        private static Dictionary<string, AdButton[]> GetLocationsDictionary()
        {
            lock (_cacheSyncRoot)
            {
                return Common.ServiceCache.Get<Dictionary<string, AdButton[]>>("AdButton", null, () =>
                {
                    AdButton[] adButtons = BaseObject.SearchByAttributes<AdButton>();
                    return adButtons.GroupBy(button => Common.BaseObject.StringOrDefault(button.Location, "All").ToLower())
                        .ToDictionary(group => group.Key, group => group.ToArray());
                }, _сacheInterval);
            }
        }
        
        /// <summary>
        /// Hides the base property with new and returns the base attribute paths nested under
        /// "AdButton".
        /// </summary>
        public static new PathsCollection AllBaseAttributes
        {
            get
            {
                return ORM.Engine.BaseObject.AllBaseAttributes.CreateNested("AdButton");
            }
        }
        
        public int ID
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return ((int)(this["ID"]));
            }
            [System.Diagnostics.DebuggerStepThrough()]
            set
            {
                this["ID"] = value;
            }
        }
        
        public string Location
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return ((string)(this["Location"]));
            }
            [System.Diagnostics.DebuggerStepThrough()]
            set
            {
                this["Location"] = value;
            }
        }
        
        public string Name
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return ((string)(this["Name"]));
            }
            [System.Diagnostics.DebuggerStepThrough()]
            set
            {
                this["Name"] = value;
            }
        }
        
        /// <summary>
        /// Byte-typed, so ordering in GetByLocation works on values 0 to 255. The cast throws if
        /// the stored value is null or boxed as another type.
        /// </summary>
        public byte Index
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return ((byte)(this["Index"]));
            }
            [System.Diagnostics.DebuggerStepThrough()]
            set
            {
                this["Index"] = value;
            }
        }
        
        public string Caption
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return ((string)(this["Caption"]));
            }
            [System.Diagnostics.DebuggerStepThrough()]
            set
            {
                this["Caption"] = value;
            }
        }
        
        public string Description
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return ((string)(this["Description"]));
            }
            [System.Diagnostics.DebuggerStepThrough()]
            set
            {
                this["Description"] = value;
            }
        }
        
        /// <summary>
        /// A null Link makes GetByLocation require a permission check on Name instead.
        /// </summary>
        public string Link
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return ((string)(this["Link"]));
            }
            [System.Diagnostics.DebuggerStepThrough()]
            set
            {
                this["Link"] = value;
            }
        }
        
        public bool Hidden
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return ((bool)(this["Hidden"]));
            }
            [System.Diagnostics.DebuggerStepThrough()]
            set
            {
                this["Hidden"] = value;
            }
        }
        
        /// <summary>
        /// When true, GetByLocation keeps the button only if Browser.IsIE is true.
        /// </summary>
        public bool ShowOnlyIE
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return ((bool)(this["ShowOnlyIE"]));
            }
            [System.Diagnostics.DebuggerStepThrough()]
            set
            {
                this["ShowOnlyIE"] = value;
            }
        }
        
        public System.DateTime CreateDate
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return ((System.DateTime)(this["CreateDate"]));
            }
            [System.Diagnostics.DebuggerStepThrough()]
            set
            {
                this["CreateDate"] = value;
            }
        }
    }
}
