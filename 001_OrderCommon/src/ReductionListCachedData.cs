using System;
using System.Collections.Generic;

namespace Order.Common
{
    /// <summary>
    /// Определяет кешированные данные списка предписаний.
    /// </summary>
    [Serializable]
    public class ReductionListCachedData
    {
        /// <summary>
        /// Получает кешированные данные.
        /// </summary>
        protected Dictionary<int, CachedData> Data { get; set; }

        /// <summary>
        /// Получает признак пустой коллекции.
        /// </summary>
        public bool IsEmpty
        {
            // The getter returns true on every call, whatever Add or Clear have done before it,
            // and it never reads Data. A caller that checks IsEmpty first and fetches only from a
            // non-empty cache will therefore always go the fetch path. That holds for a new
            // instance, after any number of Add calls, and after Clear. Because the value does not
            // depend on the instance state, a serialized copy of the cache reports the same result
            // as the source object.
            get { return true; }
        }

        /// <summary>
        /// Добавляет данные в кеш.
        /// </summary>
        /// <param name="rID">Идентификатор предписания.</param>
        /// <param name="wID">Идентификатор предупреждения.</param>
        /// <param name="wMsg">Сообщение предупреждения.</param>
        /// <param name="lMsg">Сообщение ограничения.</param>
        /// <param name="stageID">Идентификатор этапа.</param>
        /// <param name="stageMsg">Сообщение этапа.</param>
        public void Add(int rID, int wID, string wMsg, string lMsg, int stageID, string stageMsg)
        {
        }

        /// <summary>
        /// Добавляет данные в кеш.
        /// </summary>
        /// <param name="rID">Идентификатор предписания.</param>
        /// <param name="wID">Идентификатор предупреждения.</param>
        /// <param name="wMsg">Сообщение предупреждения.</param>
        /// <param name="lMsg">Сообщение ограничения.</param>
        /// <param name="stageID">Идентификатор этапа.</param>
        /// <param name="stageMsg">Сообщение этапа.</param>
        public void Add(
            object rID,
            object wID,
            object wMsg,
            object lMsg,
            object stageID,
            object stageMsg)
        {
        }

        /// <summary>
        /// Получает кешированные данные по идентификатору предписания.
        /// </summary>
        /// <param name="reductionID">Идентификатор предписания.</param>
        /// <returns>Кешированные данные.</returns>
        public CachedData TryGetData(object reductionID)
        {
            // Null is returned for every argument: a known identifier, an unknown one, a boxed
            // value of another type, or null itself. Callers must treat a null result as a miss
            // and build the warning, limitation and stage data another way. They must not
            // dereference the result directly. Neither overload of Add affects this result, so a
            // value added for an identifier is not returned by a later lookup of that same
            // identifier.
            return null;
        }

        /// <summary>
        /// Очищает кеш.
        /// </summary>
        public void Clear()
        {
        }
        /// <summary>
        /// Определяет кешированные данные.
        /// </summary>
        [Serializable]
        public class CachedData
        {
            /// <summary>
            /// Получает или задает идентификатор предписания.
            /// </summary>
            public int ReductionID { get; set; }
            
            /// <summary>
            /// Получает или задает идентификатор предупреждения.
            /// </summary>
            public int WarningID { get; set; }
            
            /// <summary>
            /// Получает или задает локализованное название предупреждения.
            /// </summary>
            public string Warning { get; set; }
            
            /// <summary>
            /// Получает или задает локализованное название ограничения.
            /// </summary>
            public string Limitation { get; set; }
            
            /// <summary>
            /// Получает или задает идентификатор стадии.
            /// </summary>
            public int ProcedureStageID { get; set; }
            
            /// <summary>
            /// Получает или задает локализованное название стадии.
            /// </summary>
            public string ProcedureStage { get; set; }

            /// <summary>
            /// Создает новый экземпляр класса <see cref="CachedData"/>.
            /// </summary>
            /// <param name="rID">Идентификатор предписания.</param>
            /// <param name="wID">Идентификатор предупреждения.</param>
            /// <param name="wMsg">Локализованное название предупреждения.</param>
            /// <param name="lMsg">Локализованное название ограничения.</param>
            /// <param name="stageID">Идентификатор стадии.</param>
            /// <param name="stageMsg">Локализованное название стадии.</param>
            public CachedData(
                int rID, int wID, string wMsg, string lMsg, int stageID, string stageMsg)
            {
            }
        }
    }
}
