/*
 * Reads the policy's stored attribute values by name, typed as int, DateTime, nullable DateTime or
 * untyped object, through the base object's Get and GetValue. It also lists every attribute of a
 * given type as paths via the ORM's type helper.
 */
using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>The policy's values read by attribute name.</summary>
    public partial class TariffPolicy
    {
        private int GetIntValue(string name)
        {
            return Get<int>(name);
        }

        private DateTime GetDateTimeValue(string name)
        {
            return Get<DateTime>(name);
        }

        private DateTime? GetDateTimeNulableValue(string name)
        {
            return Get<DateTime?>(name);
        }

        private object GetObjectValue(string name)
        {
            return GetValue(name);
        }

        /// <summary>Every attribute of the type, as paths.</summary>
        private static PathsCollection GetAllBaseAttributes(Type type)
        {
            // Static and keyed by the type passed in, so it describes any type, not only this
            // policy.
            return TELSAVEL.Professional.ORM.Engine.Utils.TypeHelper.GetAllAttributesByType(type);
        }
    }
}
