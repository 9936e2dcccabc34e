using System.Configuration;
using Xunit;

namespace Order.Common.Tests
{
	public class TariffAndSettingsTests
	{
		[Fact]
		public void TariffParameters_GetObjects_MatchesEveryPairAsText()
		{
			var table = new TariffParameterTable();
			table.Add(Row("Тариф", 1, 100m));
			table.Add(Row("Тариф", 2, 200m));
			table.Add(Row("Скидка", 1, 5m));

			var firstBlock = table.GetObjects("Тип параметра", "Тариф", "Номер тарифного блока", "1");

			Assert.Single(firstBlock);
			Assert.Equal(100m, firstBlock[0].GetObjectValue("Тариф"));
			Assert.Empty(table.GetObjects("Тип параметра", "Тариф", "Номер тарифного блока", "3"));
		}

		[Fact]
		public void Settings_WithoutTheAppSetting_Throws()
		{
			Assert.Throws<ConfigurationErrorsException>(() => Settings.OPERATOR_FREE);
		}

		private static TariffParameterRow Row(string type, int block, decimal tariff)
		{
			var row = new TariffParameterRow();
			row.SetObjectValue("Тип параметра", type);
			row.SetObjectValue("Номер тарифного блока", block);
			row.SetObjectValue("Тариф", tariff);
			return row;
		}
	}
}
