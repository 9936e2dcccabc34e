/*
 * Tests a platform's tariff policies. The fee for a sum is looked up among the price tiers of the
 * policy in force at a given date, and storing a newer copy of a policy ends the previous one.
 * Validation reports tiers whose bounds overlap. Every tier comes from one helper that attaches a
 * single tariff parameter row, and policies are saved before they are checked.
 */
using System;
using Xunit;

namespace Order.Common.Tests
{
	public class TariffTests
	{
		/// <summary>
		/// Builds a tier from "from" to "to", with null meaning open-ended, charging "price". Its
		/// tariff holds one parameter row of type "Тариф" in block "1" carrying the given tariff
		/// value. The validation tests change that block number to leave a tier out.
		/// </summary>
		private static TariffPrice Tier(decimal from, decimal? to, decimal price, object tariff)
		{
			var row = new TariffParameterRow();
			row.SetObjectValue("Тип параметра", "Тариф");
			row.SetObjectValue("Номер тарифного блока", "1");
			row.SetObjectValue("Тариф", tariff);
			var parameters = new TariffParameterTable();
			parameters.Add(row);
			return new TariffPrice { FromMaxPrice = from, ToMaxPrice = to, Value = price, Tariff = new Tariff { DecimalParameters = parameters } };
		}

		[Fact]
		public void TariffPrice_FeeOfASumUnderThePlatformsPolicyInForceAtTheDate()
		{
			var service = TariffService.Подача_заявки_на_участие_в_аукционе;
			var etp = new Etp { Name = "Tariff platform " + Guid.NewGuid() };
			etp.Save();
			var first = TariffPolicy.CreateNewTariffPolicy();
			first.Etp = etp;
			first.BeginTime = DateTime.Now.AddDays(-10);
			// An open-ended tier from 0 charges a flat 500 for any sum.
			var flat = Tier(0, null, 500, 1m);
			flat.TariffService = service;
			first.TariffPrices.Add(flat);
			TariffPolicy.EditTariffPolicy(first);

			// The next policy is a copy with its own tiers; storing it ends the first one.
			var second = first.CreateCopy();
			second.BeginTime = DateTime.Now.AddDays(-1);
			// The copy's first tier is the copied flat tier, now capped at 500000 with a fee of
			// 1000.
			var low = (TariffPrice)second.TariffPrices[0];
			low.ToMaxPrice = 500000;
			low.Value = 1000;
			var high = Tier(500000.01m, null, 2000, 2m);
			high.TariffService = service;
			second.TariffPrices.Add(high);
			TariffPolicy.EditTariffPolicy(second);

			// Storing the second policy closed the first one at the second policy's start.
			Assert.Equal(second.BeginTime, first.EndTime);
			Assert.Same(second, TariffPolicy.GetCurrentTariffPolicy(etp));
			Assert.Same(second, TariffPolicy.GetTariffPolicy(second.ID));
			// 500000 falls in the capped tier and costs 1000. 600000 is past 500000.01, in the
			// open tier, and costs 2000.
			Assert.Equal(1000m, TariffPrice.GetTariffPrice(500000m, DateTime.Now, service, etp));
			Assert.Equal(2000m, TariffPrice.GetTariffPrice(600000m, DateTime.Now, service, etp));

			// Five days back the first policy was in force; a policy scheduled for later is found on its date.
			Assert.Equal(500m, TariffPrice.GetTariffPrice(600000m, DateTime.Now.AddDays(-5), service, etp));
			var third = second.CreateCopy();
			third.BeginTime = DateTime.Now.AddDays(5);
			((TariffPrice)third.TariffPrices[0]).Value = 1500;
			TariffPolicy.EditTariffPolicy(third);
			// The third policy starts in five days, so today the second still applies. Six days
			// ahead the third applies, with its changed fee of 1500.
			Assert.Equal(1000m, TariffPrice.GetTariffPrice(500000m, DateTime.Now, service, etp));
			Assert.Equal(1500m, TariffPrice.GetTariffPrice(500000m, DateTime.Now.AddDays(6), service, etp));

			// A platform with no policy charges nothing.
			var bare = new Etp { Name = "Tariff platform without policy " + Guid.NewGuid() };
			bare.Save();
			Assert.Equal(0m, TariffPrice.GetTariffPrice(500000m, DateTime.Now, service, bare));
		}

		[Fact]
		public void TariffPolicy_IsValid_PassesOpenTiersWithNoTierEndingAtOne()
		{
			// A fixed future start date. isValid returning null means no error was found.
			var single = new TariffPolicy { BeginTime = new DateTime(2030, 1, 1) };
			single.TariffPrices.Add(Tier(0, null, 500, 3m));
			single.Save();
			var split = new TariffPolicy { BeginTime = new DateTime(2030, 1, 1) };
			// These tiers are adjacent and do not overlap: one ends at 500000 and the next starts
			// at 500000.01.
			split.TariffPrices.Add(Tier(0, 500000, 1000, 3m));
			split.TariffPrices.Add(Tier(500000.01m, null, 2000, 3m));
			split.Save();

			Assert.Null(single.isValid);
			Assert.Null(split.isValid);

			// A tier whose tariff has no block numbered 1 is left out of the checks.
			var secondBlock = Tier(0, null, 700, 3m);
			secondBlock.Tariff.DecimalParameters.GetObjects("Тип параметра", "Тариф")[0].SetObjectValue("Номер тарифного блока", "2");
			split.TariffPrices.Add(secondBlock);
			split.Save();
			Assert.Null(split.isValid);
		}

		[Fact]
		public void TariffPolicy_IsValid_FindsOverlapOfTiersWithEqualDecimalTariffs()
		{
			var policy = new TariffPolicy { BeginTime = new DateTime(2030, 1, 1) };
			policy.TariffPrices.Add(Tier(0, 100, 10, 5m));
			// Parsing "5.0" keeps one decimal place, unlike 5m, yet the two values are equal.
			// Tiers 0–100 and 50–200 overlap, so the check must treat these two tariffs as the
			// same.
			policy.TariffPrices.Add(Tier(50, 200, 20, decimal.Parse("5.0", System.Globalization.CultureInfo.InvariantCulture)));
			// Stored, so that the tiers have their own IDs.
			policy.Save();

			// The error message names the first tier's bounds and its tariff value.
			Assert.StartsWith("Ошибка границ (от 0 до 100) ценового интервала со значением тарифа 5.", policy.isValid);
		}
	}
}
