/*
 * Moves a stored document file between its database record, an external storage service, the local
 * disk and the XML blocks of the FL44 integration. AfterLoad and BeforeSave keep a
 * DocumentFileInfo extension in step with the object, and BeforeSave first marks external
 * signatures as moved to storage. File bytes are read through GetOrDownloadContent, which asks the
 * storage service when the file is marked as moved and otherwise uses the database copy; the
 * export builders and SaveToDisk both read through it. Export_to_OOS combines the print-form and
 * attachment builders, and ImportFromOOS and ImportPrintForm fill the fields back from such XML
 * blocks. Static helpers build length-limited, unique or random names for files and folders on
 * disk.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using BaseTrade.Contracts.Tender.Common;
using ClientConfig;
using ZENTANO.Common.Services.Security;
using ORM.Engine;
using ORM.Engine.BinaryContent;
using ORM.Engine.Serialization;
using ORM.Security;
using RTS;
using RTS.Engine.BinaryContent;
using Services.Common;
using mWebUtils = RTS.Web.Utils;
using DbRo = RTS.Engine.Ro;
using Config = BaseTrade.Contracts.Order.Common.CommonConfig;
using StorageService.Client.Extensions;
using StorageService.Client.Service;
using StorageService.Model;
using Path = System.IO.Path;

namespace Order.Common
{
    using CommonConfig = BaseTrade.Contracts.Order.Common.CommonConfig;

    /// <summary>
    /// Файл документа
    /// </summary>
    [Serializable]
    public partial class DocumentFile : DatabaseStoredFile
    {
        /// <summary>
        /// Pattern text is the escaped invalid file-name characters followed by the escaped invalid
        /// path characters, joined into a single string.
        /// </summary>
        private static readonly Regex _forbiddenSymbolsRegex = new Regex(String.Format("{0}",
            Regex.Escape(new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars()))));

        /// <summary>
        /// Matches a viewsign.aspx link whose c parameter looks like Base64 ending in one or two
        /// '=' signs, followed by exactly two repetitions of "&amp;amp;amp;" and the characters up
        /// to the next double quote.
        /// </summary>
        private static readonly Regex _viewSignBrokenLinkRegex =
            new Regex("viewsign.aspx\\?c=([A-Za-z0-9+/]+={1,2})(&amp;amp;([^\\\"]*)){2}", RegexOptions.Compiled);

        /// <summary>
        /// Rebuilds a matched link as Viewsign.aspx with the captured c value Base64-encoded once
        /// more from its ASCII bytes; group 2 keeps only the last of the two "&amp;amp;amp;"
        /// repetitions, so the first one is dropped from the result.
        /// </summary>
        private static readonly MatchEvaluator _viewSignBrokenLinkMatchEvaluator = match => String.Format("Viewsign.aspx?c={0}{1}",
            System.Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(match.Result("$1"))), match.Result("$2"));

        /// <summary>
        /// Всегда изменяет Guid
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InitGuid()
        {
            // Each call draws a fresh random GUID, so the previous identifier is lost; CopyTo
            // relies on this to give a copy its own Guid.
            SetWithoutControl(BaseFields.Guid, Guid = System.Guid.NewGuid().ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override sealed void AfterLoad()
        {
            // Base loading runs first so the fields are filled before the extension is populated
            // from them.
            base.AfterLoad();
            // DocumentFileInfo is the Extenssion cast to DocumentFileInfo, so it is null when the
            // extension is of another type.
            var documentFileInfo = DocumentFileInfo;
            documentFileInfo.Populate(this);
        }

        /// <summary>
        /// True, если объект может быть использован для сохраниения данных в таблицу FILES_CONTENTS 
        /// </summary>
        protected override sealed bool IsAssignableFromDocumentFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SuppressMovedToStorageContent()
        {
            // Only sets the flag and never clears it: a signature with an external identifier is
            // treated as living in storage, while every other file keeps its current value.
            if (IsExternalSignature)
                IsMovedToStorage = true;
        }

        /// <summary>
        /// Указывает, что внешний идентификатор файла не задан
        /// </summary>
        public bool ExternalIdIsNull
        {
            // ExternalId parses the stored string, so this check also reads that field.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ExternalId == null; }
        }

        /// <summary>
        /// Указывает, является ли файл внешней подписью
        /// </summary>
        public bool IsExternalSignature
        {
            // Both conditions are needed: a plain file with an ExternalId, or a signature without
            // one, is not an external signature.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return IsSignature && !ExternalIdIsNull; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override sealed void BeforeSave()
        {
            // Runs before base.BeforeSave so the storage flag is already set when the base class
            // prepares the record.
            SuppressMovedToStorageContent();
            base.BeforeSave();
            var documentFileInfo = DocumentFileInfo;
            // Called after base.BeforeSave, so the extension hands its values to the object last.
            documentFileInfo.Read(this);
        }

        /// <summary>
        /// Список полей, которые необходимо просмотреть для 
        /// обработки информации, включаемой в файл при
        /// отображении страниц документов.
        /// </summary>
        public static PathsCollection AllAttributesForView
        {
            // Always returns null.
            [MethodImpl(MethodImplOptions.NoInlining)] get { return null; }
        }

        /// <summary>
        /// Копирует данные при создании копии объекта
        /// </summary>
        /// <param name="obj">Создаваемая копия объекта</param>
        /// <param name="excludeFields">Список полей, исключаемых из копирования.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override sealed void CopyTo(BaseObject obj, Hashtable excludeFields)
        {
            // Only forwards to the base copy; the DocumentFile overload below handles Guid,
            // storage and signature fields.
            base.CopyTo(obj, excludeFields);
        }

        /// <summary>
        /// Копирует данные из текущего объекта в переданный объект
        /// </summary>
        /// <param name="destinationFile">Объект, в который необходимо выполнить копирование</param>
        /// <param name="resignContent">Нужно-ли выполнять переподписание содержимого</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(DocumentFile destinationFile, bool resignContent)
        {
            // Source values are read into locals before the destination is reset and base.CopyTo
            // runs, so those steps cannot change what gets written back.
            var newFileName = FileName;
            var newDescription = Description;
            var newHash = Hash;
            var newVirusState = VirusState;
            var newComment = Comment;
            var newDocumentName = DocumentName;
            // Copies the external identifier as is; when it is missing, the destination ends up
            // with none.
            var newExternalId = ExternalIdIsNull ? (Guid?)null : ExternalId.Value;
            // Parsing the source Guid throws when it is null or not in GUID format; the parsed
            // value becomes the destination's ExternalGuid, linking the copy to its source.
            var newExternalGuid = new Guid(Guid);
            // Clears every base attribute on the destination so no value from its earlier state
            // survives the copy.
            AllBaseAttributes.ForEach(path => destinationFile.ResetFieldValue(path.ToString()));
            // With resignContent the Content, Signature and _parent fields are left out of the
            // copy, so the destination gets no content or signature; without it only _parent is
            // excluded and content and signature are copied.
            base.CopyTo(destinationFile, resignContent ? Hashtable.Synchronized(new Hashtable { { "Content", null }, { "Signature", null }, { "_parent", null } }) : new Hashtable { { "_parent", null } });
            // The copy gets its own new Guid, while the source Guid is kept as its ExternalGuid on
            // the next lines.
            destinationFile.InitGuid();
            destinationFile.ExternalId = newExternalId;
            destinationFile.ExternalGuid = newExternalGuid;
            destinationFile.FileName = newFileName;
            destinationFile.Description = newDescription;
            // When content is not copied, the hash, virus status and storage location are carried
            // over, so the destination still points at the same stored bytes.
            if (resignContent)
            {
                destinationFile.Hash = newHash;
                destinationFile.VirusState = newVirusState;
                destinationFile.IsMovedToStorage = IsMovedToStorage;
                destinationFile.StorageID = StorageID;
                destinationFile.StorageDate = StorageDate;
            }

            destinationFile.Comment = newComment;
            destinationFile.DocumentName = newDocumentName;
        }

        /// <summary>
        /// Формирует тег вложения для оос интеграции
        /// </summary>
        /// <param name="IsIncludeFileContent">Включать данные о содержимом файла</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Export_to_OOS(bool IsIncludeFileContent)
        {
            // Builds up to two blocks, each followed by CRLF: an optional print form with content,
            // then either a signature print form or an attachment block.
            StringBuilder documents_inner_xml = new StringBuilder();

            // A print-form block carrying the Base64, compressed file content is written only when
            // the caller asks for it.
            if (IsIncludeFileContent)
            {
                documents_inner_xml.Append(BuildPrintFormTagFL44(true));
                documents_inner_xml.Append("\r\n");
            }
            // Same test as IsExternalSignature: external signatures are exported as a print form
            // without content, and every other file as an attachment block with a check link.
            if (IsSignature && !ExternalIdIsNull)
            {
                documents_inner_xml.Append(BuildPrintFormTagFL44(false));
                documents_inner_xml.Append("\r\n");
            }
            else
            {
                documents_inner_xml.Append(BuildAttachmentTagFL44(false));
                documents_inner_xml.Append("\r\n");
            }

            return documents_inner_xml.ToString();
        }

        /// <summary>
        /// Формирует тег вложения для оос интеграции
        /// </summary>
        /// <param name="IsIncludeFileContent">Включать данные о содержимом файла</param>
        /// <param name="signature">Дополнительный выход возвращающий подпись файла</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Export_to_OOS(bool IsIncludeFileContent, out string signature)
        {
            // Unlike the other overload, this one writes only the print form with content; when
            // IsIncludeFileContent is false it returns an empty string and signature stays null.
            StringBuilder documents_inner_xml = new StringBuilder();
            signature = null;
            if (IsIncludeFileContent)
            {
                documents_inner_xml.Append(BuildPrintFormTagFL44(true, out signature));
                documents_inner_xml.Append("\r\n");
            }

            return documents_inner_xml.ToString();
        }

        /// <summary>
        /// 
        /// Формирует печатную форму вложения предназначенную
        /// для FL44 интеграции
        /// 
        /// в одной печатной форме объединены файл, подпись файла,
        /// хеш файла и прочие поля, необходимые для интеграции 
        /// и представляющие в совокупности фрагмент документа, тег attachments
        /// 
        /// </summary>
        /// <param name="includeFileContent"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string BuildPrintFormTagFL44(bool includeFileContent)
        {
            // Calls the two-argument overload and drops the signature it returns.
            string signature;
            return BuildPrintFormTagFL44(includeFileContent, out signature);
        }

        /// <summary>
        /// 
        /// Формирует печатную форму вложения предназначенную
        /// для FL44 интеграции
        /// 
        /// в одной печатной форме объединены файл, подпись файла,
        /// хеш файла и прочие поля, необходимые для интеграции 
        /// и представляющие в совокупности фрагмент документа, тег attachments
        /// 
        /// </summary>
        /// <param name="includeFileContent"></param>
        /// <param name="signature"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string BuildPrintFormTagFL44(bool includeFileContent, out string signature)
        {
            // Reads from the storage service when the file is marked as moved there, otherwise
            // from the database; no content at all ends the export with an exception.
            var content = GetOrDownloadContent();
            if (content == null)
                throw new Exception("Не удалось получить содержимое файла");

            content = FixViewSignLink(content);

            // Local server time, stamped into the block in XML Schema format.
            DateTime printform_date_time_stamp = DateTime.Now;
            StringBuilder printForm_inner_xml = new StringBuilder();
            printForm_inner_xml.Append("<block>");
            // The order number comes from the DocumentFileInfo extension and defaults to 1 when no
            // Index is set.
            printForm_inner_xml.AppendFormat("<number>{0}</number>", (Extenssion as DocumentFileInfo).Index??1);
            //FileName можно хранить в полностью корректном формате, отображение на экране ломаться не будет
            printForm_inner_xml.AppendFormat("<name>{0}</name>", mWebUtils.WebUtils.EscapeXml(FileName));
            // A null description is written as an empty element, not as an omitted one.
            printForm_inner_xml.AppendFormat("<description>{0}</description>", mWebUtils.WebUtils.EscapeXml(Description == null ? "" : Description));
            printForm_inner_xml.AppendFormat("<published_by>{0}</published_by>", mWebUtils.WebUtils.EscapeXml(SystemId));
            printForm_inner_xml.AppendFormat("<file_id>{0}</file_id>", Guid);
            printForm_inner_xml.AppendFormat("<hash>{0}</hash>", mWebUtils.WebUtils.EscapeXml(Hash));
            printForm_inner_xml.AppendFormat("<signature>{0}</signature>", mWebUtils.WebUtils.EscapeXml(Signature));
            // Returned to the caller as a string, or null when there is no signature.
            signature = Signature != null ? Signature.ToString() : null;
            printForm_inner_xml.AppendFormat("<printform_date_time_stamp>{0}</printform_date_time_stamp>", RTS.Convert.DateTimeToXmlSchemeString(printform_date_time_stamp));
            // Writes 15728640 when content is included and 524288 otherwise.
            printForm_inner_xml.AppendFormat("<MaxPrintFormContentLength>{0}</MaxPrintFormContentLength>", includeFileContent ? 15728640 : 524288);
            // Including content requires a non-empty Content: null or zero length is logged with
            // Guid and ID and then thrown, naming the file.
            if (includeFileContent && (Content == null || Content.Length == 0))
            {
                Log.ErrorFormat("Отсутствует содержимое файла guid = {0}, id = {1}",
                  Guid, ID);
                throw new Exception(
                  String.Format("Отсутствует содержимое файла \"{0}\", guid = {1}", FileName, Guid));
            }
            if (includeFileContent && (Content != null))
            {
                // The content is passed through ForErClearingCompress.GetBestCompressMethod and
                // Base64-encoded; the compress attribute is always written as "2".
                printForm_inner_xml.AppendFormat("<encoded_content compress=\"2\">{0}</encoded_content>", System.Convert.ToBase64String(ForErClearingCompress.GetBestCompressMethod(Content)));
            }
            printForm_inner_xml.Append("</block>");

            return printForm_inner_xml.ToString();
        }

        /// <summary>
        /// Формирует тег вложения для FL44 интеграции
        /// </summary>
        /// <param name="includeFileContent"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string BuildAttachmentTagFL44(bool includeFileContent)
        {
            // Builds an attachment block that refers to the file by id, path and check link; it
            // carries no content.
            StringBuilder attachment_inner_xml = new StringBuilder();
            attachment_inner_xml.Append("<block>");
            attachment_inner_xml.AppendFormat("<file_id>{0}</file_id>", Guid);
            // File names longer than 200 characters are shortened in the middle; an empty name
            // throws.
            attachment_inner_xml.AppendFormat("<file_path>{0}</file_path>", GetFileNameForXml());

            // The link host is read from the recalc-electronic-signature external-name setting in
            // CommonConfig, and SignatureCheckLink is appended as the F parameter.
            string check_link = "https://"
                + CommonConfig.Instance[CommonConfig.PROPERTY_RECALC_ELECTRONIC_SIGNATURE_EXTERNAL_NAME]
                + "/lot_api.asp?F="
                + SignatureCheckLink;
            // The whole link is XML-escaped because the query string can contain characters that
            // are special in XML.
            attachment_inner_xml.AppendFormat("<check_link in_body=\"true\">{0}</check_link>", mWebUtils.WebUtils.EscapeXml(check_link));
            attachment_inner_xml.Append("</block>");

            return attachment_inner_xml.ToString();
        }

        /// <summary>
        /// Формирует имя файла для xml
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetFileNameForXml()
        {
            // The extension is kept whole and only the base name is shortened, so the
            // 200-character limit covers the name plus the extension.
            const int maxFileNameLength = 200;
            if (String.IsNullOrEmpty(FileName))
                throw new Exception(String.Format("Имя файла guid = {0}, id = {1} не может быть пустым", Guid, ID));

            var fileName = FileName;
            var extension = Path.GetExtension(fileName);
            // Path.GetExtension includes the dot, so for "report.pdf" the base is "report" and the
            // extension ".pdf".
            fileName = fileName.Substring(0, fileName.Length - extension.Length);

            // Example: a 210-character base with ".pdf" gives 214 > 200, so the base is cut to 196
            // characters and the full name is exactly 200.
            if (fileName.Length + extension.Length > maxFileNameLength)
                fileName = TruncateText(fileName, maxFileNameLength - extension.Length);

            var fullName = fileName + extension;
            return mWebUtils.WebUtils.EscapeXml(fullName);
        }

        /// <summary>
        /// Обрезает строку до получения необходимого размера
        /// </summary>
        /// <param name="text">Исходная строка</param>
        /// <param name="maxLength">Максимальная длина</param>
        /// <returns>обрезанная строка</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string TruncateText(string text, int maxLength)
        {
            const string mask = "...";
            // Keeps the first half of the allowed length before the "..." and fills the rest from
            // the end. Example: text of 210 characters and maxLength 196 give firstBound (196-3)/2
            // = 96 and secondBound 210-196+96+3 = 113, so 96 characters + "..." + the last 97
            // characters = 196.
            var firstBound = (maxLength - mask.Length) / 2;
            var secondBound = text.Length - maxLength + firstBound + mask.Length;

            return String.Format("{0}{1}{2}", text.Substring(0, firstBound), mask, text.Substring(secondBound));
        }

        /// <summary>
        /// Выполняет импорт атрибутов текущего объекта
        /// из тега вложения (функционал FL44)
        /// </summary>
        /// <param name="fileNode">Содержит тег вложения</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ImportFromOOS(XmlNode fileNode)
        {
            // Each element is optional; a missing one leaves the matching field unchanged. All
            // values are trimmed and set without the usual field control.
            var number = fileNode.SelectSingleNode("number");
            if (number != null)
                SetWithoutControl(BaseFields.Index, System.Convert.ToInt32(number.InnerText.Trim()));
            var name = fileNode.SelectSingleNode("name");
            // The file name from the block is stored in the SecurityName field.
            if (name != null)
                SetWithoutControl(ORM.Engine.Security.BaseSaFields.SecurityName, name.InnerText.Trim());
            var publishedBy = fileNode.SelectSingleNode("published_by");
            if (publishedBy != null)
                SetWithoutControl(mFields.SystemId, publishedBy.InnerText.Trim());
            var fileId = fileNode.SelectSingleNode("file_id");
            if (fileId != null)
                SetWithoutControl(BaseFields.Guid, fileId.InnerText.Trim());
            var hash = fileNode.SelectSingleNode("hash");
            if (hash != null)
                SetWithoutControl(Fields.Hash, hash.InnerText.Trim());

            // The signature arrives as Base64: it is decoded and the bytes are encrypted with
            // KeyValueXmlSecurity before being stored; invalid Base64 throws.
            var signature = fileNode.SelectSingleNode("signature");
            if (signature != null)
                SetWithoutControl(Fields.Signature,
                    KeyValueXmlSecurity.Instance.Encrypt(System.Convert.FromBase64String(signature.InnerText.Trim())));
            var description = fileNode.SelectSingleNode("description");
            if (description != null)
                SetWithoutControl(Fields.Description, description.InnerText.Trim());
        }


        /// <summary>
        /// Выполняет импорт атрибутов текущего объекта
        /// из печатной формы документа
        /// </summary>
        /// <param name="fileNode">Содержит тег вложения</param>
        /// <param name="fileName">Содержит имя файла из тега вложения</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ImportPrintForm(XmlNode fileNode, string fileName)
        {
            // Unlike ImportFromOOS, the number goes to the DocumentFileInfo extension's Index
            // rather than to the Index field, and BeforeSave hands the extension back to the
            // object.
            var number = fileNode.SelectSingleNode("number");
            if (number != null)
            {
                var index = System.Convert.ToInt32(number.InnerText.Trim());
                var info = DocumentFileInfo;
                info.Index = index;
            }

            // The name comes from the caller, not from the node, and is skipped when null; no
            // signature is imported from a print form.
            if (fileName != null)
                SetWithoutControl(ORM.Engine.Security.BaseSaFields.SecurityName, fileName.Trim());

            var publishedBy = fileNode.SelectSingleNode("published_by");
            if (publishedBy != null)
                SetWithoutControl(mFields.SystemId, publishedBy.InnerText.Trim());

            var fileId = fileNode.SelectSingleNode("file_id");
            if (fileId != null)
                SetWithoutControl(BaseFields.Guid, fileId.InnerText.Trim());

            var hash = fileNode.SelectSingleNode("hash");
            if (hash != null)
                SetWithoutControl(Fields.Hash, hash.InnerText.Trim());

            var systemDescription = fileNode.SelectSingleNode("description");
            if (systemDescription != null)
                SetWithoutControl(Fields.Description, systemDescription.InnerText.Trim());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string CalcHash()
        {
            // Hashes the content currently held by the object and does not download it from
            // storage first.
            return CalcHash(Content);
        }

        /// <summary>
        /// Получить имя сохраняемого файла
        /// </summary>
        public string SavableFileName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Builds a name whose full path, including a "{prefix}_{guid}\" folder and
                // EnsurePath, stays within 260 characters.
                const int maxTotalPathLength = 260;
                const int minimumFileNameLength = 24;
                const string iso = "iso8859_1";

                // Signatures are saved under their DocumentName, all other files under their
                // FileName.
                var fileName = IsSignature
                    ? DocumentName
                    : FileName;

                fileName = RemoveForbiddenSymbols(fileName);

                // A repaired name is used only if it has no '?', which marks a failed repair;
                // otherwise the cleaned name is kept.
                var decodedFileName = RTS.Convert.RepairXmlEncoding(fileName, iso);
                // Если эта функция не может корректно получить имя файла, то она вернет строку, содержащую знак вопроса "?"
                if (decodedFileName.IndexOf("?", System.StringComparison.Ordinal) == -1)
                    fileName = decodedFileName;


                var fileExtention = Path.GetExtension(fileName);
                var withoutExtentionFileName = fileName.Substring(0, fileName.Length - fileExtention.Length);

                // The EnsurePath prefix counts against the limit because it is put in front of the
                // returned name.
                var fileNameExtendClausesLength = EnsurePath == null ? 0 : EnsurePath.Length;
                const string folderNameTemplate = "{0}_{1}\\";
                var guidStr = Guid;

                var folderName = String.Format(folderNameTemplate, GetPrefix(), guidStr);
                // Example: with a 30-character folder name and a 10-character EnsurePath, 260 - 30
                // - 10 = 220 characters remain for the name.
                var allowableFilePath = maxTotalPathLength - folderName.Length - fileNameExtendClausesLength;

                // Names that fit are returned unchanged apart from the EnsurePath prefix.
                if (fileName.Length <= allowableFilePath)
                    return String.Format("{0}{1}", EnsurePath, fileName);

                // Length of the "..." placed between the kept head and tail.
                const int mask = 3;

                // An extension of three characters or fewer, counting the dot (such as ".gz"), or
                // one long enough to use up all 24 characters, leads to a random name. Because
                // Path.GetRandomFileName is random, two reads of this property can return
                // different names.
                if (fileExtention.Length <= mask || minimumFileNameLength - fileExtention.Length <= 0)
                    return String.Format("{0}{1}", EnsurePath, Path.GetRandomFileName());

                // The tail keeps the last 24 minus extension-length characters of the base name,
                // for example 19 characters for ".docx", transliterated unless EnsureTranslit is
                // set.
                var maskEnding = withoutExtentionFileName.Substring(withoutExtentionFileName.Length - (minimumFileNameLength - fileExtention.Length)).EncodeToSafeTranslit(!EnsureTranslit);
                // The head is as long as the remaining budget allows after EnsurePath, extension,
                // tail and "...", but never longer than the part of the base name not used by the
                // tail.
                var maskBeginning = withoutExtentionFileName.Substring(0,
                    Math.Min(
                        withoutExtentionFileName.Length - maskEnding.Length, allowableFilePath - fileNameExtendClausesLength - fileExtention.Length - maskEnding.Length - mask))
                    .EncodeToSafeTranslit(!EnsureTranslit);

                // Produces EnsurePath + head + "..." + tail + extension.
                return String.Format("{0}{1}...{2}{3}", EnsurePath, maskBeginning, maskEnding, fileExtention);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveToDisk(string path)
        {
            string fileName;

            // Discards the name actually used.
            SaveToDisk(path, out fileName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveToDisk(string path, out string fileName)
        {
            // Повторно получать свойство SavableFileName не стоит.
            fileName = SavableFileName;
            // Content may come from the storage service, so writing the file can involve a
            // download.
            byte[] content = GetOrDownloadContent();
            SaveToDisk(path, fileName, content);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SaveToDisk(string path, string fileName, byte[] data)
        {
            // Creates the folder when it is missing.
            if (Directory.Exists(path) == false)
                Directory.CreateDirectory(path);

            // The path is joined to the name directly, so it must already end with a separator;
            // FileMode.Create replaces any existing file.
            var stream = new FileStream(path + fileName, FileMode.Create);

            stream.Write(data, 0, data.Length);

            stream.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] GetOrDownloadContent()
        {
            // Only files flagged as moved to storage are looked up there; every other file is read
            // from the database copy.
            if (IsMovedToStorage)
            {
                Log.InfoFormat("Загрузка файла с id = {0} из хранилища, идентификатор в хранилище {1}", ID, StorageID);

                var storageClient = StorageServiceClientFactory.CreateClient();

                // The request is built from this file by CreateFileRequest.
                var downloadResult = storageClient.DownloadFile(CreateFileRequest());

                // The content is fetched over HTTP only when the download succeeds and returns a
                // non-empty redirect URL; a successful result without a URL is logged, and a
                // failed one falls through without a log. Both cases use the database copy.
                if (downloadResult.Status)
                {
                    if (System.Convert.ToString(downloadResult.RedirectUrl) != "")
                    {
                        return GetContentByUrl(downloadResult.RedirectUrl);
                    }
                    Log.InfoFormat("Загрузка из хранилища не удалась, Status = {0}, Description = {1}", downloadResult.Status, downloadResult.Description);
                }
            }

            return base.GetContent();
        }

        /// <summary>
        /// Обеспечивает применимость пути (szLength &lt;= MAX_PATH). Если путь слишком длинный, то оставляет начало и конец, удаляя лишние символы в середине
        /// </summary>
        /// <param name="path">папка по которой необходимо сформировать обрезанный путь</param>
        /// <param name="fileName">имя файла по которому необходимо сформировать обрезанный путь</param>
        /// <returns>Обрезанный путь, длины не больше MAX_PATH</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string EnsureMaxPath(string path, string fileName)
        {
            // Keeps at most 150 minus path-length characters of the name without its extension,
            // then adds ".._", a new GUID and the original extension. Example: "C:\tmp\" (7
            // characters) and "report.pdf" give "C:\tmp\report.._<guid>.pdf".
            const int maxPath = 260;
            const int fileNameMaximunLength = 150;

            // Adds a trailing backslash so the name is not glued to the last folder.
            if (path[path.Length - 1] != '\\')
                path = path + "\\";

            int path_long_size = path.Length;
            int fname_long_size = fileName.Length;
            int max_file_path_size = fileNameMaximunLength - path_long_size;
            int max_file_path_size_extra = maxPath - path_long_size;
            int max_file_path_mask = max_file_path_size_extra - max_file_path_size;
            int fext_long_size = System.IO.Path.GetExtension(fileName).Length;
            int fname_long_size_extra = fname_long_size - fext_long_size;
            int fname_left_size = fname_long_size_extra > max_file_path_size ? max_file_path_size : fname_long_size_extra;
            // A path longer than 150 characters makes the allowed length negative, and Substring
            // then throws.
            string fname = fileName.Substring(0, fname_left_size);
            int mask_size = fname_long_size_extra > max_file_path_size ? max_file_path_mask : 0;
            // The GUID makes each call return a different name, even for the same input.
            return path + fname + ".._" + System.Guid.NewGuid() + fileName.Substring(fname_long_size - fext_long_size, fext_long_size);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string EnsureMaxPath(string path, string fileName, int spareSpace)
        {
            // Works like the two-argument overload, but spareSpace reduces the extra room, and
            // only the last three characters of the name are used as the extension.
            const int maxPath = 260;
            const int fileNameMaximunLength = 150;

            if (path[path.Length - 1] != '\\')
                path = path + "\\";

            int path_long_size = path.Length;
            int fname_long_size = fileName.Length;
            int max_file_path_size = fileNameMaximunLength - path_long_size;
            int max_file_path_size_extra = maxPath - path_long_size - spareSpace;
            int max_file_path_mask = max_file_path_size_extra - max_file_path_size;
            /* Обрезка расширения */
            int fext_long_size_extra = System.IO.Path.GetExtension(fileName).Length;
            int fname_long_size_extra = fname_long_size - fext_long_size_extra;
            // Example: for "report.pdf" the last three characters "pdf" are kept and a dot is
            // added before them in the result.
            int fext_left_size = System.Math.Min(3, fext_long_size_extra);
            string fext = fileName.Substring(fname_long_size - fext_left_size, fext_left_size);
            /* Обрезка имени файла */
            int fname_left_size = fname_long_size_extra > max_file_path_size ? max_file_path_size : fname_long_size_extra;
            string fname = fileName.Substring(0, fname_left_size);
            int mask_size = fname_long_size_extra > max_file_path_size ? max_file_path_mask : 0;
            return path + fname + ".." + System.Guid.NewGuid() + "." + fext;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetUniqueFileName(string path, string fileName)
        {
            const string mask = "_";
            // Builds a name through EnsureMaxPath and checks whether that file exists.
            string fileNameRenamed = EnsureMaxPath(path, fileName);//peremelavam path to fileName
            // On each collision another "_" is added in front of the original name and the path is
            // rebuilt; since each build adds a new GUID, a repeat collision is unlikely.
            while (File.Exists(fileNameRenamed))
            {
                fileNameRenamed = EnsureMaxPath(path, mask + fileName);
                fileName = mask + fileName;
            }
            return fileNameRenamed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetRandomFileName(string fileExtention)
        {
            // A missing or empty extension gives a bare GUID name.
            if (!string.IsNullOrEmpty(fileExtention))
            {
                // Adds a dot only when the extension has none, so "pdf" and ".pdf" both give
                // "<guid>.pdf".
                var point = fileExtention.Contains(".") ? "" : ".";
                return string.Format("{0}{1}{2}", System.Guid.NewGuid(), point, fileExtention);
            }

            return System.Guid.NewGuid().ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetRandomUniqueFileName(string path, string fileExtention)
        {
            string fileName = GetRandomFileName(fileExtention);
            // Draws new GUID names until none exists under the path; the path is joined directly
            // and must end with a separator.
            while (File.Exists(path + fileName))
                fileName = GetRandomFileName(fileExtention);

            return fileName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetUniqueDirectoryName(string path, string dirName)
        {
            // The suffix is "_" plus the original name, so "docs" becomes "docs_docs", then
            // "docs_docs_docs" on each further collision.
            var mask = "_" + dirName;
            // The first check joins path and name directly; later checks pass the path through
            // EnsurePath first.
            string dirNameRenamed = path + dirName; //peremelavam path to dirName
            while (Directory.Exists(dirNameRenamed))
            {
                dirName = dirName + mask;//delaem eshe odin dir_
                dirNameRenamed = mWebUtils.WebUtils.EnsurePath(path) + dirName;
            }

            // Returns only the folder name, without the path.
            return dirName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] GetContentByUrl(string url)
        {
            // Reads the HTTP response in 4096-byte chunks into memory and returns all the bytes at
            // once.
            var buffer = new byte[4096];
            var memoryStream = new MemoryStream();
            HttpWebRequest webRequest = (HttpWebRequest) WebRequest.Create(url);
            HttpWebResponse webResponse;

            webResponse = (HttpWebResponse) webRequest.GetResponse();
            var stream = webResponse.GetResponseStream();
            int count;
            while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                memoryStream.Write(buffer, 0, count);
            }

            webResponse.Close();
            stream.Close();
            return memoryStream.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] FixViewSignLink(byte[] content)
        {
            // Null passes through, so callers can hand over content that was never loaded.
            if (content == null)
                return null;

            // The bytes are read as UTF-16 text, every matching link is rewritten, and the text is
            // encoded back to UTF-16.
            return Encoding.Unicode.GetBytes(_viewSignBrokenLinkRegex.Replace(Encoding.Unicode.GetString(content),
                _viewSignBrokenLinkMatchEvaluator));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetContent()
        {
            // Clears the content, the signature and all hash and check results, so no verification
            // state is left from the old bytes.
            Content = null;
            Signature = null;
            DocumentHashCode = null;
            DocumentVerified = null;
            DocumentHashCodeError = null;
            CheckedInfo = null;
            OOSCheckedInfo = null;
        }

        #region Реализация отдельных полей

        /// <summary>
        /// Идентификатор файла
        /// </summary>
        public string Guid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Null for a file never given one.
                return GetDescription(BaseFields.Guid)?.ToString();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SetWithoutControl(BaseFields.Guid, value);
            }
        }

        /// <summary>
        /// Имя документа
        /// </summary>
        public string DocumentName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (string)GetDescription(Fields.DocumentName);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SetDescription(Fields.DocumentName, value);
            }
        }

        /// <summary>
        /// Комментарий
        /// </summary>
        public string Comment
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (string)GetDescription(BaseFields.Comment);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SetDescription(BaseFields.Comment, value);
            }
        }

        /// <summary>
        /// Ссылка
        /// </summary>
        public string Link
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (string)GetDescription(Fields.Link);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SetDescription(Fields.Link, value);
            }
        }

        /// <summary>
        /// Признак доступности файла
        /// </summary>
        public bool IsDisable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The field holds a yes/no value converted by CommonFunctions; calling ToString on
                // it throws when the field is null.
                return CommonFunctions.ConvertYesNoToBool(GetDescription(ORM.Engine.Security.BaseSaFields.Disable).ToString());
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SetDescription(ORM.Engine.Security.BaseSaFields.Disable, CommonFunctions.ConvertBoolToYesNo(value));
            }
        }

        /// <summary>
        /// Признак скрытия файла
        /// </summary>
        public bool IsHidden
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CommonFunctions.ConvertYesNoToBool(GetDescription(ORM.Engine.Security.BaseSaFields.Hidden).ToString());
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SetDescription(ORM.Engine.Security.BaseSaFields.Hidden, CommonFunctions.ConvertBoolToYesNo(value));
            }
        }

        /// <summary>
        /// Статус вирусной проверки
        /// </summary>
        public VirusState VirusState
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The stored integer is the number of the state's row; a file never checked has none.
                var status = GetDescription(Fields.AntivirusStatus);
                // A null status maps to the "not checked" state, and any other value is read as an
                // integer key for GetPregeneratedObject.
                return status == null ? VirusState.Файл_не_проверен_на_вирусы : GetPregeneratedObject<VirusState>(System.Convert.ToInt32(status));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetWithoutControl(Fields.AntivirusStatus, value == null ? (object)null : (int)value); }
        }


        /// <summary>
        /// Файл перемещён в хранилище
        /// </summary>
        public bool IsMovedToStorage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return CommonFunctions.ConvertYesNoToBool(ToStorage); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { ToStorage = CommonFunctions.ConvertBoolToYesNo(value); }
        }

        /// <summary>
        /// Идентификатор файла в хранилище
        /// </summary>
        public string StorageID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return RemoveNullValue(InStorageTakenTag); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { InStorageTakenTag = value; }
        }

        /// <summary>
        /// Хеш-код файла
        /// </summary>
        public string Hash
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (string)GetDescription(Fields.Hash); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetDescription(Fields.Hash, value); }
        }

        public string SignatureCheckLink
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (string)GetDescription(Fields.SignatureCheckLink); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetDescription(Fields.SignatureCheckLink, value); }
        }

        public Guid? ExternalId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetDescription(Fields.ExternalId) == null ? (Guid?)null : new Guid(GetDescription(Fields.ExternalId).ToString()); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetDescription(Fields.ExternalId, value == null ? null : value.Value.ToString()); }
        }

        public DocumentFileInfo DocumentFileInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Extenssion as DocumentFileInfo; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Whatever is assigned replaces the extension that AfterLoad populates and
                // BeforeSave reads back.
                Extenssion = value;
            }
        }

        #endregion
    }
}
