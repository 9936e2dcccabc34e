using System;
using System.Collections.Concurrent;

namespace Order.Common.Commands
{
    /// <summary>
    /// Runs a service contract: the contract object carries the request and comes back with its
    /// result (or the error text) filled in by the handler registered for its type by the host
    /// that serves it.
    /// </summary>
    public static class Executor
    {
        private static readonly ConcurrentDictionary<Type, Func<object, object>> _handlers = new ConcurrentDictionary<Type, Func<object, object>>();

        /// <summary>
        /// Registers the handler of contracts of type T (and of types derived from it that have no
        /// handler of their own); a later registration replaces the earlier one.
        /// </summary>
        public static void Register<T>(Func<T, T> handler) where T : class
        {
            _handlers[typeof(T)] = contract => handler((T)contract);
        }

        /// <summary>
        /// Runs the contract through the handler of its type (the nearest base type that has one)
        /// and returns the contract as the handler filled it.
        /// </summary>
        public static T Execute<T>(T contract) where T : class
        {
            if (contract == null)
                throw new ArgumentNullException("contract");
            for (Type type = contract.GetType(); type != null; type = type.BaseType)
            {
                Func<object, object> handler;
                if (_handlers.TryGetValue(type, out handler))
                    return (T)handler(contract);
            }
            throw new InvalidOperationException("Нет обработчика для контракта " + contract.GetType().FullName + ".");
        }
    }
}
