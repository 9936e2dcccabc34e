using System;
using System.Diagnostics;
using System.Threading;

namespace Order.Common.Diagnostics
{
    
    /// <summary>
    /// Область логирования
    /// </summary>
    internal sealed class DatabaseTraceScope : IDisposable
    {
        #region поля

        /// <summary>
        /// Контекст логирования, создавший область.
        /// </summary>
        private readonly object owner;
        #endregion

        #region конструктор

        /// <summary>
        /// Инициализация нового экземпляра класса <see cref="DatabaseTraceScope"/>.
        /// </summary>
        /// <param name="context">Контекст логирования.</param>
        /// <param name="name">Имя области логирования.</param>
        /// <param name="reductionId">Идентификатор сокращения.</param>
        /// <param name="participantId">Идентификатор участника.</param>
        /// <param name="lotParticipantId">Идентификатор лота участника.</param>
        public DatabaseTraceScope(DatabaseTraceContext context, string name, int? reductionId, int? participantId, int? lotParticipantId)
        {
            // The scope becomes current as soon as it is constructed, so each new instance should
            // be created in a using block.
            owner = context;
            Name = name;
            ReductionId = reductionId;
            ParticipantId = participantId;
            LotParticipantId = lotParticipantId;
            // Parent must be read before CurrentContext is replaced below; reversing the order
            // would make the scope its own parent and lose the outer scope.
            Parent = DatabaseTrace.CurrentContext;

            // устанавливаем контекст
            DatabaseTrace.CurrentContext = this;
        }
        #endregion

        #region свойства

        /// <summary>
        /// Имя области логирования.
        /// </summary>
        public string Name { get; private set; }     
        /// <summary>
        /// Идентификатор сокращения.
        /// </summary>
        public int? ReductionId { get; private set; }
        /// <summary>
        /// Идентификатор участника.
        /// </summary>
        public int? ParticipantId { get; private set; }
        /// <summary>
        /// Идентификатор лота участника.
        /// </summary>
        public int? LotParticipantId { get; private set; }

        /// <summary>
        /// Родительская область.
        /// </summary>
        public DatabaseTraceScope Parent { get; private set; }
        #endregion

        #region IDisposable

        /// <summary>
        /// This only restores the parent, so nested scopes must be disposed innermost first;
        /// disposing an outer scope first makes its parent current while the inner scope is still
        /// open. Being an explicit implementation, it is reachable only through IDisposable.
        /// </summary>
        void IDisposable.Dispose()
        {
            // восстанавливаем предыдущий контекст
            DatabaseTrace.CurrentContext = Parent;
        }
        #endregion
    }

    /// <summary>
    /// Запись лога
    /// </summary>
    [DebuggerDisplay("Timestamp = {Timestamp}, Category = {Category}, Message = {Message}")]
    internal sealed class DatabaseTraceEntry
    {
        #region свойства
        /// <summary>
        /// Слушатель, для которого создана запись.
        /// </summary>
        public DatabaseTraceListener For { get; private set; }

        /// <summary>
        /// Серьезность.
        /// </summary>
        public TraceEventType Severity { get; private set; }
        
        /// <summary>
        /// Время записи.
        /// </summary>
        public DateTime Timestamp { get; private set; }

        /// <summary>
        /// Идентификатор процесса.
        /// </summary>
        public long ProcessId { get; private set; }

        /// <summary>
        /// Категория.
        /// </summary>
        public string Category { get; private set; }

        /// <summary>
        /// Сообщение лога.
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// Область логирования.
        /// </summary>
        public DatabaseTraceScope Context { get; private set; }

        /// <summary>
        /// Идентификатор сокращения.
        /// </summary>
        public int ReductionId { get; private set; }

        /// <summary>
        /// Метод логирования.
        /// </summary>
        public string Method { get; private set; }
        #endregion

        #region методы
        /// <summary>
        /// Инициализация нового экземпляра класса <see cref="DatabaseTraceEntry"/>.
        /// </summary>
        /// <param name="for">For.</param>
        /// <param name="severity">Серьезность.</param>
        /// <param name="message">Сообщение лога.</param>
        /// <param name="category">Категория.</param>
        /// <param name="method">Метод логирования.</param>
        /// <param name="context">Область логирования.</param>
        public DatabaseTraceEntry(DatabaseTraceListener @for, TraceEventType severity, string message, string category, string method, DatabaseTraceScope context)
        {
            For = @for;
            Method = method;
            Severity = severity;
            // Local time taken when the entry is created, not when it is written.
            Timestamp = DateTime.Now;
            // Despite the property name, this holds the hash code of the current Thread object,
            // widened to long, not an operating-system process id.
            ProcessId = Thread.CurrentThread.GetHashCode();
            Message = message;
            Category = category;
            // The scope reference is kept after the scope is disposed, so the entry still reaches
            // its whole Parent chain.
            Context = context;
        }
        #endregion
    }

}
