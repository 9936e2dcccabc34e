using System.Configuration;

namespace Order.Common.Config
{
    /// <summary>
    /// Параметры площадки из appSettings.
    /// </summary>
    public static class Options
    {
        /// <summary>
        /// Открытый ключ сервиса captcha (параметр CaptchaPublicKey).
        /// </summary>
        public static string CaptchaPublicKey
        {
            get { return ConfigurationManager.AppSettings["CaptchaPublicKey"]; }
        }

        /// <summary>
        /// Закрытый ключ сервиса captcha (параметр CaptchaPrivateKey).
        /// </summary>
        public static string CaptchaPrivateKey
        {
            get { return ConfigurationManager.AppSettings["CaptchaPrivateKey"]; }
        }

        /// <summary>
        /// Текст ошибки при неверном ответе captcha (параметр CaptchaResponseInvalidText).
        /// </summary>
        public static string CaptchaResponseInvalidText
        {
            get { return ConfigurationManager.AppSettings["CaptchaResponseInvalidText"] ?? "Неверно введены символы с картинки."; }
        }
    }
}
