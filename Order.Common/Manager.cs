using System;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Доступ к справочникам, хранящимся в хранилище объектов.
    /// </summary>
    public class Manager
    {
        private static readonly Manager _instance = new Manager();

        public static Manager GetInstance()
        {
            return _instance;
        }

        /// <summary>Справочники</summary>
        public ManagerObjects Objects { get; } = new ManagerObjects();
    }

    /// <summary>
    /// Справочники, доступные через Manager
    /// </summary>
    public class ManagerObjects
    {
        public LookupTable<LotParticipantStatus> LotParticipantStatus { get; } = new LookupTable<LotParticipantStatus>();
    }

    /// <summary>
    /// Справочник одного типа: строки ищутся по коду (атрибут Code, а без него - идентификатор).
    /// </summary>
    public partial class LookupTable<T> where T : BaseObject
    {
        /// <summary>Строка справочника с данным кодом, null если её нет</summary>
        public T GetByCode(string code)
        {
            return BaseObject.SearchByAttributes<T>()
                .FirstOrDefault(o => o.GetValue("Code") != null
                    ? string.Equals(Convert.ToString(o.GetValue("Code")), code, StringComparison.Ordinal)
                    : o.ObjectID.ToString() == code);
        }
    }
}
