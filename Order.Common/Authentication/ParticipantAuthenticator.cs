/*
 * Runs a participant logon as a fixed sequence: the subclass checks the submitted data and loads
 * the signing certificate, then the certificate's version info and chain are checked. The checks
 * share the denyMessage field, where each failing check writes its user-facing text. DenyLogon
 * then copies that text into Message, counts the failure in Session.Current and calls OnDenyLogon.
 * On success the participant and a generated configuration section go into the session,
 * InitializeSession and OnAllowLogon run in that order, and the failed-attempt counter, which also
 * drives IsCaptchaRequired, is reset.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using ZENTANO.Common;
using ORM.Engine;
using CommonLogger;

namespace Order.Common.Authentication
{
  public abstract class ParticipantAuthenticator : IAuthenticator
  {
    /// <summary>
    /// User-facing reason for the refusal, written by whichever check fails and read by DenyLogon
    /// and HasErrors; ClearErrors resets it to null.
    /// </summary>
    protected string denyMessage;

    public bool Authenticate()
    {
      // Drops messages left from an earlier call so a stale denial is not reported for this
      // attempt.
      ClearErrors();

      if (ValidateAuthenticationData() == false)
        return DenyLogon();

      if (ValidateParticipantDigitCertificate() == false)
        return DenyLogon();

      ConfigurationSection section = ConfigurationSection.Generate(this.Participant.Id, (int)PaymentProcessType.UseByParticipant, null);

      // The session is filled before the subclass hooks run, so InitializeSession and OnAllowLogon
      // can read the participant and section from Session.Current.
      Session.Current.AuthenticationSection = section;
      Session.Current.Participant = this.Participant;

      InitializeSession();

      OnAllowLogon();

      Session.Current.FailedLogonAttempts = 0;
      return true;
    }

    /// <summary>
    /// Refuses the logon: the deny message becomes Message, the attempt counts as failed in the
    /// session, and OnDenyLogon runs.
    /// </summary>
    private bool DenyLogon()
    {
      Message = denyMessage;
      Session.Current.FailedLogonAttempts++;
      OnDenyLogon();
      return false;
    }

    private string message;
    public string Message
    {
      get
      {
        return message;
      }
      protected set
      {
        message = value;
      }
    }

    /// <summary>
    /// A captcha is required once the session's failed attempts reach the number the parameter
    /// FailedLogonAttemptNumberCaptchaCheck sets.
    /// </summary>
    public bool IsCaptchaRequired()
    {
      // With a threshold of 3, the first two failures need no captcha; after the third,
      // FailedLogonAttempts is 3 and this returns true until a successful logon resets the
      // counter.
      return Session.Current.FailedLogonAttempts >= Value.FailedLogonAttemptNumberForCaptcha;
    }

    protected virtual bool ValidateParticipantDigitCertificate()
    {
      // Any exception from the subclass loader is logged with the certificate details and becomes
      // a denial asking the user to contact support; it is not rethrown.
      try
      {
          this.LoadParticipantDigitCertificate();
      }
      catch (Exception exception)
      {
            denyMessage = @"Ошибка загрузки информации об электронной подписи Участника. Обратитесь в службу поддержки OBVIREX Evdatec.";
        
            string errorMessage = String.Format("Ошибка загрузки информации об электронной подписи: {0}",
                this.GetLogMessage());

            Logger.Log.Error(exception.ToString());
            Logger.Log.Error(errorMessage);
            return false;
      }

      // A certificate whose version info differs from the one SigningTools currently expects is
      // refused before any chain check.
      if (this.ParticipantDigitCertificate.VerInfo != SigningTools.CurrentCertVerInfo)
      {
        denyMessage = @"Для дальнейшей работы необходимо изменить используемый сертификат электронной подписи. Вы можете проверить, на соответствие какого-либо сертификата электронной подписи критериям системы, на странице ""Проверка сертификатов ЭП"" в пункте меню ""Основное меню - Информация - Проверка сертификатов ЭП""";
        return false;
      }

      // The certificate is tried as loaded first; if its chain fails, the copy from the
      // certificate store is tried. Logon is denied only when that copy is missing (with the first
      // failure's message) or also fails.
      X509Certificate2 x509Certificate = this.ParticipantDigitCertificate.GetParticipantCertificate();
      if (ValidateCertificate(x509Certificate) == false)
      {
        x509Certificate = this.ParticipantDigitCertificate.GetParticipantCertificateFromStore();
        if (x509Certificate == null)
          return false;
        // Clears the first failure's message so that, if the store copy passes, no denial from the
        // rejected certificate remains in denyMessage.
        ClearErrors();
        if (ValidateCertificate(x509Certificate) == false)
          return false;
      }

      return true;
    }

    protected void ClearErrors()
    {
      denyMessage = null;
      Message = null;
    }

    protected bool HasErrors()
    {
        return !string.IsNullOrEmpty(denyMessage);
    }

    protected string GetLogMessage()
    {
      var textMessages = new List<string>();

      // Without a loaded certificate the result is an empty string; with one, INN and OGRN are
      // read from Participant, so Participant is expected to be set by then.
      if(this.ParticipantDigitCertificate != null)
      {
        textMessages.Add(string.Format("ФИО Сертификата : {0}", this.ParticipantDigitCertificate.CertFio));
        textMessages.Add(string.Format("ИНН участника : {0}", this.Participant.Inn));
        textMessages.Add(string.Format("КПП участника : {0}", this.ParticipantDigitCertificate.CertKpp));
        textMessages.Add(string.Format("ОГРН участника : {0}", this.Participant.Ogrn));
        textMessages.Add(string.Format("Номер сертификата : {0}", this.ParticipantDigitCertificate.CertNubmer));
      }

      return string.Join(@";", textMessages);
    }

    protected bool ValidateCertificate(X509Certificate2 x509Certificate)
    {
        try
        {
            // Both chain failures and the ArgumentNullException for a null certificate end here,
            // giving the user a generic message while the details go to the log.
            VerifyCertificateChain(x509Certificate);
        }
        catch (Exception e)
        {
            denyMessage = "По техническим причинам не удалось продолжить работу с сертификатом - необходимо выбрать другой сертификат.";

            string errorMessage = String.Format("Сертификат не прошел проверку: {0}", this.GetLogMessage());
            Logger.Log.Error(errorMessage);
            Logger.Log.Error(e.ToString());
            return false;
        }
        
        return true;
    }

    protected void VerifyCertificateChain(X509Certificate2 x509Certificate)
    {
      if (x509Certificate == null)
        throw new ArgumentNullException("x509Certificate");

      var chain = new X509Chain();
      // Revocation is checked online for every chain element except the root, and no verification
      // error is ignored, so an unreachable revocation source can make Build fail.
      chain.ChainPolicy.RevocationMode = X509RevocationMode.Online;
      chain.ChainPolicy.RevocationFlag = X509RevocationFlag.ExcludeRoot;
      chain.ChainPolicy.VerificationFlags = X509VerificationFlags.NoFlag;

      if (chain.Build(x509Certificate) == false)
      {
        string statusMessage = string.Join("; ",
          Array.ConvertAll(chain.ChainStatus, status => status.Status + ": " + status.StatusInformation));
        throw new AuthenticationException("Цепочка сертификата не прошла проверку: {0}", statusMessage);
      }
    }

    /// <summary>
    /// The subclass hooks: LoadParticipantDigitCertificate is expected to set
    /// ParticipantDigitCertificate, which is read right after it returns, and Participant must be
    /// set before Authenticate generates the configuration section.
    /// </summary>
    protected abstract bool ValidateAuthenticationData();
    protected abstract void LoadParticipantDigitCertificate();
    protected abstract void OnDenyLogon();
    protected abstract void OnAllowLogon();
    protected abstract void InitializeSession();
    public abstract bool IsCertificateAuthentification(); 

    protected ParticipantDigitCertificate ParticipantDigitCertificate { get; set; }

    protected Participant Participant { get; set; }
  }
}
