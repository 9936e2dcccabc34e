using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Публикатор закупки: организация, публикующая закупку, с её сведениями, историей действий,
    /// почтовыми документами и папкой загрузки файлов.
    /// </summary>
    [Serializable]
    public class PurchasePublisher : BaseObject
    {
        public int ID { get; set; }

        /// <summary>Сведения публикатора.</summary>
        public PublisherInfo Info { get; set; } = new PublisherInfo();

        /// <summary>Сведения публикатора (то же, что Info).</summary>
        public PublisherInfo info
        {
            get { return Info; }
        }

        /// <summary>Адреса электронной почты публикатора.</summary>
        public List<string> Emails { get; set; } = new List<string>();

        /// <summary>Публикатор работает в демонстрационном режиме.</summary>
        public bool IsInDemoMode { get; set; }

        /// <summary>Документы, отправленные публикатору по почте.</summary>
        public List<DocumentFile> MailDocs { get; } = new List<DocumentFile>();

        /// <summary>История действий публикатора.</summary>
        public OrganizatorHistories RegistratorHistories
        {
            get { return new OrganizatorHistories(this); }
        }

        /// <summary>Зарегистрированные импорты пакетов документов публикатора.</summary>
        public PackageRegisterImports PackageRegisterImports
        {
            get { return new PackageRegisterImports(); }
        }

        /// <summary>Текущее время сервера базы данных.</summary>
        public DateTime CurrentSqlDateTime
        {
            get { return DateTime.Now; }
        }

        /// <summary>Сохраняет публикатора.</summary>
        public void Update()
        {
            Save();
        }

        /// <summary>Фиксирует изменения публикатора (сохраняет его).</summary>
        public void СommitTransaction()
        {
            Save();
        }

        /// <summary>
        /// Папка, в которую загружаются файлы публикатора (создаётся при необходимости); newFolder -
        /// отдельная новая папка внутри неё.
        /// </summary>
        public string GetDownloadPath(bool newFolder = false)
        {
            var path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "PurchasePublisher", ID.ToString());
            if (newFolder)
                path = System.IO.Path.Combine(path, Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(path);
            return path;
        }
    }

    /// <summary>
    /// Сведения публикатора.
    /// </summary>
    [Serializable]
    public class PublisherInfo
    {
        public string FullName { get; set; }

        public string Phone { get; set; }
    }

    /// <summary>
    /// Команда, выполненная в действии истории организатора.
    /// </summary>
    [Serializable]
    public class OrganizatorCommand
    {
        public string Title { get; set; }
    }

    /// <summary>
    /// Запись истории действий организатора (публикатора).
    /// </summary>
    [Serializable]
    public class OrganizatorHistory : BaseObject
    {
        public int ID { get; set; }

        /// <summary>Публикатор, выполнивший действие.</summary>
        public PurchasePublisher Publisher { get; set; }

        /// <summary>Организатор, для которого записано действие.</summary>
        public Customer Organizer { get; set; }

        public OrganizatorOperation Operation { get; set; }

        public OrganizatorCommand Command { get; set; }

        public DateTime StartDate { get; set; }

        public string Text { get; set; }

        public string IndexNum { get; set; }

        public DateTime EventDate { get; set; }

        public string Description { get; set; }

        public DateTime? OrganizatorCreateTime { get; set; }

        public string РегистрацияОбРазъясненииЗаказчик { get; set; }

        public string РегистрацияОбРазъясненииЕИ { get; set; }

        /// <summary>Сохраняет запись.</summary>
        public void Update()
        {
            Save();
        }
    }

    /// <summary>
    /// История действий публикатора: сохранённые записи и добавление новой.
    /// </summary>
    public class OrganizatorHistories : IEnumerable<OrganizatorHistory>
    {
        private readonly PurchasePublisher _publisher;

        public OrganizatorHistories(PurchasePublisher publisher)
        {
            _publisher = publisher;
        }

        /// <summary>Новая запись публикатора (сохраняется её Update).</summary>
        public OrganizatorHistory AddNew()
        {
            return new OrganizatorHistory { Publisher = _publisher, StartDate = DateTime.Now };
        }

        public IEnumerator<OrganizatorHistory> GetEnumerator()
        {
            return BaseObject.SearchByAttributes<OrganizatorHistory>(new Hashtable { { "Publisher", _publisher } })
                .AsEnumerable().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Зарегистрированные импорты пакетов документов.
    /// </summary>
    public class PackageRegisterImports
    {
        /// <summary>
        /// Зарегистрирован ли уже у публикатора импорт с этим текстом (кроме записи historyId).
        /// </summary>
        public bool Contains(int historyId, PurchasePublisher publisher, string comment)
        {
            return BaseObject.SearchByAttributes<OrganizatorHistory>(new Hashtable { { "Publisher", publisher },
                    { "Operation", OrganizatorOperation.DocumentPackageImport }, { "Text", comment } })
                .Any(h => h.ID != historyId);
        }
    }
}
