using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    public partial class ComplaintState
    {
        /// <summary>
        /// Идентификатор состояния "Жалоба: Формирование": the one state in which a complaint may still be saved unsigned.
        /// </summary>
        public const int IdentComplaintStateСформирована = 1;

        /// <summary>
        /// The stored states in the order of their numbers (ID), as the named properties index them.
        /// </summary>
        private static BaseObject[] _объекты;

        private static PathsCollection _baseAttributesPath;
        private static PathsCollection _categoryBaseAttributesPath;
        private static PathsCollection _categoryBaseLinkedAttributesPath;
        private static int _countAttributes;

        /// <summary>
        /// Путь к наименованию состояния.
        /// </summary>
        public static PropertyPath AtComplaintStateStateName
        {
            get { return new PropertyPath("Name", typeof(string)); }
        }

        /// <summary>
        /// Идентификатор состояния: its number in the list above.
        /// </summary>
        public int Ident
        {
            get { return ID; }
        }

        /// <summary>
        /// Reads the stored states ordered by number.
        /// </summary>
        private static void _Считать_Объекты()
        {
            _объекты = SearchByAttributes<ComplaintState>().OrderBy(o => o.ID).ToArray();
        }
    }
}
