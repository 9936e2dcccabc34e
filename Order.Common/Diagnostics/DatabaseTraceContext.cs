using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using ORM.Engine.Trace;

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

			// Действия ORM с БД записываются в контекст того потока, в котором они выполняются.
			DatabaseActions.Saving += (sender, e) => { if (Context != null) Context.AddSaveTrace(new SaveTrace(e.Object, DatabaseTrace.CurrentContext)); };
			DatabaseActions.Saved += (sender, e) => { if (Context != null) Context.SetLastSaveTraceData(new SaveTrace(e.Object, DatabaseTrace.CurrentContext) { Error = e.Error }); };
			DatabaseActions.Loaded += (sender, e) => { if (Context != null) Context.AddLoadTrace(new LoadTrace(e.Object, DatabaseTrace.CurrentContext)); };
		}

		private DatabaseTraceContext(string name)
		{
			Name = name;
			_saveTraces = new List<SaveTrace>();
			_loadTraces = new List<LoadTrace>();
		}

		/// <summary>
		/// Область контекста, открытая при его создании.
		/// </summary>
		private IDisposable _scope;

		/// <summary>
		/// Открывает область трассировки, если трассировка включена (иначе null). Первая область потока
		/// создаёт контекст и возвращает его: его Dispose закрывает область и пишет собранные следы в
		/// трассировку. Вложенная область возвращается сама и записывает в тот же контекст.
		/// </summary>
		public static IDisposable Create(string name, int? reductionId = null, int? participantId = null, int? lotParticipantId = null)
		{
			if (!TraceEnabled)
			{
				return null;
			}
			if (Context != null)
			{
				return new DatabaseTraceScope(Context, name, reductionId, participantId, lotParticipantId);
			}
			Context = new DatabaseTraceContext(name);
			Context._scope = new DatabaseTraceScope(Context, name, reductionId, participantId, lotParticipantId);
			return Context;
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
			EventHandler<SaveErrorEventArgs> handler = _saveError;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		internal string Name
		{
			get
			{
				return _name;
			}
			private set
			{
				_name = value;
			}
		}

		internal List<LoadTrace> LoadTraces
		{
			get
			{
				return _loadTraces;
			}
		}

		private void AddSaveTrace(SaveTrace saveTrace)
		{
			_saveTraces.Add(saveTrace);
		}

		internal void AddLoadTrace(LoadTrace loadTrace)
		{
			_loadTraces.Add(loadTrace);
		}

		internal SaveTrace GetLastSaveTrace()
		{
			return _saveTraces.Count == 0 ? null : _saveTraces[_saveTraces.Count - 1];
		}

		/// <summary>
		/// Завершает последний след сохранения того же объекта (начатый, но не завершённый): его
		/// идентификатор, длительность и ошибку; без такого следа след добавляется. Ошибка сохранения
		/// вызывает событие SaveError.
		/// </summary>
		internal void SetLastSaveTraceData(SaveTrace saveTrace)
		{
			SaveTrace last = _saveTraces.FindLast(trace => ReferenceEquals(trace.Object, saveTrace.Object) && trace.Duration == null);
			if (last == null)
			{
				AddSaveTrace(last = saveTrace);
			}
			last.ObjectId = saveTrace.ObjectId;
			last.Duration = saveTrace.Started - last.Started;
			last.Error = saveTrace.Error;
			if (last.Error != null)
			{
				OnSaveError(new SaveErrorEventArgs(Name, last.Object, last.Error));
			}
		}

		/// <summary>
		/// Пишет собранные следы в трассировку (категория TraceCategory) и закрывает контекст потока.
		/// </summary>
		public void Dispose()
		{
			foreach (SaveTrace trace in _saveTraces)
			{
				Trace.WriteLine(string.Format("{0}: сохранение {1} {2}, {3} мс{4}", Name, trace.Object.GetType().Name, trace.ObjectId,
					trace.Duration.HasValue ? (long)trace.Duration.Value.TotalMilliseconds : 0, trace.Error == null ? "" : ", ошибка: " + trace.Error.Message), TraceCategory);
			}
			foreach (LoadTrace trace in _loadTraces)
			{
				Trace.WriteLine(string.Format("{0}: загрузка {1} {2}", Name, trace.Object.GetType().Name, trace.ObjectId), TraceCategory);
			}
			_saveTraces.Clear();
			_loadTraces.Clear();
			if (_scope != null)
			{
				_scope.Dispose();
				_scope = null;
			}
			if (Context == this)
			{
				Context = null;
			}
		}
	}
}
