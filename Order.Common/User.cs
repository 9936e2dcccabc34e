/*
 * Represents a platform user as an ORM entity that also serves as its own IPrincipal and
 * IIdentity. Static helpers get the current user from CurrentUser.AsUser and answer role questions
 * with IsInRole(int), which checks Subject.Roles. The string overload of IsInRole scans this
 * object's Roles list instead. Role membership lists are read by SQL that joins User to UserRole,
 * run through DB.SQL<User>. Card-type permission checks map a type through SA_Индекс_вида_карточки
 * and pass it to SA_Право with a right index. Certificate info is cached in
 * GlobalProcessor.PrincipalTable under "UserCertificateInfo", and is otherwise built from the
 * current user's first digital certificate.
 */
using System;

using System.ServiceModel;
using Rts.Tender.RestApiService.Models;
using RestApiService.Client;

using System.Collections.Generic;
using System.Linq;

using ORM.Engine;

using System.Xml.XPath;

using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using System.Security.Principal;

using System.Security.Cryptography;
using System.Security.Permissions;

using System.Web;

using BaseTrade.Public.Cryptography;

using ManagedOpenSsl;

using SignatureValidationService.Contract;

using System.ServiceModel.Description;

using ICLCrypt.Interop;

using RtsConfigSettings = RTS.Web.Utils.RtsConfig.ConfigSettings;
using BaseTrade.Public.CommonServices.Contracts;
using BaseTrade.Public.CommonServices.Clients;
using ZENTANO.Common.Config;

namespace Order.Common
{
    [Serializable()]
    public partial class User : ORM.Engine.BaseObject, System.Security.Principal.IPrincipal, System.Security.Principal.IIdentity
    {
        public User()
        {
        }

        /// <summary>
        /// The DBName attribute maps the key to dbo.User with column PK_User. The current-user
        /// helpers treat an ID of 0 as "no user" (see AsUserID and IsUserEqual), so a real user is
        /// expected to have a non-zero ID.
        /// </summary>
        [DBName("dbo", "User", "PK_User")]
        public int ID
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string Post
        {
            get;
            set;
        }

        public string Phone
        {
            get;
            set;
        }

        public string EMail
        {
            get;
            set;
        }

        public bool EMailFaulted
        {
            get;
            set;
        }

        /// <summary>
        /// This list has no setter. IsInRole(string) reads its UserRole entries and ignores any
        /// link whose Role is null.
        /// </summary>
        public ChildList Roles
        {
            get;
        }

        /// <summary>
        /// AsUserDigitCertificate reads only element 0 of this list, so the order of the list
        /// decides which certificate represents the user.
        /// </summary>
        public ChildList DigitCertificates
        {
            get;
        }

        public UserType UserType
        {
            get;
            set;
        }

        /// <summary>
        /// Returns every user linked to the given role through UserRole. DISTINCT keeps one row per
        /// user even if the user has several matching links. role_id is an int, so only its decimal
        /// text is appended to the SQL. The result is typed as BaseObject, so callers cast each
        /// item to User.
        /// </summary>
        public static List<BaseObject> Пользователи_роли(int role_id)
        {
            string sSql = @"SELECT DISTINCT User.*
            FROM User
            INNER JOIN UserRole
            ON UserRole.PK_User = User.PK_User
            WHERE UserRole.PK_RoleUser = " + role_id;

            return ORM.Engine.DB.SQL<User>(sSql, new object[] { });
        }

        /// <summary>
        /// Each of these wrappers passes one fixed RtsConstants role id to Пользователи_роли and
        /// returns its list unchanged.
        /// </summary>
        public static List<BaseObject> Операторы_площадки()
        {
            return Пользователи_роли(RTS.Web.Utils.RtsConstants.RoleRegOperator_Id);
        }

        public static List<BaseObject> Операторы_обработки_писем()
        {
            return Пользователи_роли(RTS.Web.Utils.RtsConstants.RoleLetterProcessingOperator_Id);
        }

        public static List<BaseObject> Операторы_обработки_запросов_на_разъяснения_результатов_аукциона()
        {
            return Пользователи_роли(RTS.Web.Utils.RtsConstants.RoleClarificationRequestsOperator_Id);
        }

        public static List<BaseObject> Операторы_обработки_ошибок_системы()
        {
            return Пользователи_роли(RTS.Web.Utils.RtsConstants.SystemErrorProcessingOperator_Id);
        }

        public static List<BaseObject> Операторы_получение_уведомлений_о_торгах()
        {
            return Пользователи_роли(RTS.Web.Utils.RtsConstants.TradeNotificationRecepient_Id);
        }

        public static List<BaseObject> Получатели_контролирующего_органа()
        {
            return Пользователи_роли(RTS.Web.Utils.RtsConstants.SupervisoryAuthority_Id);
        }

        /// <summary>
        /// Hides the base member with a minimal path set for login: only ID and DigitCertificates,
        /// compared with the wider AllBaseAttributes below. Each read builds a new collection.
        /// </summary>
        public new static PathsCollection AllBaseAttributesForLogin
        {
            get
            {
                PathsCollection pc = new PathsCollection();
                pc.Add(BaseObject_Type.Attribute("ID"));
                pc.Add(BaseObject_Type.Attribute("DigitCertificates"));
                return pc;
            }
        }

        #region Методы для работы с правами

        /// <summary>
        /// Возвращает признак того, что есть право на добавление заказчика. 
        /// Не реагирует на наличие роли "Оператор электронной площадки""
        /// </summary>
        static public bool CanAddCustomer()
        {
            // Goes through Роль, so it returns false when there is no current user rather than
            // throwing.
            return Роль(Role.Управление_ИКД_и_госзаказчиками.ID);
        }

        static public bool CanRecalculateCalendarEventsForReduction()
        {
            return Роль(Role.Перерасчет_событий_аукциона.ID);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int SA_GetIndexByCartdType(int type)
        {
            // The SA and SA2 variants map a card type to an index in the same way; only the first
            // argument passed to SA_Право differs.
            return SA_Индекс_вида_карточки(type);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SA_Право_Чтения(int type)
        {
            // The read, write and sign wrappers pass right index 0, 1 and 2 to SA_Право. For
            // example, SA_Право_Записи(type) is SA_Право(SA, index, 1).
            return SA_Право(SA, SA_GetIndexByCartdType(type), 0);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SA_Право_Записи(int type)
        {
            return SA_Право(SA, SA_GetIndexByCartdType(type), 1);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SA_Право_Подписи(int type)
        {
            return SA_Право(SA, SA_GetIndexByCartdType(type), 2);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int SA2_GetIndexByCartdType(int type)
        {
            return SA_Индекс_вида_карточки(type);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SA2_Право_Чтения(int type)
        {
            // Same as the SA_ methods above, but checks against SA2 instead of SA, using the same
            // right indices 0, 1 and 2.
            return SA_Право(SA2, SA2_GetIndexByCartdType(type), 0);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SA2_Право_Записи(int type)
        {
            return SA_Право(SA2, SA2_GetIndexByCartdType(type), 1);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SA2_Право_Подписи(int type)
        {
            return SA_Право(SA2, SA2_GetIndexByCartdType(type), 2);
        }

        #endregion

        #region Методы для работы с текущим пользователем

        static DateTime last_update = DateTime.Now;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Order.Common.User AsUser()
        {
            // Every static current-user helper in this class ends up here. AsUser can return null
            // when no user is resolved, and callers must allow for that.
            return CurrentUser.AsUser;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Order.Common.User UserReload()
        {
            // Returns CurrentUser.AsUser, the same value that AsUser returns.
            return CurrentUser.AsUser;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsUser()
        {
            return AsUser() != null;
        }

        /// <summary>
        /// Сравнивает объект с текущим пользователем
        /// </summary>
        /// <param name="obj"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsUserEqual(BaseObject obj)
        {
            // The `is` test is false for null and for any non-User object, so those inputs return
            // false without reading an ID.
            return obj is User && IsUserEqual(((User)obj).ID);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsUserEqual(int participant_id)
        {
            // The zero check stops an anonymous session from matching an id of 0. With no current
            // user, AsUserID() is 0, so IsUserEqual(0) returns false. If the user's ID is 15,
            // IsUserEqual(15) returns true.
            return participant_id != 0 && AsUserID() == participant_id;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int AsUserID()
        {
            // Returns 0 when there is no current user, which is the sentinel IsUserEqual relies
            // on. AsUser() is evaluated twice here.
            return AsUser() == null ? 0 : AsUser().ID;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Роль(int irole)
        {
            // The null check makes this safe to call with no user logged in: the answer is then
            // false. Most of the permission helpers below delegate to it.
            return AsUser() != null && AsUser().IsInRole(irole);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DigitCertificate AsUserDigitCertificate()
        {
            // Requires a current user, because AsUser().DigitCertificates is dereferenced before
            // any null check. Returns the first certificate in the list, or a new empty
            // DigitCertificate when the list is null or empty.
            DigitCertificate c = AsUser().DigitCertificates != null && 0 < AsUser().DigitCertificates.Count
                                 ? (DigitCertificate) AsUser().DigitCertificates.List[0]
                                 : new DigitCertificate();
            return c;
        }

        #region Сертификаты

        static public CertificateInfo CertificateInfo
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Reads the value cached per principal. It returns null only when nothing is
                // cached and there is no current user.
                var info = GlobalProcessor.PrincipalTable["UserCertificateInfo"] as CertificateInfo;
                // When nothing is cached but a user exists, this builds a new CertificateInfo from
                // the user's first certificate on each read. The getter never writes it back to
                // PrincipalTable; only the setter stores a value.
                return info != null || AsUser() == null ? info : CertificateInfo.Create(AsUserDigitCertificate());
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Stores the value under the same key the getter reads, so later reads return it
                // directly instead of building one from the certificate.
                GlobalProcessor.PrincipalTable["UserCertificateInfo"] = value;
            }
        }


        #endregion

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsInOidRole(string oid)
        {
            // Reads the CertificateInfo property twice. When nothing is cached, each read may
            // build a separate CertificateInfo instance.
            return CertificateInfo != null && CertificateInfo.HasOid(oid);
        }

        #endregion 

        #region Методы для правовых проверок
        /// <summary>
        /// Пользователь с электронной подписью. Представляет собой объединение всех ролей, 
        /// за которыми стоит подписание сообщения:
        ///     Оператор,
        ///     Контролирующий орган,
        ///     Должностные лица с правом подписи
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Пользователь_с_ЭЦП()
        {
            // Short-circuits in order: the platform operator check runs first and tolerates a null
            // user. Once it is false, the next two checks call AsUser() without a null check, so a
            // current user is then required.
            return
                Роль_Оператор_ТП() ||
                Роль_Контролирующий_орган_с_ЭЦП() ||
                Пользователь_с_ЭЦП(User.AsUser())
                ;
        }

        /// <summary>
        /// 	Пользователь с полномочиями для подписи ряда документов посредством использования ЭЦП.
        /// 	Пользователь может иметь одну или несколько ролей, предусматривающих полномочия на подписание 
        /// ряда документов (Контролирующий орган, Должностное лицо с правом подписи).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Пользователь_с_ЭЦП(User user)
        {
            // The потдержка_openssl_subject_hash flag selects which of two role ids counts as the
            // signing-official role. Passing a null user throws.
            return user.IsInRole(
                            (потдержка_openssl_subject_hash
                                ? RTS.Web.Utils.RtsConstants.RoleRegCustomerOffSign_Id
                                : RTS.Web.Utils.RtsConstants.RoleRegCustomerOffSignOld_Id)
                            );
        }

        #endregion

        #region Методы роли "Контролирующий орган"

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Роль_Оператор_ТП()
        {
            // Returns false instead of throwing when there is no current user, unlike most other
            // parameterless role checks in this region.
            return AsUser() != null && Роль_Оператор_ТП(AsUser());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Роль_Оператор_ТП(User user)
        {
            return user.IsInRole(ZENTANO.Common.RtsConstants.RoleRegOperator_Id) ||
                   user.IsInRole(ZENTANO.Common.RtsConstants.RoleRegOperator_Id);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Роль_Контролирующий_орган()
        {
            // Requires a current user; AsUser() is dereferenced directly.
            return AsUser().IsInRole(ZENTANO.Common.RtsConstants.SupervisoryAuthority_Id);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Роль_Контролирующий_орган(User user)
        {
            return user.IsInRole(ZENTANO.Common.RtsConstants.SupervisoryAuthority_Id);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Роль_Добавление_пользователей_заказчика()
        {
            // True if the current user is either a supervisory-authority administrator or an
            // authorised specialist. Both of those checks also require the signing role.
            return
                Роль_Контролирующий_орган_Администратор() ||
                Роль_Контролирующий_орган_Уполномоченный_специалист();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Роль_Добавление_пользователей_заказчика(User user)
        {
            // The same rule as the parameterless version, applied to the given user instead of the
            // current one.
            return
                Роль_Контролирующий_орган_Администратор(user) ||
                Роль_Контролирующий_орган_Уполномоченный_специалист(user);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Роль_Контролирующий_орган_с_ЭЦП()
        {
            // Requires a current user. The role checked is the constant RoleRegCustomerOffSign_Id
            // from ZENTANO.Common, regardless of the openssl flag used in
            // Пользователь_с_ЭЦП(User).
            bool flag = AsUser().IsInRole(ZENTANO.Common.RtsConstants.RoleRegCustomerOffSign_Id);
            return flag;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Роль_Контролирующий_орган_с_ЭЦП(User user)
        {
            return user.IsInRole(ZENTANO.Common.RtsConstants.RoleRegCustomerOffSign_Id);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Роль_Контролирующий_орган_Администратор()
        {
            // Both conditions must hold: the admin role alone is not enough without the signing
            // role. A user with RoleRegCustomerAdmin_Id but no RoleRegCustomerOffSign_Id gets
            // false.
            return AsUser().IsInRole(ZENTANO.Common.RtsConstants.RoleRegCustomerAdmin_Id) &&
                   Роль_Контролирующий_орган_с_ЭЦП();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Роль_Контролирующий_орган_Администратор(User user)
        {
            return user.IsInRole(ZENTANO.Common.RtsConstants.RoleRegCustomerAdmin_Id) &&
                   Роль_Контролирующий_орган_с_ЭЦП(user);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Роль_Контролирующий_орган_Уполномоченный_специалист()
        {
            // Same pairing as the administrator check, but with RoleRegCustomer_Id: the specialist
            // role counts only together with the signing role.
            return AsUser().IsInRole(ZENTANO.Common.RtsConstants.RoleRegCustomer_Id) &&
                   Роль_Контролирующий_орган_с_ЭЦП();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Роль_Контролирующий_орган_Уполномоченный_специалист(User user)
        {
            // Instance form of the specialist check; it evaluates both roles on the supplied user.
            return user.IsInRole(ZENTANO.Common.RtsConstants.RoleRegCustomer_Id) &&
                   Роль_Контролирующий_орган_с_ЭЦП(user);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Роль_Выступать_от_имени_ФАС()
        {
            // Requires a current user and checks a single role id, with no signing-role condition.
            return AsUser().IsInRole(ZENTANO.Common.RtsConstants.RoleRegCustomerFacialStand_Id);
        }

        #endregion

        #region Операция доступа к просмотру списка запросов на разъяснение результатов торгов

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool HasAccessToRequestForContractTermination()
        {
            // Delegates to Роль, so it is false with no current user. The same holds for the two
            // checks that follow.
            return Роль(Role.Рассмотрение_расторжений_контрактов.ID);
        }
        #endregion

        #region Есть доступ к операциям с записями о проведенных операциях по приему/перечислению денежных средств/авансу.

        ///  Операции с записями о проведенных операциях по приему/перечислению денежных средств/авансу (p&f 2.0)  сейчас
        ///  выполняют пользователи с ролью Бухгалтерия ТП, но не в контексте представления, выполняющего роль,
        ///  поэтому выбрано название "может".
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool CanOperateWithAccountTransactionInfos()
        {
            return Роль(Role.Зачисление_и_снятие_средств.ID);
        }
        #endregion

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool CanRecomputeContractPrices() => Роль(Role.Пересчет_цен_контрактов_с_учетом_преференций.ID);

        #region интерфейс System.Security.Principal.IPrincipal

        public bool IsAuthenticated
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Any User instance reports itself as authenticated; this does not depend on its
                // state.
                return true;
            }
        }

        public System.Security.Principal.IIdentity Identity
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // The object is its own identity, so Identity.Name and the other IIdentity members
                // come from this same instance.
                return this;
            }
        }

        public string AuthenticationType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // A fixed string returned for every user.
                return "NTMLSP";
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsInRole(string role)
        {
            // Matching uses the string == operator, which is ordinal and case-sensitive, against
            // Role.Name. A null role returns false before the list is scanned.
            return role != null && Roles.OfType<UserRole>().Any(link => link.Role != null && link.Role.Name == role);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsInRole(int iRole)
        {
            // Unlike the string overload, this does not read this object's Roles list. It returns
            // true when the Subject.Roles indexer gives a non-null entry for the id.
            return Subject.Roles[iRole] != null;
        }

        #endregion

        /// <summary>
        /// Hides the base member with the full attribute set. Each name is resolved through
        /// BaseObject_Type.Attribute, and each read builds a new collection.
        /// </summary>
        public static new PathsCollection AllBaseAttributes
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                PathsCollection pc = new PathsCollection();
                foreach (var name in new[] { "ID", "Name", "Post", "Phone", "EMail", "EMailFaulted", "UserType", "Login", "FirstName", "SecondName", "SurName", "Participant" })
                    pc.Add(BaseObject_Type.Attribute(name));
                return pc;
            }
        }

        
    }
}
