/*
 * Defines stored reference and document records for the ORM engine: requirement kinds, abandonment
 * reasons, deviation grounds, two generations of activity classifier entries, and complaint
 * execution files. Each class takes its storage behaviour from BaseObject or DocumentFile and
 * exposes its columns as auto-properties. Each class also has a static AllBaseAttributes path
 * collection that sits beside the instance data. Records point to one another through typed
 * properties, such as AbandonedReason to PlacingWay and ComplaintExecutionFile to
 * ComplaintExecution, while OKVED keeps its parent only as a numeric id. Every accessor carries
 * NoInlining, so each one runs as a real method call and is never inlined into its callers.
 */
using System.Runtime.CompilerServices;
using ORM.Engine;
using System;

namespace Order.Common
{
    /// <summary>
    /// Serializable lets runtime serialization copy the instance backing fields of these
    /// auto-properties; static members such as AllBaseAttributes and DefaultUniformRequirement are
    /// not part of a serialized instance.
    /// </summary>
    [Serializable]
    public class RequirementType : BaseObject
    {
        /// <summary>
        /// The stored default requirement row (ID chosen, see ReferenceRows.txt).
        /// </summary>
        public static RequirementType DefaultUniformRequirement
        {
            // Nothing is cached in this class: every read calls GetPregeneratedObject on the base
            // class with key 1, so whether repeated reads return the same object is decided by
            // BaseObject, not here.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetPregeneratedObject<RequirementType>(1); }
        }

        /// <summary>
        /// Static and get-only, so one value is shared by all RequirementType instances and no code
        /// outside the type's own initialization can replace it.
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public long ID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public string ShortName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public bool IsPreference
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public bool PrefEstimateApp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Unlike the boolean flags around it, this value may be null, so readers must handle a
        /// missing preference value instead of treating it as zero.
        /// </summary>
        public double? PrefValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Actual appears on each reference class in this file but not on ComplaintExecutionFile;
        /// here it is a plain stored flag, and nothing in these classes filters on it.
        /// </summary>
        public bool Actual
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// A stored flag of its own; nothing in this class ties it to DefaultUniformRequirement, so
        /// setting it on an instance does not change what that static property returns.
        /// </summary>
        public bool IsUniformRequirement
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Has no setter, so the list reference cannot be swapped from outside; callers work
        /// through the ChildList instance this returns.
        /// </summary>
        public ChildList RequirementTypePlacingWays
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public bool IsOurCountryPreference
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
    }

    [Serializable]
    public class AbandonedReason : BaseObject
    {
        public static PathsCollection AllBaseAttributes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public long ID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public string Code
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public string ObjectName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public string Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public string DocTypeCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public string DocTypeName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Links to the whole PlacingWay object rather than a key, unlike Code and DocTypeCode,
        /// which are plain strings, so callers reach placing way data directly through this
        /// property.
        /// </summary>
        public PlacingWay PlacingWay
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public bool Actual
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
    }

    [Serializable]
    public class DeviationFactFoundation : BaseObject
    {
        public static PathsCollection AllBaseAttributes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// DeviationFactFoundation has no ID property, unlike RequirementType and AbandonedReason,
        /// so Code and Name are the only values this class itself offers to tell its records apart.
        /// </summary>
        public string Code
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public bool Actual
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
    }

    [Serializable]
    public class OKVED : BaseObject
    {
        public static PathsCollection AllBaseAttributes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public string Code
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public string Section
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public string Subsection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Both classifier ids are nullable, so an entry can exist without them; the parent here is
        /// only a number, so reaching the parent entry takes a separate lookup by OosParentId.
        /// </summary>
        public long? OosId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public long? OosParentId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public bool Actual
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
    }

    [Serializable]
    public class OKVED2 : BaseObject
    {
        public static PathsCollection AllBaseAttributes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public string Code
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public string Section
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Self-reference, so entries form a hierarchy; walking upwards means following Parent one
        /// object at a time, in contrast to OKVED, which stores only a numeric parent id.
        /// </summary>
        public OKVED2 Parent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public long? OosId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public string Comment
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public bool Actual
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
    }

    /// <summary>
    /// Derives from DocumentFile rather than BaseObject, so file handling comes from that base and
    /// this class only adds its own attribute paths and two links.
    /// </summary>
    [Serializable]
    public class ComplaintExecutionFile : DocumentFile
    {
        public static PathsCollection AllBaseAttributes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Ties the file to the complaint execution record it belongs to; it is set independently
        /// of the reduction protocol link below.
        /// </summary>
        public ComplaintExecution ComplaintExecution
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// A second, separate link, here to a reduction protocol file; the two links are plain
        /// settable properties, so setting one does not affect the other.
        /// </summary>
        public ReductionProtocolFile ReductionProtocolFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
    }
}
