/*
 * Holds fixed Russian prompt texts, each naming one action a user is asked to take, such as
 * considering applications, summing up results, or sending, signing or resending a contract.
 */
using System;

namespace Order.Common
{
	public static class AttentionMessage
	{
		public const String ExecuteComplaint = "исполнить предписание";

		public const String ConsiderApplications = "рассмотрите заявки";

		public const String PublishReductionFrustratedProtocol = "опубликуйте протокол о признании электронного аукциона несостоявшимся";

		public const String Summarize = "подведите итоги";

		public const String SendContract = "направьте контракт";

		public const String SignContract = "подпишите контракт";

		public const String ResendContract = "перенаправьте контракт";
	}
}
