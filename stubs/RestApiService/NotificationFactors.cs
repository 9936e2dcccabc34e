// Stands in for the REST API service's notification settings (RestApiService.NotificationFactors): the delays, in
// minutes, after which notices of each kind go out.
namespace RestApiService
{
	public enum NotificationFactors
	{
		/// <summary>Delay of the SMS notice to the user (balance exhausted, request rejected), minutes.</summary>
		DELAY_TO_USER_FOR_BALANCE_EXHAUSTION_SMS_NOTICE = 5
	}
}
