using log4net;
using ORM.Engine;

namespace Order.Common.Documents.Generating
{
    public abstract partial class MSWordDocumentGenerator
    {
        /// <summary>The generators' debug log (fields left unfilled).</summary>
        private static readonly ILog Logger = LogManager.GetLogger(typeof(MSWordDocumentGenerator));

        /// <summary>
        /// Выбирает объект доменной модели по идентификатору. The base generator knows no entity type, so it
        /// selects nothing; derived generators load their object.
        /// </summary>
        /// <param name="primaryKey">Идентификатор объекта.</param>
        /// <returns>Объект доменной модели.</returns>
        protected virtual BaseObject SelectDataObject(object primaryKey)
        {
            return null;
        }
    }
}
