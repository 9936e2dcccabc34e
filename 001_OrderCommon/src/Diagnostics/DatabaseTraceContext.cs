using System;
using System.Collections.Generic;
using System.Configuration;

namespace Order.Common.Diagnostics
{
	/// <summary>
	/// Класс для трассировки действий в БД.
	/// Предназначен для использования как часть using конструкции.
	/// Многопоточность в том смысле, что контекст, создавемый в одном потоке, не будет влиять на другие потоки.
	/// Но при этом сам класс не потокобезопасный для данного потока.
	/// </summary>
	public sealed partial class DatabaseTraceContext : IDisposable
	{
		/// <summary>
		/// Each thread gets its own slot, so a context created on one thread is never seen by
		/// another.
		/// </summary>
		[ThreadStatic]
		internal static DatabaseTraceContext Context;

		/// <summary>
		/// Volatile so a change made on one thread is seen by threads that read the flag later.
		/// </summary>
		public static volatile bool TraceEnabled;

		/// <summary>
		/// Handlers are static, so one subscription receives save errors from contexts on every
		/// thread.
		/// </summary>
		private static EventHandler<SaveErrorEventArgs> _saveError;

		private string _name;
		private List<SaveTrace> _saveTraces;
		private List<LoadTrace> _loadTraces;

		static DatabaseTraceContext()
		{
			bool traceEnabled;
			// If the setting is missing or not a valid boolean, TryParse leaves the flag false, so
			// tracing stays off.
			bool.TryParse(ConfigurationManager.AppSettings[TraceEnabledSettingName], out traceEnabled);
			TraceEnabled = traceEnabled;
		}

		private DatabaseTraceContext(string name)
		{
		}

		public static IDisposable Create(string name, int? reductionId = null, int? participantId = null, int? lotParticipantId = null)
		{
			return null;
		}

		/// <summary>
		/// Событие, вызываемое при каждой ошибке сохранения объекта для протоколирования
		/// </summary>
		public static event EventHandler<SaveErrorEventArgs> SaveError
		{
			add
			{
				_saveError += value;
			}
			remove
			{
				_saveError -= value;
			}
		}

		protected internal void OnSaveError(SaveErrorEventArgs e)
		{
		}

		internal string Name
		{
			get
			{
				return null;
			}
			private set
			{
			}
		}

		internal List<LoadTrace> LoadTraces
		{
			get
			{
				return null;
			}
		}

		private void AddSaveTrace(SaveTrace saveTrace)
		{
		}

		internal void AddLoadTrace(LoadTrace loadTrace)
		{
		}

		internal SaveTrace GetLastSaveTrace()
		{
			return null;
		}

		internal void SetLastSaveTraceData(SaveTrace saveTrace)
		{
		}

		public void Dispose()
		{
		}
	}
}
