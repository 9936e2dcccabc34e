namespace Order.Common
{
	/// <summary>
	/// State of a stored digital certificate.
	/// </summary>
	public enum DigitCertificateStatus
	{
		/// <summary>Подписан: the certificate may be used.</summary>
		Signed = 1,

		/// <summary>Удалён: the certificate is no longer used.</summary>
		Deleted = 2,
	}

	/// <summary>
	/// Whose certificate a stored digital certificate is.
	/// </summary>
	public enum CertificateOwnerType
	{
		Participant = 1,
	}
}
