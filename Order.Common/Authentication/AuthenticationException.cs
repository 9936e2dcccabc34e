/*
 * Serializable exception raised when a logon check fails, such as a certificate chain that does
 * not build.
 */
using System;
using System.Runtime.Serialization;

namespace Order.Common.Authentication
{
  [Serializable]
  public class AuthenticationException : Exception
  {
    public AuthenticationException()
    {
    }

    public AuthenticationException(string message)
      : base(message)
    {
    }

    /// <summary>
    /// The message is formatted here with string.Format, so a format string whose placeholders
    /// exceed the arguments throws FormatException at construction.
    /// </summary>
    public AuthenticationException(string format, params object[] args)
      : base(string.Format(format, args))
    {
    }

    public AuthenticationException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    protected AuthenticationException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }
  }
}
