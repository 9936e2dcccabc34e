/*
 * Checks that GlobalConfig takes its version from its assembly and reads its environment,
 * connection-point ports, time-shift flag and seminar URL from the test configuration.
 * Current_Config agrees on the environment.
 */
using System;
using Order.Common.Config;
using Xunit;

namespace Order.Common.Tests
{
	public class GlobalConfigTests
	{
		[Fact]
		public void GlobalConfig_ReadsItsValuesFromConfigurationAndAssembly()
		{
			Assert.Equal(typeof(GlobalConfig).Assembly.GetName().Version, Version.Parse(GlobalConfig.Version));
			Assert.Equal(TargetEnviroment.EV3, GlobalConfig.TargetEnviroment);
			Assert.Equal(TargetEnviroment.EV3, Current_Config.Target_Enviroment);
			Assert.Equal("18541", GlobalConfig.AdminConnectionPointServerPort);
			Assert.Equal("18542", GlobalConfig.OperatorConnectionPointServerPort);
			Assert.True(GlobalConfig.TimeshiftAllowed);
			Assert.Equal("http://127.0.0.1:18543/seminar", GlobalConfig.SeminarUrl);
			// Hidden strings are not decoded.
			Assert.Null(GlobalConfig.Manual);
		}
	}
}
