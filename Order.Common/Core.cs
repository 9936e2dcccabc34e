using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Ядро приложения: the server clock and the system users, as the complaint actions reach them.
    /// </summary>
    public sealed class Core
    {
        public static Core Instance { get; } = new Core();

        /// <summary>Время сервера.</summary>
        public TimeManager TimeManager { get; } = new TimeManager();

        /// <summary>Системные пользователи.</summary>
        public UserManager UserManager { get; } = new UserManager();
    }

    /// <summary>Время сервера.</summary>
    public class TimeManager
    {
        /// <summary>The current server time (Moscow).</summary>
        public DateTime GetCurrentTime()
        {
            return GlobalProcessor.ServerMoscowDateTimeDirect;
        }
    }

    /// <summary>Системные пользователи.</summary>
    public class UserManager
    {
        /// <summary>The setting that names the login of the synchronizer (the user that exchanges with the registries).</summary>
        public const string SynchronizerLoginSetting = "Order.Common.SynchronizerLogin";

        /// <summary>The synchronizer user, by the login the setting gives.</summary>
        public User GetSynchronizer()
        {
            var login = CommonSystem.Config.App.Get(SynchronizerLoginSetting);
            if (string.IsNullOrWhiteSpace(login))
                throw new InvalidOperationException("Не задан логин синхронизатора (" + SynchronizerLoginSetting + ")");
            var user = BaseObject.LoadObject<User>("Login", login);
            if (user == null)
                throw new InvalidOperationException("Пользователь-синхронизатор " + login + " не найден");
            return user;
        }
    }
}
