using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ORM.Engine;

namespace Order.Common
{
    public partial class CustomerDigitCertificate
    {
        [NonSerialized]
        private Dictionary<string, ChildList> _childLists;

        /// <summary>The attribute of the children that points at this certificate, for the list being made.</summary>
        [NonSerialized]
        private global::ORM.Engine.Path attribConnect;

        /// <summary>
        /// The child list of the calling property: made once by the function, with the children linked to this
        /// certificate by the searched master attribute, and kept as this certificate's attribute of the property's name.
        /// </summary>
        private ChildList GetChildListPrivate(global::ORM.Engine.Path searchedMasterAttribute, Func<ChildList> createChildListFunc,
            [CallerMemberName] string listName = null)
        {
            if (_childLists == null)
                _childLists = new Dictionary<string, ChildList>();
            ChildList list;
            if (!_childLists.TryGetValue(listName, out list))
            {
                attribConnect = searchedMasterAttribute;
                list = createChildListFunc();
                SetValue(listName, list);
                _childLists[listName] = list;
            }
            return list;
        }
    }
}
