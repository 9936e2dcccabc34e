using ORM.Engine;
using Word=Microsoft.Office.Interop.Word;

namespace Order.Common.Documents.Generating
{
    using Word = Microsoft.Office.Interop.Word;
    /// <summary>
    /// Это поля, для которых необходимо получать значения из пути
    /// </summary>    
    public class PathField : Field
    {
        #region Свойства
        /// <summary>
        /// Путь к тому значению в объекте, которое нужно получить
        /// </summary>
        protected Path Path { get; private set; }
        #endregion

        #region Переопределенные методы
        /// <summary>
        /// The result is whatever the path returns, including null, and it is not converted.
        /// </summary>
        public override object GetValue(BaseObject baseObject, Word.Field mswordField)
        {
            return this.Path.GetValue(baseObject);
        }
        #endregion
    }
}
