/*
 * Holds five data classes for outgoing mail, all derived from ORM.Engine.BaseObject: a
 * per-recipient delivery record (MessageSendFault), two link records that tie an integer message
 * id to a priority byte or to an SmtpAccount, the SmtpAccount settings themselves, and a small
 * id/name/description lookup (OosAuthorityType). Every property setter follows one rule: it
 * compares the stored value with the new one and, only when they differ, stores it and calls
 * ApplyPropertyChanged with the property's public name as a string. Each class also exposes a
 * static AllBaseAttributes collection, built once by reflection from its public instance
 * properties and cached in a static field. SmtpAccount alone adds static query helpers built on
 * BaseObject's SearchByAttributes and LoadObject.
 */
namespace Order.Common
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Reflection;
    using System.ComponentModel;
    using System.Xml.Serialization;

    #region MessageSendFault

    /// <summary>
    /// Keeps the outcome of sending to one recipient address: the owning MessageSend, the address,
    /// the send time, free-text Status and DiagnosticCode, and optional links to a Customer,
    /// Participant or User.
    /// </summary>
    [global::System.Serializable]
    public class MessageSendFault:
        global::ORM.Engine.BaseObject
    {
        #region Models

        /// <summary>
        /// Stays null until AllBaseAttributes is first read. Being static, one collection is shared
        /// by every MessageSendFault instance.
        /// </summary>
        private static global::ORM.Engine.PathsCollection _AllBaseAttributes;
        public static global::ORM.Engine.PathsCollection AllBaseAttributes
        {
            get 
            {
                // Later reads return the cached collection, so the reflection below runs once per
                // class, not once per call.
                if (MessageSendFault._AllBaseAttributes != null)
                    return MessageSendFault._AllBaseAttributes;

                MessageSendFault._AllBaseAttributes = new global::ORM.Engine.PathsCollection();
                // Without BindingFlags.DeclaredOnly, GetMembers also returns inherited public
                // instance members, so any public properties of BaseObject are collected too.
                System.Reflection.MemberInfo[] properties = typeof(MessageSendFault).GetMembers(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance);
                foreach (System.Reflection.MemberInfo x in properties)
                {
                    // MemberType is a flags value, so this bit test keeps properties and drops the
                    // methods, fields, events and constructors that GetMembers also returns.
                    if ((x.MemberType & global::System.Reflection.MemberTypes.Property) != 0)
                    {
                        // Each path is just the property's name, for example "Email" or
                        // "DiagnosticCode", so renaming a property changes the collected path.
                        MessageSendFault._AllBaseAttributes.Add(new global::ORM.Engine.Path(x.Name));
                    }
                }
                return _AllBaseAttributes;
            }
        }

        #endregion

		#region Private
		
		/// <summary>
		/// Nullable backing field, so a new object starts with no id rather than 0; the ID property
		/// hides this difference from callers.
		/// </summary>
		private int? _id;
		private global::Order.Common.MessageSend _messageSend;
		private string _email;
		private DateTime _sendTime;
		private string _status;
		private string _diagnosticCode;
		private global::Order.Common.Customer _customer;
		private global::Order.Common.Participant _participant;
		private global::Order.Common.User _user;
		
		#endregion // Private
        
		#region Public
		
		public int ID
		{
			get
			{
				// Reading ID on a fresh object gives 0, because the null field is mapped to
				// default(int), even though nothing was assigned.
				return this._id == null ? default(int) : (int)this._id;
			}
			set
			{
				// The int value is lifted to int? for this comparison. On a fresh object,
				// assigning 0 compares null with 0, finds them different, stores 0 and raises
				// "ID", even though the getter already read 0.
				if (this._id != value)
				{
				    this._id = value;
					this.ApplyPropertyChanged("ID");
				}
			}
		}
		
		public global::Order.Common.MessageSend MessageSend
		{
			get
			{
				return this._messageSend;
			}
			set
			{
				if (this._messageSend != value)
				{
				    this._messageSend = value;
					this.ApplyPropertyChanged("MessageSend");
				}
			}
		}

        /// <summary>
        /// Email адрес получателя
        /// </summary>
        public string Email
        {
            get
            {
                return this._email;
            }
            set
            {
                // String != compares contents, so assigning an equal string held in another
                // instance raises no change notification.
                if (this._email != value)
                {
                    this._email = value;
                    this.ApplyPropertyChanged("Email");
                }
            }
        }
		
		/// <summary>
		/// Until it is assigned, SendTime holds default(DateTime), which is DateTime.MinValue, not
		/// a null.
		/// </summary>
		public DateTime SendTime
		{
			get
			{
				return this._sendTime;
			}
			set
			{
				if (this._sendTime != value)
				{
				    this._sendTime = value;
					this.ApplyPropertyChanged("SendTime");
				}
			}
		}
		
		public string Status
		{
			get
			{
				return this._status;
			}
			set
			{
				if (this._status != value)
				{
				    this._status = value;
					this.ApplyPropertyChanged("Status");
				}
			}
		}
		
		public string DiagnosticCode
		{
			get
			{
				return this._diagnosticCode;
			}
			set
			{
				if (this._diagnosticCode != value)
				{
				    this._diagnosticCode = value;
					this.ApplyPropertyChanged("DiagnosticCode");
				}
			}
		}
		
		/// <summary>
		/// Заказчик
		/// </summary>		
		public global::Order.Common.Customer Customer
		{
			get
			{
				return this._customer;
			}
			set
			{
				if (this._customer != value)
				{
				    this._customer = value;
					this.ApplyPropertyChanged("Customer");
				}
			}
		}
		
		/// <summary>
		/// Участник
		/// </summary>		
		public global::Order.Common.Participant Participant
		{
			get
			{
				return this._participant;
			}
			set
			{
				if (this._participant != value)
				{
				    this._participant = value;
					this.ApplyPropertyChanged("Participant");
				}
			}
		}
		
		public global::Order.Common.User User
		{
			get
			{
				return this._user;
			}
			set
			{
				if (this._user != value)
				{
				    this._user = value;
					this.ApplyPropertyChanged("User");
				}
			}
		}
		#endregion // Public
    }
    #endregion // MessageSendFault

    #region MessageSendPriority

    /// <summary>
    /// Ties a message, referred to only by its integer id and not by an object, to a one-byte
    /// priority value.
    /// </summary>
    [global::System.Serializable]
    public class MessageSendPriority:
        global::ORM.Engine.BaseObject
    {
        #region Models

        private static global::ORM.Engine.PathsCollection _AllBaseAttributes;
        public static global::ORM.Engine.PathsCollection AllBaseAttributes
        {
            get 
            {
                if (MessageSendPriority._AllBaseAttributes != null)
                    return MessageSendPriority._AllBaseAttributes;

                MessageSendPriority._AllBaseAttributes = new global::ORM.Engine.PathsCollection();
                System.Reflection.MemberInfo[] properties = typeof(MessageSendPriority).GetMembers(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance);
                foreach (System.Reflection.MemberInfo x in properties)
                {
                    if ((x.MemberType & global::System.Reflection.MemberTypes.Property) != 0)
                    {
                        MessageSendPriority._AllBaseAttributes.Add(new global::ORM.Engine.Path(x.Name));
                    }
                }
                return _AllBaseAttributes;
            }
        }

        #endregion

		#region Private
		
		private int _message;
		/// <summary>
		/// This field is named after SMTP, but its property and the change notification both use
		/// the name "Priority", which is also the name AllBaseAttributes collects.
		/// </summary>
		private byte _smtpPriority;
		
		#endregion // Private
        
		#region Public
		
		/// <summary>
		/// Plain int with no null state, so an unassigned Message reads 0, and setting 0 on a fresh
		/// object raises no notification.
		/// </summary>
		public int Message
		{
			get
			{
				return this._message;
			}
			set
			{
				if (this._message != value)
				{
				    this._message = value;
					this.ApplyPropertyChanged("Message");
				}
			}
		}
		
		/// <summary>
		/// Приоритет сообщения
		/// </summary>
		public byte Priority
		{
			get
			{
				return this._smtpPriority;
			}
			set
			{
				// A byte limits the priority to the range 0 to 255.
				if (this._smtpPriority != value)
				{
				    this._smtpPriority = value;
					this.ApplyPropertyChanged("Priority");
				}
			}
		}
		#endregion // Public
    }
    #endregion // MessageSendPriority

    #region MessageSendSmtpAccount

    /// <summary>
    /// Ties a message, again referred to by its integer id, to the SmtpAccount object used for it.
    /// </summary>
    [global::System.Serializable]
    public class MessageSendSmtpAccount:
        global::ORM.Engine.BaseObject
    {
        #region Models

        private static global::ORM.Engine.PathsCollection _AllBaseAttributes;
        public static global::ORM.Engine.PathsCollection AllBaseAttributes
        {
            get 
            {
                if (MessageSendSmtpAccount._AllBaseAttributes != null)
                    return MessageSendSmtpAccount._AllBaseAttributes;

                MessageSendSmtpAccount._AllBaseAttributes = new global::ORM.Engine.PathsCollection();
                System.Reflection.MemberInfo[] properties = typeof(MessageSendSmtpAccount).GetMembers(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance);
                foreach (System.Reflection.MemberInfo x in properties)
                {
                    if ((x.MemberType & global::System.Reflection.MemberTypes.Property) != 0)
                    {
                        MessageSendSmtpAccount._AllBaseAttributes.Add(new global::ORM.Engine.Path(x.Name));
                    }
                }
                return _AllBaseAttributes;
            }
        }

        #endregion

		#region Private
		
		private int _message;
		/// <summary>
		/// Held as a reference; changes made inside the referenced SmtpAccount do not raise
		/// "SmtpAccount" here, because the setter fires only when a different value is assigned.
		/// </summary>
		private global::Order.Common.SmtpAccount _smtpAccount;
		
		#endregion // Private
        
		#region Public
		
		public int Message
		{
			get
			{
				return this._message;
			}
			set
			{
				if (this._message != value)
				{
				    this._message = value;
					this.ApplyPropertyChanged("Message");
				}
			}
		}
		
		/// <summary>
		/// SMTP сервер
		/// </summary>		
		public global::Order.Common.SmtpAccount SmtpAccount
		{
			get
			{
				return this._smtpAccount;
			}
			set
			{
				if (this._smtpAccount != value)
				{
				    this._smtpAccount = value;
					this.ApplyPropertyChanged("SmtpAccount");
				}
			}
		}
		#endregion // Public
    }
    #endregion // MessageSendSmtpAccount

    #region SmtpAccount

    /// <summary>
    /// DebuggerDisplay shows Host, FromEmail and FromEmailName in the debugger's variable views
    /// instead of the type name.
    /// </summary>
    [global::System.Serializable]
    [System.Diagnostics.DebuggerDisplay("Host = {Host}, FromEmail  = {FromEmail}, FromEmailName = {FromEmailName}")]
    public class SmtpAccount:
        global::ORM.Engine.BaseObject
    {
        #region Models

        private static global::ORM.Engine.PathsCollection _AllBaseAttributes;
        public static global::ORM.Engine.PathsCollection AllBaseAttributes
        {
            get 
            {
                if (SmtpAccount._AllBaseAttributes != null)
                    return SmtpAccount._AllBaseAttributes;

                SmtpAccount._AllBaseAttributes = new global::ORM.Engine.PathsCollection();
                System.Reflection.MemberInfo[] properties = typeof(SmtpAccount).GetMembers(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance);
                foreach (System.Reflection.MemberInfo x in properties)
                {
                    if ((x.MemberType & global::System.Reflection.MemberTypes.Property) != 0)
                    {
                        SmtpAccount._AllBaseAttributes.Add(new global::ORM.Engine.Path(x.Name));
                    }
                }
                return _AllBaseAttributes;
            }
        }

        #endregion

		#region Private
		
		/// <summary>
		/// Unlike MessageSendFault, the id here is a plain int, so a new account has ID 0 and
		/// setting 0 raises no notification.
		/// </summary>
		private int _id;
		private string _senderEmail;
		private string _fromEmail;
		private string _fromEmailName;
		private string _replyToEmail;
		private string _replyToEmailName;
		private string _host;
		/// <summary>
		/// Defaults to 0 until set; nothing here checks that the port is in a valid range.
		/// </summary>
		private int _port;
		private string _userName;
		private string _password;
		private bool _isDefault;
		private bool _isSpamGate;
		/// <summary>
		/// Nullable so an unset value can be told apart from an explicit false inside the class;
		/// the EnableSsl getter still reports false for both.
		/// </summary>
		private bool? _enableSsl;
        /// <summary>
        /// Unlike EnableSsl, this nullable is exposed as int? directly, so callers must handle null
        /// themselves.
        /// </summary>
        private int? _subjectEncodingCodePage;
		
		#endregion // Private
        
		#region Public
		
		public int ID
		{
			get
			{
				return this._id;
			}
			set
			{
				if (this._id != value)
				{
				    this._id = value;
					this.ApplyPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// Email от имени которого вызывается метод
		/// </summary>
		public string SenderEmail
		{
			get
			{
				return this._senderEmail;
			}
			set
			{
				if (this._senderEmail != value)
				{
				    this._senderEmail = value;
					this.ApplyPropertyChanged("SenderEmail");
				}
			}
		}
		
		/// <summary>
		/// Адрес электронной почты
		/// </summary>
		public string FromEmail
		{
			get
			{
				return this._fromEmail;
			}
			set
			{
				if (this._fromEmail != value)
				{
				    this._fromEmail = value;
					this.ApplyPropertyChanged("FromEmail");
				}
			}
		}
		
		/// <summary>
		/// Текст заменяющий адрес
		/// </summary>
		public string FromEmailName
		{
			get
			{
				return this._fromEmailName;
			}
			set
			{
				if (this._fromEmailName != value)
				{
				    this._fromEmailName = value;
					this.ApplyPropertyChanged("FromEmailName");
				}
			}
		}
		
		public string ReplyToEmail
		{
			get
			{
				return this._replyToEmail;
			}
			set
			{
				if (this._replyToEmail != value)
				{
				    this._replyToEmail = value;
					this.ApplyPropertyChanged("ReplyToEmail");
				}
			}
		}
		
		public string ReplyToEmailName
		{
			get
			{
				return this._replyToEmailName;
			}
			set
			{
				if (this._replyToEmailName != value)
				{
				    this._replyToEmailName = value;
					this.ApplyPropertyChanged("ReplyToEmailName");
				}
			}
		}
		
		/// <summary>
		/// DNS-имя или IP-адрес SMTP-сервера для использования
		/// </summary>
		public string Host
		{
			get
			{
				return this._host;
			}
			set
			{
				if (this._host != value)
				{
				    this._host = value;
					this.ApplyPropertyChanged("Host");
				}
			}
		}
		
		/// <summary>
		/// Порт, используемый для доступа к серверу SMTP
		/// </summary>
		public int Port
		{
			get
			{
				return this._port;
			}
			set
			{
				if (this._port != value)
				{
				    this._port = value;
					this.ApplyPropertyChanged("Port");
				}
			}
		}
		
		/// <summary>
		/// Имя пользователя
		/// </summary>
		public string UserName
		{
			get
			{
				return this._userName;
			}
			set
			{
				if (this._userName != value)
				{
				    this._userName = value;
					this.ApplyPropertyChanged("UserName");
				}
			}
		}
		
		/// <summary>
		/// Пароль
		/// </summary>
		public string Password
		{
			get
			{
				return this._password;
			}
			set
			{
				if (this._password != value)
				{
				    this._password = value;
					this.ApplyPropertyChanged("Password");
				}
			}
		}
		
		public bool IsDefault
		{
			get
			{
				return this._isDefault;
			}
			set
			{
				if (this._isDefault != value)
				{
				    this._isDefault = value;
					this.ApplyPropertyChanged("IsDefault");
				}
			}
		}
		
		/// <summary>
		/// Принадлежит спам-гейту?
		/// </summary>
		public bool IsSpamGate
		{
			get
			{
				return this._isSpamGate;
			}
			set
			{
				if (this._isSpamGate != value)
				{
				    this._isSpamGate = value;
					this.ApplyPropertyChanged("IsSpamGate");
				}
			}
		}
		
		public bool EnableSsl
		{
			get
			{
				// A null field reads as false, so an account whose SSL flag was never set behaves
				// the same to callers as one set to false.
				return this._enableSsl == null ? default(bool) : (bool)this._enableSsl;
			}
			set
			{
				// The bool is lifted to bool? here. On a fresh account, assigning false compares
				// null with false, stores false and raises "EnableSsl", although the getter
				// already returned false.
				if (this._enableSsl != value)
				{
				    this._enableSsl = value;
					this.ApplyPropertyChanged("EnableSsl");
				}
			}
		}
        
		/// <summary>
		/// Кодировка темы
		/// </summary>
        public int? SubjectEncodingCodePage
        {
            get
            {
                return this._subjectEncodingCodePage;
            }
            set
            {
                // Both sides are int?, so null to null is not a change, while null to any code
                // page, or a code page to null, is.
                if (this._subjectEncodingCodePage != value)
                {
                    this._subjectEncodingCodePage = value;
                    this.ApplyPropertyChanged("SubjectEncodingCodePage");
                }
            }
        }
		#endregion // Public
		
		#region Additional Methods
        
        public static List<SmtpAccount> GetAll()
        {
            // Calls SearchByAttributes with no criteria and copies whatever sequence it yields
            // into a new List, so the caller gets its own list to change.
            return new List<SmtpAccount>(SearchByAttributes<SmtpAccount>());
        }

        public static SmtpAccount GetById(int smtpAccountId)
        {
            // Passes the id straight to BaseObject's LoadObject; what comes back for an id that
            // does not exist is decided there.
            return LoadObject<SmtpAccount>(smtpAccountId);
        }

        /// <summary>
        /// The account marked as the default one; null when none is.
        /// </summary>
        public static SmtpAccount GetDefault()
        {
            // The Hashtable key "IsDefault" must match the property name exactly. The loop returns
            // on its first item, so when several accounts are marked default, the one the search
            // yields first wins.
            foreach (SmtpAccount account in SearchByAttributes<SmtpAccount>(new System.Collections.Hashtable { { "IsDefault", true } }))
                return account;
            // Reached only when the search yields nothing, which is how the null described above
            // comes about.
            return null;
        }
		
		#endregion // Additional Methods
    }
    #endregion // SmtpAccount

    #region OosAuthorityType

    /// <summary>
    /// A small lookup record with a byte ID, a Name and a Description, each using the same
    /// notify-on-change setters as the other classes.
    /// </summary>
    [global::System.Serializable]
    public class OosAuthorityType:
        global::ORM.Engine.BaseObject
    {
        #region Models

        private static global::ORM.Engine.PathsCollection _AllBaseAttributes;
        public static global::ORM.Engine.PathsCollection AllBaseAttributes
        {
            get 
            {
                if (OosAuthorityType._AllBaseAttributes != null)
                    return OosAuthorityType._AllBaseAttributes;

                OosAuthorityType._AllBaseAttributes = new global::ORM.Engine.PathsCollection();
                System.Reflection.MemberInfo[] properties = typeof(OosAuthorityType).GetMembers(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance);
                foreach (System.Reflection.MemberInfo x in properties)
                {
                    if ((x.MemberType & global::System.Reflection.MemberTypes.Property) != 0)
                    {
                        OosAuthorityType._AllBaseAttributes.Add(new global::ORM.Engine.Path(x.Name));
                    }
                }
                return _AllBaseAttributes;
            }
        }

        #endregion

		#region Private
		
		/// <summary>
		/// A byte key limits this lookup to 256 distinct ids, from 0 to 255.
		/// </summary>
		private byte _id;
		private string _name;
		private string _description;
		
		#endregion // Private
        
		#region Public
		
		public byte ID
		{
			get
			{
				return this._id;
			}
			set
			{
				// Because the field starts at 0, assigning ID 0 to a fresh object is not a change
				// and raises no notification.
				if (this._id != value)
				{
				    this._id = value;
					this.ApplyPropertyChanged("ID");
				}
			}
		}
		
		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				if (this._name != value)
				{
				    this._name = value;
					this.ApplyPropertyChanged("Name");
				}
			}
		}
		
		public string Description
		{
			get
			{
				return this._description;
			}
			set
			{
				if (this._description != value)
				{
				    this._description = value;
					this.ApplyPropertyChanged("Description");
				}
			}
		}
		#endregion // Public
    }
    #endregion // OosAuthorityType
}
