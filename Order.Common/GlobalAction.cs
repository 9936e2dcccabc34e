/*
 * Defines a persisted action record and registers a handler that runs its follow-up work by the
 * record's ObjectType. Init adds OnDeleteAction to EventsCenter.PreActionList, keyed by the
 * GlobalAction type, so the handler has no effect until Init has run. For "ИСПД_ZAKUPKI_BACKUP"
 * the id comes from Comment. For "ПРАВИЛА_ЭП" it comes from ObjectID. Any other ObjectType does
 * nothing.
 */
using System;
using ORM.Engine;

namespace Order.Common
{
    [Serializable]
    public class GlobalAction : BaseObject
    {
        public static void Init()
        {
            // Registration is what ties the handler to this type, so Init must run before any
            // GlobalAction is processed.
            EventsCenter.PreActionList.Add(new SomeMethodHolder() { ActionVoid = OnDeleteAction, МойТип = typeof(GlobalAction) });
        }

        private static void OnDeleteAction(BaseObject obj)
        {
            var go = (GlobalAction)obj;
            if (go.ObjectType == "ИСПД_ZAKUPKI_BACKUP") {
                // int.Parse throws on a null or non-numeric Comment, so this branch needs Comment
                // to hold a plain integer.
                int id = int.Parse(go.Comment);
                Zakupki.Common.ИСПД_документ.Zakupki_DeleteByAction(obj.Engine, id);
            } else if (go.ObjectType == "ПРАВИЛА_ЭП") {
                RightsRule rr = (RightsRule)obj.Engine.GetObjectByID(typeof(RightsRule), go.ObjectID);
                // A missing rule or null Rights ends the handler, so such a rule is left
                // undeleted.
                if (rr == null || rr.Rights == null) return;
                // Each Right is detached before the rule is deleted, so no Right stays linked to
                // the removed rule.
                foreach (Right r in rr.Rights) r.Unlink_RIGHTS_RULE();
                obj.Engine.DeleteObjectByID(typeof(RightsRule), go.ObjectID);
            }
        }

        #region Свойства

        /// <summary> Идентификатор </summary>
        public int ID
        {
            get;
            set;
        }
        /// <summary>
        /// Read only by the "ПРАВИЛА_ЭП" branch, as the RightsRule id.
        /// </summary>
        public int ObjectID
        {
            get;
            set;
        }
        public string ObjectType
        {
            get;
            set;
        }
        public string Type
        {
            get;
            set;
        }
        /// <summary>
        /// Read as an integer id by the "ИСПД_ZAKUPKI_BACKUP" branch.
        /// </summary>
        public string Comment
        {
            get;
            set;
        }
        /// <summary> Дата </summary>
        public DateTime Date
        {
            get;
            set;
        }

        /// <summary> Пользователь </summary>
        public User User
        {
            get;
            set;
        }

        /// <summary> Компания, учрдивщая обработку </summary>
        public Customer Customer
        {
            get;
            set;
        }

        /// <summary> ЭП</summary>
        public Byte[] Signature
        {
            get;
            set;
        }
        /// <summary> Компания, совершившая действие </summary>
        public Participant Participant
        {
            get;
            set;
        }

        #endregion
    }
}
