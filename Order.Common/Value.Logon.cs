using System;

namespace Order.Common
{
    public partial class Value
    {
        /// <summary>
        /// Сколько неудачных попыток входа допускается до проверки captcha (параметр
        /// FailedLogonAttemptNumberCaptchaCheck; 0, если не задан).
        /// </summary>
        public static Int32 FailedLogonAttemptNumberForCaptcha
        {
            get { return FailedLogonAttemptNumberCaptchaCheck.Value; }
        }
    }
}
