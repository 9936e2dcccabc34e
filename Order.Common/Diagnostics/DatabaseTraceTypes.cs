using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Order.Common.Diagnostics
{
	public sealed partial class DatabaseTraceContext
	{
		/// <summary>
		/// Имя параметра appSettings, включающего трассировку действий в БД.
		/// </summary>
		internal const string TraceEnabledSettingName = "DatabaseTraceEnabled";

		/// <summary>
		/// Категория сообщений трассировки, в которых контекст пишет свои следы.
		/// </summary>
		public const string TraceCategory = "DatabaseTrace";
	}

	/// <summary>
	/// Данные об ошибке сохранения объекта.
	/// </summary>
	public sealed class SaveErrorEventArgs : EventArgs
	{
		public SaveErrorEventArgs(string contextName, object savedObject, Exception exception)
		{
			ContextName = contextName;
			Object = savedObject;
			Exception = exception;
		}

		/// <summary>
		/// Имя контекста трассировки, в котором сохранялся объект.
		/// </summary>
		public string ContextName { get; private set; }

		public object Object { get; private set; }

		public Exception Exception { get; private set; }
	}

	/// <summary>
	/// След сохранения объекта в БД: объект, область, в которой он сохранялся, начало и длительность
	/// (null, пока сохранение не завершено), ошибка.
	/// </summary>
	internal sealed class SaveTrace
	{
		public SaveTrace(ORM.Engine.BaseObject savedObject, DatabaseTraceScope scope)
		{
			Object = savedObject;
			ObjectId = savedObject.ObjectID;
			Scope = scope;
			Started = DateTime.Now;
		}

		public ORM.Engine.BaseObject Object { get; private set; }

		public int ObjectId { get; set; }

		public DatabaseTraceScope Scope { get; private set; }

		public DateTime Started { get; private set; }

		public TimeSpan? Duration { get; set; }

		public Exception Error { get; set; }
	}

	/// <summary>
	/// След загрузки объекта из БД.
	/// </summary>
	internal sealed class LoadTrace
	{
		public LoadTrace(ORM.Engine.BaseObject loadedObject, DatabaseTraceScope scope)
		{
			Object = loadedObject;
			ObjectId = loadedObject.ObjectID;
			Scope = scope;
			Loaded = DateTime.Now;
		}

		public ORM.Engine.BaseObject Object { get; private set; }

		public int ObjectId { get; private set; }

		public DatabaseTraceScope Scope { get; private set; }

		public DateTime Loaded { get; private set; }
	}

	/// <summary>
	/// Текущая область логирования потока.
	/// </summary>
	internal static class DatabaseTrace
	{
		[ThreadStatic]
		private static DatabaseTraceScope _currentContext;

		/// <summary>
		/// Область, открытая последней в этом потоке; null вне областей.
		/// </summary>
		public static DatabaseTraceScope CurrentContext
		{
			get { return _currentContext; }
			set { _currentContext = value; }
		}
	}

	/// <summary>
	/// Слушатель трассировки: каждое сообщение становится записью лога с текущей областью
	/// логирования потока.
	/// </summary>
	public sealed class DatabaseTraceListener : TraceListener
	{
		private readonly List<DatabaseTraceEntry> _entries = new List<DatabaseTraceEntry>();

		internal IList<DatabaseTraceEntry> Entries
		{
			get { lock (_entries) return _entries.ToArray(); }
		}

		public override void Write(string message)
		{
			Add(TraceEventType.Information, message, null);
		}

		public override void WriteLine(string message)
		{
			Add(TraceEventType.Information, message, null);
		}

		public override void Write(string message, string category)
		{
			Add(TraceEventType.Information, message, category);
		}

		public override void WriteLine(string message, string category)
		{
			Add(TraceEventType.Information, message, category);
		}

		public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message)
		{
			Add(eventType, message, source);
		}

		private void Add(TraceEventType severity, string message, string category)
		{
			var method = new StackFrame(2, false).GetMethod();
			var entry = new DatabaseTraceEntry(this, severity, message, category,
				method == null ? null : method.DeclaringType + "." + method.Name, DatabaseTrace.CurrentContext);
			lock (_entries)
				_entries.Add(entry);
		}
	}
}
