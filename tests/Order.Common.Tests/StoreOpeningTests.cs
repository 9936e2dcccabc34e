using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using ORM.Engine;
using Xunit;

namespace Order.Common.Tests
{
	public class StoreOpeningTests
	{
		[Fact]
		public void FirstOpening_FromSeveralThreadsAtOnce_FinishesWithEveryRow()
		{
			// A domain of its own opens the store for the first time, as a fresh test host or service would.
			var domain = AppDomain.CreateDomain("FirstOpening", null, new AppDomainSetup
			{
				ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
				ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile
			});
			var opener = (Opener)domain.CreateInstanceAndUnwrap(typeof(Opener).Assembly.FullName, typeof(Opener).FullName);
			var missing = opener.Open(16, TimeSpan.FromSeconds(60));
			Assert.Equal("", missing);
			AppDomain.Unload(domain);
		}

		public class Opener : MarshalByRefObject
		{
			/// <summary>Each thread reads every lookup type's statics and rows, each starting at another type;
			/// answers the rows not found, or "hung" when a thread did not finish in time.</summary>
			public string Open(int threadCount, TimeSpan timeout)
			{
				var rows = new List<Tuple<Type, int[]>>();
				using (var reader = new StreamReader(typeof(Reduction).Assembly.GetManifestResourceStream("ReferenceRows.txt")))
				{
					string line;
					while ((line = reader.ReadLine()) != null)
					{
						if (!line.StartsWith("[")) continue;
						var type = typeof(Reduction).Assembly.GetType(line.Trim('[', ']'));
						var ids = new List<int>();
						if (reader.ReadLine().Split('\t')[0] == "ID")
							while (!string.IsNullOrEmpty(line = reader.ReadLine()) && !line.StartsWith("#"))
								ids.Add(int.Parse(line.Split('\t')[0]));
						rows.Add(Tuple.Create(type, ids.ToArray()));
					}
				}
				var missing = new List<string>();
				var start = new Barrier(threadCount);
				var threads = Enumerable.Range(0, threadCount).Select(n => new Thread(() =>
				{
					start.SignalAndWait();
					for (var i = 0; i < rows.Count; i++)
					{
						var section = rows[((n % 2 == 0 ? i : rows.Count - 1 - i) + n * rows.Count / threadCount) % rows.Count];
						RuntimeHelpers.RunClassConstructor(section.Item1.TypeHandle);
						foreach (var id in section.Item2)
							if (BaseObject.LoadObject(section.Item1, id) == null)
								lock (missing) missing.Add(section.Item1.Name + ":" + id);
					}
				}) { IsBackground = true }).ToList();
				threads.ForEach(t => t.Start());
				var deadline = DateTime.UtcNow + timeout;
				if (threads.Any(t => !t.Join(deadline - DateTime.UtcNow > TimeSpan.Zero ? deadline - DateTime.UtcNow : TimeSpan.Zero)))
					return "hung";
				return string.Join(", ", missing.Distinct());
			}
		}
	}
}
