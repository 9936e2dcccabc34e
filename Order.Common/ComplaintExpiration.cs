/*
 * Entity record for a complaint deadline. Its plain properties hold the complaint, the complaint
 * action, the responsible party, the required and actual end dates and the days overdue. The
 * static AllBaseAttributes getter builds, on first read, a map from bracketed keys to property
 * paths that reach this object's own fields and its linked objects, and returns the cached map
 * afterwards. Creation and date updates are handed on: Create filters the violator by type,
 * CreateForSupervisoryAuthority passes object states and the violator's ID to
 * ComplaintExpiration2.Create, and Обновить_срок_нарушения passes the instance to
 * ComplaintExpiration2.
 */
using System;
using System.ServiceModel;
using System.Xml.Serialization;
using ORM.Engine;
using ORM.Engine.Extended;

namespace Order.Common
{
    [Serializable]
    public partial class ComplaintExpiration : BaseObject
    {
        #region Свойства ORM

        /// <summary>
        /// Builds the attribute maps on first read and then caches them. _countAttributes stays 0
        /// until the last step, so a non-zero count is what marks the maps as built, and every
        /// later read returns the same _baseAttributesPath instance.
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                if (_countAttributes != 0)
                    return _baseAttributesPath;
                // All three collections are replaced with new empty ones before filling. A build
                // that throws part way therefore leaves the count at 0, and the next read starts
                // again from empty collections instead of adding onto a partial map. The linked
                // collection stays empty in this class.
                _baseAttributesPath = new PathsCollection();
                _categoryBaseAttributesPath = new PathsCollection();
                _categoryBaseLinkedAttributesPath = new PathsCollection();


                // Every common BaseObject attribute is copied under this class's prefix with the
                // same path value; for example, a base key K becomes "[ComplaintExpiration].K".
                foreach (var item in BaseObject.BaseAttributes)
                {
                    _baseAttributesPath.Add("[ComplaintExpiration]." + item.Key, item.Value);
                }
                _baseAttributesPath.Add("[ComplaintExpiration].ID", new PropertyPath("ID", typeof(int)));
                _baseAttributesPath.Add("[ComplaintExpiration].Type", new PropertyPath("Type", typeof(int)));

                // Nested PropertyPath values describe a walk from this object: here the Complaint
                // property, then that complaint's int ID. In the key, the linked type's bracketed
                // name comes first and this type comes after it.
                _baseAttributesPath.Add("[Complaint].[ComplaintExpiration].ID", new PropertyPath("Complaint", new PropertyPath("ID", typeof(int))));
                _baseAttributesPath.Add("[ComplaintExpiration].InfractorName", new PropertyPath("InfractorName", typeof(string)));
                _baseAttributesPath.Add("[ComplaintExpiration].InfractorType", new PropertyPath("InfractorType", typeof(string)));
                _baseAttributesPath.Add("[ComplaintExpiration].InfractorID", new PropertyPath("InfractorID", typeof(int)));

                _baseAttributesPath.Add("[ComplaintExpiration].RequiredEndDate", new PropertyPath("RequiredEndDate", typeof(DateTime)));
                _baseAttributesPath.Add("[ComplaintExpiration].RealEndDate", new PropertyPath("RealEndDate", typeof(DateTime)));
                _baseAttributesPath.Add("[ComplaintExpiration].NumberDaysOverdue", new PropertyPath("NumberDaysOverdue", typeof(int)));


                // The key for the Reduction link carries extra bracketed segments, but the path
                // itself is only Reduction followed by ID.
                _baseAttributesPath.Add("[Deadline].[Order].Reduction.[ComplaintExpiration].ID", new PropertyPath("Reduction", new PropertyPath("ID", typeof(int))));
                // This key's first segment is [Comment], yet its path is the flat Date property of
                // this object, with no intermediate link.
                _baseAttributesPath.Add("[Comment].[ComplaintExpiration].Date", new PropertyPath("Date", typeof(DateTime)));



                _baseAttributesPath.Add("[ComplaintAction].[ComplaintExpiration].ID", new PropertyPath("ComplaintAction", new PropertyPath("ID", typeof(int))));
                _baseAttributesPath.Add("[ComplaintAction].[ComplaintExpiration].BasketID", new PropertyPath("ComplaintAction", new PropertyPath("BasketID", typeof(int))));

                _baseAttributesPath.Add("[Document].[ComplaintAction].[ComplaintExpiration].ID", new PropertyPath("ComplaintAction", new PropertyPath("Document", new PropertyPath("ID", typeof(int)))));
                _baseAttributesPath.Add("[Document].[ComplaintAction].[ComplaintExpiration].Name", new PropertyPath("ComplaintAction", new PropertyPath("Document", new PropertyPath("Name", typeof(string)))));

                _baseAttributesPath.Add("[Document].[ComplaintAction].[ComplaintExpiration].State", new PropertyPath("ComplaintAction", new PropertyPath("Document", new PropertyPath("State", typeof(DocumentState)))));
                _baseAttributesPath.Add("[Document].[ComplaintAction].[ComplaintExpiration].StateID", new PropertyPath("ComplaintAction", new PropertyPath("Document", new PropertyPath("StateID", typeof(int)))));

                // The outer path name here is a dotted chain, ComplaintAction.Document, followed
                // by AuthorUser. The key calls that author user [Initiator].
                _baseAttributesPath.Add("[Initiator].[Document].[ComplaintAction].[ComplaintExpiration].ID", new PropertyPath("ComplaintAction.Document", new PropertyPath("AuthorUser", new PropertyPath("ID", typeof(int)))));
                _baseAttributesPath.Add("[Initiator].[Document].[ComplaintAction].[ComplaintExpiration].Name", new PropertyPath("ComplaintAction.Document", new PropertyPath("AuthorUser", new PropertyPath("Name", typeof(string)))));
                _baseAttributesPath.Add("[Initiator].[Document].[ComplaintAction].[ComplaintExpiration].Position", new PropertyPath("ComplaintAction.Document", new PropertyPath("AuthorUser", new PropertyPath("Position", typeof(string)))));
                _baseAttributesPath.Add("[Initiator].[Document].[ComplaintAction].[ComplaintExpiration].FullName", new PropertyPath("ComplaintAction.Document", new PropertyPath("AuthorUser", new PropertyPath("FullName", typeof(string)))));

                // Organization fields go one level deeper, through AuthorUser.Organization. The
                // OrganizationName key reads the organization's LegalName.
                _baseAttributesPath.Add("[Initiator].[Document].[ComplaintAction].[ComplaintExpiration].OrganizationID", new PropertyPath("ComplaintAction.Document", new PropertyPath("AuthorUser", new PropertyPath("Organization", new PropertyPath("ID", typeof(int))))));
                _baseAttributesPath.Add("[Initiator].[Document].[ComplaintAction].[ComplaintExpiration].OrganizationName", new PropertyPath("ComplaintAction.Document", new PropertyPath("AuthorUser", new PropertyPath("Organization", new PropertyPath("LegalName", typeof(string))))));

                // The DockRight key resolves to the document's Actions property, which is typed
                // DocumentActions.
                _baseAttributesPath.Add("[Document].[ComplaintAction].[ComplaintExpiration].DockRight", new PropertyPath("ComplaintAction", new PropertyPath("Document", new PropertyPath("Actions", typeof(DocumentActions)))));

                // Six SupervisoryAuthority entries reach into the User held in that property: its
                // ID, Login, FirstName, LastName, MiddleName and Position.
                _baseAttributesPath.Add("[SupervisoryAuthority].[ComplaintExpiration].ID", new PropertyPath("SupervisoryAuthority", new PropertyPath("ID", typeof(int))));
                _baseAttributesPath.Add("[SupervisoryAuthority].[ComplaintExpiration].Login", new PropertyPath("SupervisoryAuthority", new PropertyPath("Login", typeof(string))));
                _baseAttributesPath.Add("[SupervisoryAuthority].[ComplaintExpiration].FirstName", new PropertyPath("SupervisoryAuthority", new PropertyPath("FirstName", typeof(string))));
                _baseAttributesPath.Add("[SupervisoryAuthority].[ComplaintExpiration].LastName", new PropertyPath("SupervisoryAuthority", new PropertyPath("LastName", typeof(string))));
                _baseAttributesPath.Add("[SupervisoryAuthority].[ComplaintExpiration].MiddleName", new PropertyPath("SupervisoryAuthority", new PropertyPath("MiddleName", typeof(string))));
                _baseAttributesPath.Add("[SupervisoryAuthority].[ComplaintExpiration].Position", new PropertyPath("SupervisoryAuthority", new PropertyPath("Position", typeof(string))));
                // The category map receives only the common BaseObject attributes, each key
                // prefixed with "[Deadline." and no closing bracket; for example, K becomes
                // "[Deadline.K". None of this class's own fields are added to it.
                foreach (var item in BaseObject.BaseAttributes)
                {
                    _categoryBaseAttributesPath.Add("[Deadline." + item.Key, item.Value);
                }


                // Setting the count last is what turns the cache on. The count is always non-zero
                // here, because at least the ID and Type entries were added above.
                _countAttributes = _baseAttributesPath.Count;
                return _baseAttributesPath;
            }
        }

      
        #endregion

        #region Свойства (прямые)

        public Int32 ID
        {   // ID объекта   
            get;
            set;
        }
        public Complaint Complaint
        {   // Жалоба  
            get;
            set;
        }
        public ComplaintAction ComplaintAction
        {   // Действие с жалобой 
            get;
            set;
        }
        public User SupervisoryAuthority
        {   // Орган, рассматривавший жалобу на действия с жалобой 
            get;
            set;
        }
        public Reduction Reduction
        {   // Решение о снижении срока устранения
            get;
            set;
        }
        public String InfractorName
        {   // Наименование ответственного за устранение

            get;
            set;
        }
        public String InfractorType
        {   // Наименование типа ответственного за устранение

            get;
            set;
        }
        public Int32 InfractorID
        {  // ID нарушителя
            get;
            set;
        }
        public DateTime RequiredEndDate
        {   // Необходимо исполнить
            get;
            set;
        }
        public DateTime RealEndDate
        {   // Фактически исполнено
            get;
            set;
        }
        public Int32 NumberDaysOverdue
        {   // Просрочка в днях
            get;
            set;
        }

        public ExpirationType Type
        {   // Тип задачи просрочки на устранение нарушений
            get;
            set;
        }
        public DateTime Date
        {   // Дата комментария
            get;
            set;
        }
        public String Comment
        {   // Комментарий
            get;
            set;
        }
        #endregion

        #region методы класса CreateController
        /// <summary>
        ///  Создать срок устранения нарушения и задачу на нарушителя.
        /// </summary>
        /// <param name="requiredEndDate"> Дата, когда выявленное НСО, ошибка обязано быть устранено.</param>
        /// <param name="type">Тип задачи просрочки на устранение нарушений.</param>
        /// <param name="нарушитель">Заказчик или Поставщик.</param>
        /// <returns> Созданный срок устранения нарушения.</returns>
        public static ComplaintExpiration Create(DateTime requiredEndDate, int type, BaseObject нарушитель)
        {
            // Only a User violator is handled. Any other BaseObject, and a null argument (for
            // which the is test is false), makes the method return null without creating anything.
            if (нарушитель is User)
                return ComplaintExpiration.CreateForSupervisoryAuthority(requiredEndDate, type, (User)нарушитель);
            return null;
        }


        /// <summary> 
        /// Создать срок устранения нарушения и задачу на нарушителя.
        /// </summary>
        /// <param name="requiredEndDate"> Дата, когда выявленное НСО, ошибка обязано быть устранено.</param>
        /// <param name="type">Тип задачи просрочки на устранение нарушений.</param>
        /// <param name="нарушитель">Контролирующий орган.</param>
        /// <returns> Созданный срок устранения нарушения.</returns>
        public static ComplaintExpiration CreateForSupervisoryAuthority(DateTime requiredEndDate, int type,
                                                                         User нарушитель)
        {
            // Returns null when User is null. Otherwise it builds a two-element array of
            // User.ObjectState followed by the violator's ObjectState, passes it with the date,
            // the type and the violator's ID to ComplaintExpiration2.Create, and returns that
            // result unchanged. The violator must be non-null, because its ObjectState and ID are
            // read directly; Create guarantees this, since null fails its is User test.
            return (User == null) ? null : ComplaintExpiration2.Create(new[]
                {
                    User.ObjectState,
                    нарушитель.ObjectState
                }, requiredEndDate, type, нарушитель.ID);
        }

        #endregion

        #region Методы прикладные

        /// <summary>
        /// Обновить срок устранения нарушения. Фактическая дата исполнения задачи.
        /// </summary>
        /// <param name="дата_исполнения"></param>
        public void Обновить_срок_нарушения(DateTime? дата_исполнения)
        {
            // The update is delegated: ComplaintExpiration2 receives this instance's ObjectStates,
            // the instance itself and the completion date, so a null date is passed on as null.
            ComplaintExpiration2.Обновить_срок_нарушения(ObjectStates, this, дата_исполнения);
        }
        #endregion
    }
}
