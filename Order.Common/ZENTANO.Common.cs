/*
 * Defines stored record types whose properties each read and write one attribute of the same name
 * through the base class's Get and Set, and uses them to log staff access to objects.
 * AccessLog.StartAccess first asks IsLoggingRequired. If logging is required, it builds a record
 * from the session's certificate, the client address, the current time and the caller's arguments,
 * saves it and returns it. The caller later calls EndAccess on that same instance to stamp and
 * save the end time. FormType, Industry and OKPD2 are plain attribute records, and OKPD2 links
 * each entry to a parent entry.
 */
namespace Order.Common
{
    using System;
    using System.Xml.Serialization;
    using System.Runtime.CompilerServices;
    using ORM.Engine;
    using ORM.Engine.Common;
    using System.Data.Common;
    /// <summary>
    /// One access record, saved once when the access starts and again when it ends, so a record
    /// whose EndDate is still null marks an access that was started but not yet ended.
    /// </summary>
    [SerializableAttribute()]
    public class AccessLog : BaseObject
    {
        /// <summary>
        /// Compares IDs rather than instances, so a ClientType loaded separately from the
        /// pregenerated entry still matches when its ID is the same. A session with no client type
        /// gets false, and so does any other type, for example one whose ID is 3 or 4.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool IsLoggingRequired()
        {
            // The access of the platform's staff (an administrator's or operator's session) is logged.
            var clientType = GlobalProcessor.ClientType;
            // The null check must come first, because reading ID from a missing client type would
            // throw.
            return clientType != null && (clientType.ID == ClientType.Администратор.ID || clientType.ID == ClientType.Оператор.ID);
        }

        /// <summary>
        /// Callers must check the result for null before calling EndAccess, because nothing is
        /// created for other client types. Every parameter is optional, so a call with no arguments
        /// still logs an access with no object, form, reason or comment. Example: a session whose
        /// client type ID is 2 gets back a saved record with StartDate set to the current local
        /// time and EndDate null.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static Order.Common.AccessLog StartAccess(
                    ORM.Engine.BaseObject baseObject = default(ORM.Engine.BaseObject),
                    FormType formType = default(FormType),
                    string reason = default(string),
                    string comment = default(string))
        {
            // The stored start of the access to the object (its form, reason and comment) by the session's
            // user from the client's address; null when no logging is required.
            if (!IsLoggingRequired())
                return null;
            // Passing no object leaves ObjectID null rather than zero, so "no object" stays
            // distinct from an object whose ID is 0. The client address comes from a new
            // DefaultProcessor on each call.
            var log = new AccessLog
            {
                UserDigitCertificate = GlobalProcessor.CurrentDigitCertificate,
                ClientHostAddress = new DefaultProcessor().GetCurrentAddress(),
                StartDate = DateTime.Now,
                Reason = reason,
                Comment = comment,
                ObjectID = baseObject == null ? (int?)null : baseObject.ObjectID,
                ClientType = GlobalProcessor.ClientType,
                FormType = formType
            };
            // Saving before returning keeps the start on record even if the access never reaches
            // EndAccess.
            log.Save();
            // The caller has to keep this instance, because EndAccess works on it and does not
            // look the record up again.
            return log;
        }

        /// <summary>
        /// Records the end of the access now.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void EndAccess()
        {
            // Uses the local clock, as StartDate does, so EndDate minus StartDate gives the
            // duration; for example, a start at 10:00:00 and an end at 10:05:30 give 5 minutes 30
            // seconds. Calling this twice replaces the first end time with the later one.
            EndDate = DateTime.Now;
            // Saves this same instance a second time, with the fields it had at the start plus the
            // new EndDate.
            Save();
        }

        public static ORM.Engine.PathsCollection AllBaseAttributes
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return default(ORM.Engine.PathsCollection);
            }
        }
        /// <summary>
        /// Each property below maps to the attribute of the same name through Get and Set.
        /// NoInlining on every accessor, as on the methods above, stops the runtime from inlining
        /// it, so each access stays a real call.
        /// </summary>
        public System.Int32 ID
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return Get<System.Int32>("ID");
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                Set("ID", value);
            }
        }
        public Order.Common.DigitCertificate UserDigitCertificate
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return Get<Order.Common.DigitCertificate>("UserDigitCertificate");
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                Set("UserDigitCertificate", value);
            }
        }
        public string ClientHostAddress
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return Get<string>("ClientHostAddress");
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                Set("ClientHostAddress", value);
            }
        }
        public System.DateTime StartDate
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return Get<System.DateTime>("StartDate");
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                Set("StartDate", value);
            }
        }
        /// <summary>
        /// Nullable because the end is unknown until EndAccess runs; StartAccess never sets it.
        /// </summary>
        public System.Nullable<System.DateTime> EndDate
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return Get<System.Nullable<System.DateTime>>("EndDate");
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                Set("EndDate", value);
            }
        }
        public string Reason
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return Get<string>("Reason");
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                Set("Reason", value);
            }
        }
        public string Comment
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return Get<string>("Comment");
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                Set("Comment", value);
            }
        }
        /// <summary>
        /// Holds only the object's number, not a reference to the object, and is null when
        /// StartAccess got no object.
        /// </summary>
        public System.Nullable<System.Int32> ObjectID
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return Get<System.Nullable<System.Int32>>("ObjectID");
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                Set("ObjectID", value);
            }
        }
        /// <summary>
        /// When the record comes from StartAccess, this is the session's client type, so it is one
        /// of the two types that pass IsLoggingRequired.
        /// </summary>
        public Order.Common.ClientType ClientType
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return Get<Order.Common.ClientType>("ClientType");
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                Set("ClientType", value);
            }
        }
        /// <summary>
        /// May be null, since StartAccess's formType parameter defaults to null.
        /// </summary>
        public Order.Common.FormType FormType
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return Get<Order.Common.FormType>("FormType");
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                Set("FormType", value);
            }
        }
    }

    [SerializableAttribute()]
    public partial class ClientType : BaseObject
    {
        /// <summary>
        /// Each of these four properties fetches a pregenerated entry by a fixed ID from 1 to 4.
        /// IsLoggingRequired depends on the first two entries, through the IDs they carry.
        /// </summary>
        public static Order.Common.ClientType Администратор
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return GetPregeneratedObject<ClientType>(1);
            }
        }
        public static Order.Common.ClientType Оператор
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return GetPregeneratedObject<ClientType>(2);
            }
        }
        public static Order.Common.ClientType Заказчик
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return GetPregeneratedObject<ClientType>(3);
            }
        }
        public static Order.Common.ClientType Поставщик
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return GetPregeneratedObject<ClientType>(4);
            }
        }

        public static ORM.Engine.PathsCollection AllBaseAttributes
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return default(ORM.Engine.PathsCollection);
            }
        }
        /// <summary>
        /// A byte, so the ID lies between 0 and 255; the pregenerated entries use 1 to 4.
        /// </summary>
        public System.Byte ID
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return Get<System.Byte>("ID");
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                Set("ID", value);
            }
        }
        public string Name
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return Get<string>("Name");
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                Set("Name", value);
            }
        }
    }

    /// <summary>
    /// The form kind that AccessLog.FormType refers to; besides Name, it carries FormTypeName and
    /// ObjectTypeName as separate text attributes.
    /// </summary>
    [SerializableAttribute()]
    public class FormType : BaseObject
    {
        public static ORM.Engine.PathsCollection AllBaseAttributes
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return default(ORM.Engine.PathsCollection);
            }
        }

        /// <summary>
        /// Also a byte, so this ID lies between 0 and 255, unlike the Int32 IDs of AccessLog and
        /// Industry.
        /// </summary>
        public System.Byte ID
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return Get<System.Byte>("ID");
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                Set("ID", value);
            }
        }
        public string Name
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return Get<string>("Name");
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                Set("Name", value);
            }
        }
        public string FormTypeName
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return Get<string>("FormTypeName");
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                Set("FormTypeName", value);
            }
        }
        public string ObjectTypeName
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return Get<string>("ObjectTypeName");
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                Set("ObjectTypeName", value);
            }
        }
    }

    /// <summary>
    /// A named record that holds only an Int32 ID and a Name.
    /// </summary>
    [SerializableAttribute()]
    public class Industry : BaseObject
    {
        public static ORM.Engine.PathsCollection AllBaseAttributes
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return default(ORM.Engine.PathsCollection);
            }
        }

        public System.Int32 ID
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return Get<System.Int32>("ID");
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                Set("ID", value);
            }
        }
        public string Name
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return Get<string>("Name");
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                Set("Name", value);
            }
        }
    }

    /// <summary>
    /// An entry keyed by a text Code rather than a numeric ID, with Parent pointing to another
    /// entry of the same type.
    /// </summary>
    [SerializableAttribute()]
    public class OKPD2 : BaseObject
    {
        public static ORM.Engine.PathsCollection AllBaseAttributes
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return default(ORM.Engine.PathsCollection);
            }
        }

        public string Code
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return Get<string>("Code");
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                Set("Code", value);
            }
        }
        /// <summary>
        /// A self-reference: following Parent from entry to entry walks up a chain of ancestors, so
        /// code doing this has to stop once Parent is null.
        /// </summary>
        public Order.Common.OKPD2 Parent
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return Get<Order.Common.OKPD2>("Parent");
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                Set("Parent", value);
            }
        }
        public string Name
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return Get<string>("Name");
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                Set("Name", value);
            }
        }
        public string Comment
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return Get<string>("Comment");
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                Set("Comment", value);
            }
        }
        /// <summary>
        /// A plain flag that is read and written like the other attributes; nothing in this class
        /// filters entries by it.
        /// </summary>
        public bool Actual
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return Get<bool>("Actual");
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                Set("Actual", value);
            }
        }
    }
}
