using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace Order.Common
{
	/// <summary>
	/// The transaction types the accounts book, by code; each reaches its stored AccountTransactionType row (ID) through
	/// TradeContext. The bank names are the numbers of the operator's own accounts at those banks (appSettings
	/// "AccountTransactionTypes.&lt;name&gt;"), between which money may be moved.
	/// </summary>
	public static class AccountTransactionTypes
	{
		public static readonly AccountTransactionTypeCode ПеревестиДляОплатыУслуг = new AccountTransactionTypeCode("Перевести_для_оплаты_услуг");
		public static readonly AccountTransactionTypeCode ИзменениеСуммыОплатыУслуг = new AccountTransactionTypeCode("Изменение_суммы_оплаты_услуг");
		public static readonly AccountTransactionTypeCode СуммаЗаблокированаНаОплату = new AccountTransactionTypeCode("Сумма_заблокирована_на_оплату");
		public static readonly AccountTransactionTypeCode СуммаПерезаблокированаДляПеречисленияЗаказчику = new AccountTransactionTypeCode("Сумма_переблокирована_для_перечисления_заказчику");
		public static readonly AccountTransactionTypeCode БлокированиеВРамкахПодачиЗаявки = new AccountTransactionTypeCode("Блокирование_в_рамках_подачи_заявки", "Блокирование_в_рамках_подачи_заявки_на_несколько_лотов");
		public static readonly AccountTransactionTypeCode БлокированиеСрокНаг30Дней = new AccountTransactionTypeCode("Блокирование_суммы_на_30_дней");
		public static readonly AccountTransactionTypeCode БлокированиеДенегДляПереводаОрганизаторуПТ = new AccountTransactionTypeCode("Блокирование_денег_для_перевода_организатору");
		public static readonly AccountTransactionTypeCode ПеревестиЗаказчикуСвоиСредства = new AccountTransactionTypeCode("Перевести_заказчику_свои_средства");
		public static readonly AccountTransactionTypeCode СнятиеСРасчетногоСчетаПоЗаявке = new AccountTransactionTypeCode("Снятие_с_расчетного_счета_по_заявке");
		public static readonly AccountTransactionTypeCode ВернутьНаСчетУчастникаБликоируемыйСрздтсВВойсеКПеречислениюЗакзчку = new AccountTransactionTypeCode("Вернуть_на_счет_участника_блокируемые_к_перечислению_заказчику");
		public static readonly AccountTransactionTypeCode ВернутьКредитныеСредстваДляОплатыУслуг = new AccountTransactionTypeCode("Вернуть_кредитные_средства_для_оплаты_услуг");

		public static string Товарища { get { return OwnAccount("Товарища"); } }
		public static string Промэкономбанк { get { return OwnAccount("Промэкономбанк"); } }
		public static string ПражскаяКБ { get { return OwnAccount("ПражскаяКБ"); } }
		public static string Махинчей { get { return OwnAccount("Махинчей"); } }
		public static string Алексеев { get { return OwnAccount("Алексеев"); } }
		public static string Гирейханова { get { return OwnAccount("Гирейханова"); } }

		private static string OwnAccount(string bank)
		{
			return ConfigurationManager.AppSettings["AccountTransactionTypes." + bank] ?? string.Empty;
		}
	}

	/// <summary>A transaction type named by its code (and the code of its several-lots variant, if any).</summary>
	public class AccountTransactionTypeCode
	{
		public AccountTransactionTypeCode(string code, string manyCode = null)
		{
			Code = code;
			ManyCode = manyCode;
		}

		public string Code { get; private set; }
		public string ManyCode { get; private set; }

		public int ID { get { return TradeContext.AccountTransactionTypes.GetObjectByKey(Code).ObjectID; } }
		public int ManyID { get { return TradeContext.AccountTransactionTypes.GetObjectByKey(ManyCode ?? Code).ObjectID; } }
	}

	/// <summary>The accounting kinds of transaction types.</summary>
	public static class AccountingTransactionType
	{
		/// <summary>
		/// The service payments received by the operator: the stored types of paying, changing and returning the payment
		/// for services. Another participant than the operator receives none.
		/// </summary>
		public static AccountTransactionType[] FiatService(int operatorId)
		{
			if (operatorId != Settings.OPERATOR_ID)
				return new AccountTransactionType[0];
			return new[]
			{
				AccountTransactionTypes.ПеревестиДляОплатыУслуг,
				AccountTransactionTypes.ИзменениеСуммыОплатыУслуг,
				AccountTransactionTypes.ВернутьКредитныеСредстваДляОплатыУслуг
			}.Select(c => (AccountTransactionType)TradeContext.AccountTransactionTypes.GetObjectByKey(c.Code)).ToArray();
		}
	}
}
