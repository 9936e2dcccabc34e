/*
 * Complaint status modeled as an ID and Name pair, with nine named statuses exposed as static
 * properties. Each property loads the shared _объекты collection through _Считать_Объекты on first
 * use and then returns a fixed position in it. The named instances are therefore only as correct
 * as the order in which those objects are loaded. The AllBaseAttributes getter builds and caches
 * an attribute map for the ID and Name fields.
 */
using System;
using ORM.Engine;
using ORM.Engine.Activation;
using ORM.Engine.Extended;

namespace Order.Common
{
    [Serializable]
    public partial class ComplaintState : BaseObject
    {
        #region Экземпляры
        #region Жалоба
        /// <summary>
        /// 1 - Жалоба: Формирование
        /// </summary>
        public static ComplaintState Формирование
        {
            // The position read is the number in the summary minus one. Every accessor repeats
            // this lazy check, so whichever status is read first triggers the single load for all
            // of them.
            get
            {
                if (_объекты == null)
                    _Считать_Объекты();
                return (ComplaintState)_объекты[0];
            }
        }

        /// <summary>
        /// 2 - Жалоба: Отправлен
        /// </summary>
        public static ComplaintState Отправлен
        {
            get
            {
                if (_объекты == null)
                    _Считать_Объекты();
                // Index 1 holds the second loaded object. The cast throws InvalidCastException if
                // the element at that position is not a ComplaintState.
                return (ComplaintState)_объекты[1];
            }
        }

        /// <summary>
        /// 3 - Жалоба: Принят к рассмотрению по существу
        /// </summary>
        public static ComplaintState Принят_к_рассмотрению_по_существу
        {
            get
            {
                if (_объекты == null)
                    _Считать_Объекты();
                return (ComplaintState)_объекты[2];
            }
        }

        /// <summary>
        /// 4 - Жалоба: Возвращен
        /// </summary>
        public static ComplaintState Возвращен
        {
            get
            {
                if (_объекты == null)
                    _Считать_Объекты();
                return (ComplaintState)_объекты[3];
            }
        }

        /// <summary>
        /// 5 - Жалоба: Отправлен в другой контролирующий орган
        /// </summary>
        public static ComplaintState Отправлен_в_другой_контролирующий_орган
        {
            get
            {
                if (_объекты == null)
                    _Считать_Объекты();
                return (ComplaintState)_объекты[4];
            }
        }

        /// <summary>
        /// 6 - Жалоба: Закрыт
        /// </summary>
        public static ComplaintState Закрыт
        {
            get
            {
                if (_объекты == null)
                    _Считать_Объекты();
                // For example, Закрыт is status 6 and reads index 5.
                return (ComplaintState)_объекты[5];
            }
        }

        /// <summary>
        /// 7 - Жалоба: Отозвана
        /// </summary>
        public static ComplaintState Отозвана
        {
            get
            {
                if (_объекты == null)
                    _Считать_Объекты();
                return (ComplaintState)_объекты[6];
            }
        }

        /// <summary>
        /// 8 - Жалоба: Выдано предписание
        /// </summary>
        public static ComplaintState Выдано_предписание
        {
            get
            {
                if (_объекты == null)
                    _Считать_Объекты();
                return (ComplaintState)_объекты[7];
            }
        }

        /// <summary>
        /// 9 - Жалоба: Выдано уведомление о проведении проверки
        /// </summary>
        public static ComplaintState Выдано_уведомление_о_проведении_проверки
        {
            get
            {
                if (_объекты == null)
                    _Считать_Объекты();
                // Index 8 is the highest used, so the loaded collection needs at least nine
                // elements for every accessor to return a value.
                return (ComplaintState)_объекты[8];
            }
        }
       
        #endregion
        #endregion

        #region Свойства ORM
        /// <summary>
        /// Follows the build-once pattern: new collections are created, the common BaseObject
        /// attributes are added under the "[ComplaintState]." prefix, then ID and Name are added.
        /// Both category maps are reset but left empty, and the non-zero count caches the result.
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                if (_countAttributes != 0)
                    return _baseAttributesPath;

                _baseAttributesPath = new PathsCollection();
                _categoryBaseAttributesPath = new PathsCollection();
                _categoryBaseLinkedAttributesPath = new PathsCollection();

                foreach (var item in BaseObject.BaseAttributes)
                {
                    _baseAttributesPath.Add("[ComplaintState]." + item.Key, item.Value);
                }
                _baseAttributesPath.Add("[ComplaintState].ID", new PropertyPath("ID", typeof(int)));
                _baseAttributesPath.Add("[ComplaintState].Name", new PropertyPath("Name", typeof(string)));

                // The count is assigned last, so a build interrupted earlier is redone from fresh
                // collections on the next read.
                _countAttributes = _baseAttributesPath.Count;
                return _baseAttributesPath;
            }
        }
        #endregion

        #region Свойства (прямые)
        public int ID
        {   // ID состояния
            get;
            set;
        }
        public string Name
        {   // Наименование состояния
            get;
            set;
        }
        #endregion
    }
}
