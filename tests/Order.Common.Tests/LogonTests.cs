/*
 * Tests participant logon by certificate. CertificateLogon fills ParticipantAuthenticator's hooks:
 * it validates by the presence of a certificate, loads the stored record and its participant, and
 * counts refusals. The first test runs CertificateSSLAuth with an outdated record, with no
 * certificate, and with a trusted one placed briefly in the current user's root store. The second
 * checks that a web authentication token yields the participant only when both of its lines come
 * from the same certificate.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Text;
using Order.Common.Authentication;
using Stubs.Servers.SignatureValidation;
using Xunit;

namespace Order.Common.Tests
{
	public class LogonTests
	{
		/// <summary>The web site's logon: the presented certificate, its stored record and participant, the session.</summary>
		private class CertificateLogon : ParticipantAuthenticator
		{
			private readonly X509Certificate2 certificate;

			public CertificateLogon(X509Certificate2 certificate)
			{
				this.certificate = certificate;
			}

			public int Refusals { get; private set; }

			/// <summary>
			/// Refuses logon when no certificate was presented. The presence of a certificate is
			/// the only thing this override checks.
			/// </summary>
			protected override bool ValidateAuthenticationData()
			{
				return certificate != null;
			}

			protected override void LoadParticipantDigitCertificate()
			{
				ParticipantDigitCertificate = ParticipantDigitCertificate.GetDigitCertificateForAuthenitcation(certificate);
				Participant = ParticipantDigitCertificate.Participant;
			}

			/// <summary>
			/// Counts denials so the test can check that exactly one refusal was recorded.
			/// </summary>
			protected override void OnDenyLogon()
			{
				Refusals++;
			}

			protected override void OnAllowLogon()
			{
			}

			protected override void InitializeSession()
			{
			}

			public override bool IsCertificateAuthentification()
			{
				return true;
			}
		}

		private static ParticipantDigitCertificate Register(Participant participant, X509Certificate2 certificate, int verInfo = 0)
		{
			var record = ParticipantDigitCertificate.Create(new DigitCertificate(certificate));
			record.Participant = participant;
			// VerInfo is stored on the record: the outdated certificate is registered with 1 and
			// the trusted one with the default 0.
			record.VerInfo = verInfo;
			record.Save();
			return record;
		}

		[Fact]
		public void CertificateSSLAuth_AllowsAStoredCertificateAndRefusesAnOutdatedOne()
		{
			GlobalProcessor.CurrentThreadGuid = Guid.NewGuid().ToString();
			var participant = new Participant { Name = "ООО Вход", INN = "7700016001" };
			participant.Save();
			var trusted = SelfSignedCertificate.Create("CN=Вход 16", CertificateOid.id_eku_participant_admin);
			var outdated = SelfSignedCertificate.Create("CN=Вход 16 старый");
			Register(participant, trusted);
			Register(participant, outdated, verInfo: 1);
			// Sets the failed-attempt threshold for the captcha to 1, so the single refusal below
			// turns IsCaptchaRequired from false to true.
			new Value { Name = Value.ParameterName.FailedLogonAttemptNumberCaptchaCheck, IntValue = 1 }.Save();

			var refusal = new CertificateLogon(outdated);
			Assert.False(refusal.IsCaptchaRequired());
			// The outdated certificate is refused with a message asking for a different
			// certificate, and no participant becomes current. A null certificate is refused too.
			Assert.False(GlobalProcessor.CertificateSSLAuth("Вход 16", outdated, refusal));
			Assert.StartsWith("Для дальнейшей работы необходимо изменить используемый сертификат", refusal.Message);
			Assert.Equal(1, refusal.Refusals);
			Assert.True(refusal.IsCaptchaRequired());
			Assert.Null(Participant.AsParticipant());
			Assert.False(GlobalProcessor.CertificateSSLAuth("Вход 16", null, new CertificateLogon(trusted)));

			// The trusted certificate sits in the current user's root store only for the
			// successful logon, and it is removed in finally.
			var root = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
			root.Open(OpenFlags.ReadWrite);
			root.Add(new X509Certificate2(trusted.RawData));
			try
			{
				var logon = new CertificateLogon(trusted);
				Assert.True(GlobalProcessor.CertificateSSLAuth("Вход 16", trusted, logon));
				Assert.Null(logon.Message);
				Assert.False(logon.IsCaptchaRequired());
			}
			finally
			{
				root.Remove(new X509Certificate2(trusted.RawData));
				root.Close();
			}
			// After success, the participant is current through both AsParticipant and the
			// session. The certificate's administrator OID grants the administrator role but not
			// the authorized specialist's.
			Assert.Same(participant, Participant.AsParticipant());
			Assert.Same(participant, Session.Current.Participant);
			Assert.True(Participant.Роль_Администратор());
			Assert.False(Participant.Роль_Уполномоченный_специалист());
		}

		[Fact]
		public void WebAuthParams_GiveTheCertificatesParticipantOnlyForItsOwnSignedToken()
		{
			var participant = new Participant { Name = "ООО Токен", INN = "7700016002" };
			participant.Save();
			var certificate = SelfSignedCertificate.Create("CN=Токен 16");
			var other = SelfSignedCertificate.Create("CN=Чужой 16");
			var record = Register(participant, certificate);

			var token = SignTools.GetWebAuthParams(certificate);
			// The token is Base64 of code page 1251 text with CRLF-separated lines. Two mixed
			// tokens are built from the lines: one pairs this certificate's first line with the
			// other's second line, the other does the reverse.
			var lines = Encoding.GetEncoding(1251).GetString(Convert.FromBase64String(token)).Split(new[] { "\r\n" }, StringSplitOptions.None);
			var otherLines = Encoding.GetEncoding(1251).GetString(Convert.FromBase64String(SignTools.GetWebAuthParams(other))).Split(new[] { "\r\n" }, StringSplitOptions.None);
			var signedByOther = Convert.ToBase64String(Encoding.GetEncoding(1251).GetBytes(lines[0] + "\r\n" + otherLines[1]));
			var renamed = Convert.ToBase64String(Encoding.GetEncoding(1251).GetBytes(otherLines[0] + "\r\n" + lines[1]));

			// Only the untouched token maps to the record's participant, and both mixed tokens
			// give null.
			Assert.Same(participant, SignTools.GetIPrincipalFromWebAuthParams(record.ID, token, "Certificate"));
			Assert.Null(SignTools.GetIPrincipalFromWebAuthParams(record.ID, signedByOther, "Certificate"));
			Assert.Null(SignTools.GetIPrincipalFromWebAuthParams(record.ID, renamed, "Certificate"));
		}
	}
}
