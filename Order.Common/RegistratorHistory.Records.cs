namespace Order.Common
{
    using ORM.Engine;
    using System;
    using System.Linq;

    public partial class RegistratorHistory
    {
        /// <summary>
        /// Последняя (по ID) запись регистратора этого вида, в сообщении которой есть имя и
        /// аргумент, по процедуре, если она задана; null, если такой нет.
        /// </summary>
        public static RegistratorHistory GetLast(object owner, int messageTypeId, Reduction reduction, string name, string argument)
        {
            return new RegistratorHistory().FindObjects(Criterion.Equal("MessageTypeID", messageTypeId))
                .Cast<RegistratorHistory>()
                .Where(h => reduction == null || h.Reduction == reduction)
                .Where(h => h.InfoMessage != null
                            && (string.IsNullOrEmpty(name) || h.InfoMessage.Contains(name))
                            && (string.IsNullOrEmpty(argument) || h.InfoMessage.Contains(argument)))
                .OrderBy(h => h.ID)
                .LastOrDefault();
        }

        /// <summary>
        /// Добавляет и сохраняет запись регистратора этого вида; сообщение записи — аргументы через
        /// пробел. false, если запись сохранить не удалось.
        /// </summary>
        public static bool AddRecord(object owner, object publisher, int messageTypeId, object[] arguments, string name, BaseObject source, string author)
        {
            try
            {
                var history = new RegistratorHistory
                {
                    MessageTypeID = messageTypeId,
                    OccurDate = DateTime.Now,
                    CreateDate = DateTime.Now,
                    Result = true,
                    InfoMessage = string.Join(" ", (arguments ?? new object[0]).Select(a => a == null ? string.Empty : a.ToString()).ToArray())
                };
                history.Save();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
