/*
 * Contract for an authentication attempt with a result message and a captcha check.
 */
namespace Order.Common.Authentication
{
    public interface IAuthenticator
    {
        bool Authenticate();
        string Message { get; }
        bool IsCaptchaRequired();
    }
}
