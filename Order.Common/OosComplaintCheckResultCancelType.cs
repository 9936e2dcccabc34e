/*
 * Holds a serializable kind of cancellation for inspection documents, with a byte ID, a name and a
 * description, and lists those three property names as its attribute paths.
 */
using System;

using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Виды отмены документов по проверкам
    /// </summary>
    [Serializable]
    public class OosComplaintCheckResultCancelType : BaseObject
    {
        /// <summary>
        /// Marked new, so reading this static property through this type hides the base class
        /// member of the same name.
        /// </summary>
        public static new PathsCollection AllBaseAttributes
        {
            get
            {
                #region неиспользуемый инициализатор
                // Each get builds a fresh collection, so a caller that edits the result does not
                // change what later callers receive.
                PathsCollection paths = new PathsCollection();

                paths.Add("ID");
                paths.Add("Name");
                paths.Add("Description");
                #endregion неиспользуемый инициализатор
                
                return paths;
            }
        }

        /// <summary>
        /// ID
        /// </summary>
        public new Byte ID { get; set; }

        /// <summary>
        /// Название
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Описание
        /// </summary>
        public string Description { get; set; }
    }
}
