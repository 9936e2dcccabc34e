/*
 * Verifies how saves are traced inside a DatabaseTraceContext scope. Each save is written to Trace
 * under the context's category, prefixed with the context name. A failing save is traced with its
 * error and also raised through the static SaveError event. Saves after the scope is disposed are
 * not traced. The listener and the handler are global, so both are removed in finally.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Order.Common.Diagnostics;
using Xunit;

namespace Order.Common.Tests
{
	public class DatabaseTraceTests
	{
		private sealed class Collector : TraceListener
		{
			public readonly List<string> Lines = new List<string>();
			public override void Write(string message) { }
			public override void WriteLine(string message) { }
			public override void WriteLine(string message, string category)
			{
				// Keeps only this test's context lines in the trace category, ignoring other
				// output reaching the global listeners. The lock allows concurrent WriteLine
				// calls.
				if (category == DatabaseTraceContext.TraceCategory && message.StartsWith("Импорт 77: сохранение"))
					lock (Lines) Lines.Add(message);
			}
		}

		[Fact]
		public void TraceContext_RecordsSavesInItsScope_AndReportsFailedOnes()
		{
			var collector = new Collector();
			SaveErrorEventArgs error = null;
			EventHandler<SaveErrorEventArgs> onError = (sender, e) => { if (e.ContextName == "Импорт 77") error = e; };
			Trace.Listeners.Add(collector);
			DatabaseTraceContext.SaveError += onError;
			try
			{
				var message = new ForumMessage { Author = "Трассировка", Text = "Сохраняется в контексте" };
				var account = new Account { Participant = new Participant { Name = "ООО Трасса" } };
				using (DatabaseTraceContext.Create("Импорт 77", reductionId: 77))
				{
					message.Save();
					// The account has no platform, so its save throws. Inside the scope, that
					// failure is both traced and passed to SaveError.
					Assert.ThrowsAny<Exception>(() => account.Save());
				}
				message.Text = "Вне контекста";
				message.Save();

				// Two lines: the message save and the failed account save inside the scope. The
				// second message save, made outside the scope, adds none.
				Assert.Equal(2, collector.Lines.Count);
				Assert.StartsWith("Импорт 77: сохранение ForumMessage " + message.ObjectID + ", ", collector.Lines[0]);
				Assert.Contains("Account", collector.Lines[1]);
				Assert.Contains(", ошибка: ", collector.Lines[1]);
				Assert.Same(account, error.Object);
				Assert.NotNull(error.Exception);
			}
			finally
			{
				DatabaseTraceContext.SaveError -= onError;
				Trace.Listeners.Remove(collector);
			}
		}
	}
}
