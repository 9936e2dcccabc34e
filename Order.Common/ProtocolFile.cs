using System;
using System.Linq;
using System.Reflection;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Файл протокола; перенос и копирование файлов протокола между списками файлов.
    /// </summary>
    [Serializable]
    public class ProtocolFile : DocumentFile
    {
        /// <summary>
        /// Перенести файл в список target (copy = false: файл перепривязывается к владельцу списка)
        /// или добавить в него копию файла (copy = true: исходный файл остаётся на месте).
        /// </summary>
        public static void EasyCopyMove(BaseObject file, ChildList target, bool copy)
        {
            var item = file;
            if (copy)
            {
                item = (BaseObject)Activator.CreateInstance(file.GetType());
                foreach (var property in file.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && p.Name != "ID"))
                {
                    property.SetValue(item, property.GetValue(file));
                }
            }

            // Ссылка на прежнего владельца снимается, чтобы список target проставил своего.
            if (target.BackReference != null && !target.BackReference.Contains("."))
            {
                var backReference = item.GetType().GetProperty(target.BackReference);
                if (backReference != null && backReference.CanWrite)
                    backReference.SetValue(item, null);
            }

            target.Add(item);
        }

        /// <summary>Сертификат организатора, которым подписан файл протокола (null - не подписан).</summary>
        public DigitCertificate OrganizerDigitCertificate
        {
            get { return GetValue<DigitCertificate>("OrganizerDigitCertificate"); }
            set { SetValue("OrganizerDigitCertificate", value); }
        }
    }

    /// <summary>
    /// Область (using-блок) работы с объектами протокола; capacity - на сколько объектов она
    /// рассчитана. Области могут вкладываться, открытые области учитываются по потоку.
    /// </summary>
    public sealed class MarkManipulationWall : IDisposable
    {
        [ThreadStatic]
        private static int _depth;

        private bool _disposed;

        public MarkManipulationWall(int capacity)
        {
            Capacity = capacity;
            _depth++;
        }

        public int Capacity { get; }

        /// <summary>Открыта ли в текущем потоке хотя бы одна область</summary>
        public static bool IsActive { get { return _depth > 0; } }

        public void Dispose()
        {
            if (_disposed)
                return;
            _disposed = true;
            _depth--;
        }
    }
}
