using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Учёт неудачных попыток ввода пароля пользователями.
    /// </summary>
    public static class RcLogin
    {
        /// <summary>
        /// Если пароль пользователя с этим логином верный, сбрасывает счётчик неудачных попыток ввода
        /// пароля (и сохраняет пользователя); false, если пользователя нет или пароль неверный.
        /// </summary>
        public static bool ResetFailedPasswordAttemptCount(string userName, string password)
        {
            var user = BaseObject.LoadObject<User>("Login", userName);
            if (user == null || user.GetValue<string>("Password") != password)
                return false;
            user.SetValue("FailedPasswordAttemptCount", 0);
            user.Save();
            return true;
        }
    }
}
