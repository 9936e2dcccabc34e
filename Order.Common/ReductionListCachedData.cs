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
            get { return Data == null || Data.Count == 0; }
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
            if (Data == null)
                Data = new Dictionary<int, CachedData>();
            // Данные предписания, добавленные повторно, заменяют прежние.
            Data[rID] = new CachedData(rID, wID, wMsg, lMsg, stageID, stageMsg);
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
            // Значения приходят из строк выборки: DBNull и null дают 0 или null.
            Add(ToInt(rID), ToInt(wID), ToText(wMsg), ToText(lMsg), ToInt(stageID), ToText(stageMsg));
        }

        private static int ToInt(object value)
        {
            return value == null || value is DBNull ? 0 : Convert.ToInt32(value);
        }

        private static string ToText(object value)
        {
            return value == null || value is DBNull ? null : value.ToString();
        }

        /// <summary>
        /// Получает кешированные данные по идентификатору предписания.
        /// </summary>
        /// <param name="reductionID">Идентификатор предписания.</param>
        /// <returns>Кешированные данные.</returns>
        public CachedData TryGetData(object reductionID)
        {
            // Null is a miss: an identifier that was not added, or null/DBNull. Callers build the
            // warning, limitation and stage data another way then.
            CachedData data;
            if (Data == null || reductionID == null || reductionID is DBNull)
                return null;
            return Data.TryGetValue(Convert.ToInt32(reductionID), out data) ? data : null;
        }

        /// <summary>
        /// Очищает кеш.
        /// </summary>
        public void Clear()
        {
            if (Data != null)
                Data.Clear();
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
                ReductionID = rID;
                WarningID = wID;
                Warning = wMsg;
                Limitation = lMsg;
                ProcedureStageID = stageID;
                ProcedureStage = stageMsg;
            }
        }
    }
}
