/*
 * Round-trips a certificate through JavaScriptSerializer with X509Certificate2Converter
 * registered, and expects the deserialized certificate to match the original.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Web.Script.Serialization;
using Xunit;

namespace Order.Common.Tests
{
	public class X509Certificate2ConverterTests
	{
		[Fact]
		public void Deserialize_RebuildsTheSerializedCertificate()
		{
			// The certificate comes from fixed encoded bytes, so its thumbprint and subject are
			// the same on every run.
			var certificate = new X509Certificate2(Convert.FromBase64String(
				"MIICEjCCAXugAwIBAgIUTiqnYv8M1TgBgASU7D/mnPWtpQYwDQYJKoZIhvcNAQELBQAwGzEZMBcGA1UEAwwQVGVzdCBwYXJ0" +
				"aWNpcGFudDAeFw0yNjEyMTMxNDEzNTVaFw0zNjEyMTAxNDEzNTVaMBsxGTAXBgNVBAMMEFRlc3QgcGFydGljaXBhbnQwgZ8w" +
				"DQYJKoZIhvcNAQEBBQADgY0AMIGJAoGBALkW5l2IkE/P9OvIfuHUqd5lE7mHCVkhjPClPPik9vPpYDArrHNI4gtQapAQFCe2" +
				"e+QUSM2GXDIT3lhlbnJdTn1Cj0zXPfd2yODouHzUFAzD5Or/bWcsvgt65NSuLljlxbSj2RaA7Yn6rVevVELJQ3gqtJ5+5Fgz" +
				"EDP+WAcJ9cZrAgMBAAGjUzBRMB0GA1UdDgQWBBSDPm5WytZ9XlAuYio/660kOsY0XTAfBgNVHSMEGDAWgBSDPm5WytZ9XlAu" +
				"Yio/660kOsY0XTAPBgNVHRMBAf8EBTADAQH/MA0GCSqGSIb3DQEBCwUAA4GBABI9YqcGYIC/Gscw9oe5em6kHOO5TcGWtzsQ" +
				"Lze3MefnkVSrVJK/tPUR69NPc/8z5GMBNTelvYAwR1PZqjRDE6OLalZJiPgjfBvbSEKOOev81o5tEBkBLbaqU/L9hSvE4HuU" +
				"+EW5575KiT4jmOY5JblhiFf/L30KHQ+OrnYKBlsC"));

			var serializer = new JavaScriptSerializer();
			// Registering the converter makes both Serialize and Deserialize use it for
			// X509Certificate2 values.
			serializer.RegisterConverters(new[] { new X509Certificate2Converter() });
			var back = serializer.Deserialize<X509Certificate2>(serializer.Serialize(certificate));

			// The thumbprint is a hash of the whole encoded certificate, so equal thumbprints mean
			// the same certificate bytes came back.
			Assert.Equal(certificate.Thumbprint, back.Thumbprint);
			Assert.Equal(certificate.Subject, back.Subject);
		}
	}
}
