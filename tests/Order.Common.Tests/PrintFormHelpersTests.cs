using System;
using System.Linq;
using System.Text;
using Order.Common.Utils;
using Xunit;

namespace Order.Common.Tests
{
	public class PrintFormHelpersTests
	{
		[Fact]
		public void ShortName_KeepsSurnameAndTakesInitials()
		{
			Assert.Equal("Иванов И.П.", Co.ToShortName("Иванов  иван Петрович"));
			Assert.Equal("Иванов", Co.ToShortName("Иванов"));
			Assert.Equal("", Co.ToShortName(" "));
		}

		[Fact]
		public void FindLinksOnFiles_GivesEachFileGuidOnce()
		{
			string guid = "3f2504e0-4f89-11d3-9a0c-0305e82c3301";
			var links = DocumentUtils.FindLinksOnFiles("<a href=\"/file/" + guid + "\">1</a> <img src=\"" + guid + "\"/> 12345");
			Assert.Equal(new[] { guid }, links.ToArray());
		}

		[Fact]
		public void MailFaults_SurviveTheJsonPayload()
		{
			var payload = new BodyEmailPayload();
			payload.AddTargetMailFault(new DateTime(2024, 3, 2, 14, 5, 0, DateTimeKind.Utc), "5.1.1", "user unknown");
			var read = JSONHelper.FromBytes<BodyEmailPayload>(Encoding.UTF8.GetBytes(Encoding.UTF8.GetString(JSONHelper.ToBytes(payload))));
			Assert.Equal("5.1.1", read.TargetMailFaults.Single().StatusCode);
			Assert.Equal("user unknown", read.TargetMailFaults.Single().DiagnosticCode);
		}

		[Fact]
		public void CachedValue_LoadsAgainOnlyAfterItsLifeTime()
		{
			int loads = 0;
			var kept = new CachedValue<int>(() => ++loads, TimeSpan.FromHours(1));
			Assert.Equal(1, kept.Value);
			Assert.Equal(1, kept.Value);
			var expiring = new CachedValue<int>(() => ++loads, TimeSpan.Zero);
			Assert.Equal(2, expiring.Value);
			Assert.Equal(3, expiring.Value);
		}
	}
}
