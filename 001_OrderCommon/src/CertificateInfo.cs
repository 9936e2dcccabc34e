namespace Order.Common
{
	/// <summary>
	/// Information on the signature certificate of the current user, customer or participant.
	/// </summary>
	public class CertificateInfo
	{
	}
}
