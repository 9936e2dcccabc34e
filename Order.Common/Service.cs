using System;
using System.Configuration;
using System.Linq;
using ORM.Engine;
using Security.Service;

namespace Order.Common
{
    /// <summary>
    /// Службы площадки, доступные сущностям: роли сервера и файловое хранилище.
    /// </summary>
    public class Service
    {
        private readonly ServiceRoles _roles = new ServiceRoles();
        private readonly ServiceFileManager _fileManager = new ServiceFileManager();

        /// <summary>
        /// Роли, в которых работает сервер (параметр appSettings ServiceRoles: имена через запятую).
        /// </summary>
        public ServiceRoles Roles
        {
            get { return _roles; }
        }

        public ServiceFileManager FileManager
        {
            get { return _fileManager; }
        }
    }

    /// <summary>
    /// Роли сервера.
    /// </summary>
    public class ServiceRoles
    {
        /// <summary>
        /// Сервер работает в роли с этим именем (без учёта регистра).
        /// </summary>
        public bool this[string role]
        {
            get
            {
                string roles = ConfigurationManager.AppSettings["ServiceRoles"] ?? string.Empty;
                return roles.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .Any(r => string.Equals(r.Trim(), role, StringComparison.OrdinalIgnoreCase));
            }
        }
    }

    /// <summary>
    /// Файловое хранилище службы: заводит документы и хранит их содержимое вместе с файлом.
    /// </summary>
    public class ServiceFileManager
    {
        /// <summary>
        /// Заводит (сохраняет) документ с этим именем файла, описанием и новым Guid.
        /// </summary>
        public DocumentFile AddFile(string fileName, string description)
        {
            DocumentFile file = new DocumentFile();
            file.FileName = fileName;
            file.Description = description;
            file.InitGuid();
            file.Save();
            return file;
        }

        /// <summary>
        /// Сохраняет содержимое в последнем заведённом документе с этим именем файла от имени
        /// пользователя контекста; прежнее заменяется.
        /// </summary>
        public void SaveFileContent(string fileName, byte[] content, SecurityContext context)
        {
            if (context == null)
                throw new ArgumentNullException("context");
            DocumentFile file = new DocumentFile().FindObjects(Criterion.Create(ORM.Engine.Security.BaseSaFields.SecurityName, fileName))
                .Cast<DocumentFile>().OrderBy(f => f.ID).LastOrDefault();
            if (file == null)
                throw new System.IO.FileNotFoundException("Документ не заведён в хранилище", fileName);
            file.Content = content;
            file.Save();
        }
    }

    /// <summary>
    /// Общие свойства объектов базы данных (параметры appSettings).
    /// </summary>
    public class DBObjectManager
    {
        /// <summary>
        /// Значение общего свойства; отсутствующее свойство даёт значение по умолчанию.
        /// </summary>
        public T GetCommonPropertyValue<T>(string name)
        {
            string value = ConfigurationManager.AppSettings[name];
            if (string.IsNullOrEmpty(value))
                return default(T);
            if (typeof(T) == typeof(Guid))
                return (T)(object)new Guid(value);
            return (T)Convert.ChangeType(value, typeof(T));
        }
    }
}
