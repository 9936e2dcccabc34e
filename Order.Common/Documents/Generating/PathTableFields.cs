using System.Collections.Generic;
using ORM.Engine;

namespace Order.Common.Documents.Generating
{
    /// <summary>
    /// Класс для получения значений из таблицы, где каждый столбец - это поле, а строки берутся по Путю из объекта, переданному в метод GetValue
    /// </summary>    
    public class PathTableFields : TableFields
    {
        #region Свойства
        protected Path Path { get; private set; }
        #endregion

        #region Переопределенные методы
        /// <summary>
        /// The path value must implement IEnumerable&lt;BaseObject&gt;, otherwise the cast throws.
        /// </summary>
        public override IEnumerable<BaseObject> GetValue(BaseObject baseObject)
        {
            // These objects become the table rows, one per element.
            return (IEnumerable<BaseObject>)this.Path.GetValue(baseObject);
        }
        #endregion
    }
}
