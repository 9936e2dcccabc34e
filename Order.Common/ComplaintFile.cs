/*
 * Attachment entity for complaint documents: a DocumentFile subclass with three reference
 * properties. Its static AllBaseAttributes getter copies fourteen of DocumentFile's attribute
 * paths into the category map under ComplaintFile keys, once per static flag, and then returns
 * that category map.
 */
using System;
using System.Transactions;
using System.Xml.Serialization;
using ORM.Engine;
using ORM.Engine.Activation;
using ORM.Engine.Extended;
using ORM.Engine.Filters;
using ORM.Engine.Logic;
using RTS.Web.Utils.Helpers;
using Rts.Tender.RestApiService.Models;
using System.ServiceModel;


namespace Order.Common
{
    /// <summary>
    /// Вложение в документ жалобе.
    /// </summary>
    [Serializable]
    public partial class ComplaintFile : DocumentFile
    {
        #region Свойства и поля ORM

        /// <summary>
        /// Becomes true only after all fourteen category entries have been added. It is never
        /// reset, so every later read skips the additions.
        /// </summary>
        private static bool _complaintFileAttributesAdded;

      

        /// <summary>
        /// Unlike the base map getters of other entities, this getter returns the category
        /// collection on every read, the first included.
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                // The category map is filled once, tracked by a flag of this class.
                if (!_complaintFileAttributesAdded)
                {
                    // Reading the base map first initializes the shared collections before the Add
                    // calls below use them.
                    var _ = DocumentFile.AllBaseAttributes;
                    // Each key wraps the path's Name in a ComplaintFile.DocumentFile prefix and a
                    // closing bracket; for example, a path named ID gives
                    // "[ComplaintFile.DocumentFile.ID]". The value is the same PropertyPath object
                    // taken from DocumentFile's map, where it is looked up by its short key.
                    _categoryBaseAttributesPath.Add("[ComplaintFile.DocumentFile." + DocumentFile.AllBaseAttributes["ID"].Name + "]", DocumentFile.AllBaseAttributes["ID"]);
                    _categoryBaseAttributesPath.Add("[ComplaintFile.DocumentFile." + DocumentFile.AllBaseAttributes["ContentBody"].Name + "]", DocumentFile.AllBaseAttributes["ContentBody"]);
                    _categoryBaseAttributesPath.Add("[ComplaintFile.DocumentFile." + DocumentFile.AllBaseAttributes["FileSize"].Name + "]", DocumentFile.AllBaseAttributes["FileSize"]);
                    _categoryBaseAttributesPath.Add("[ComplaintFile.DocumentFile." + DocumentFile.AllBaseAttributes["FileType"].Name + "]", DocumentFile.AllBaseAttributes["FileType"]);
                    _categoryBaseAttributesPath.Add("[ComplaintFile.DocumentFile." + DocumentFile.AllBaseAttributes["Name"].Name + "]", DocumentFile.AllBaseAttributes["Name"]);
                    _categoryBaseAttributesPath.Add("[ComplaintFile.DocumentFile." + DocumentFile.AllBaseAttributes["Description"].Name + "]", DocumentFile.AllBaseAttributes["Description"]);
                    _categoryBaseAttributesPath.Add("[ComplaintFile.DocumentFile." + DocumentFile.AllBaseAttributes["ZipCode"].Name + "]", DocumentFile.AllBaseAttributes["ZipCode"]);
                    _categoryBaseAttributesPath.Add("[ComplaintFile.DocumentFile." + DocumentFile.AllBaseAttributes["FileName"].Name + "]", DocumentFile.AllBaseAttributes["FileName"]);
                    _categoryBaseAttributesPath.Add("[ComplaintFile.DocumentFile." + DocumentFile.AllBaseAttributes["Path"].Name + "]", DocumentFile.AllBaseAttributes["Path"]);
                    _categoryBaseAttributesPath.Add("[ComplaintFile.DocumentFile." + DocumentFile.AllBaseAttributes["SignatureArray"].Name + "]", DocumentFile.AllBaseAttributes["SignatureArray"]);
                    _categoryBaseAttributesPath.Add("[ComplaintFile.DocumentFile." + DocumentFile.AllBaseAttributes["HashValue"].Name + "]", DocumentFile.AllBaseAttributes["HashValue"]);
                    _categoryBaseAttributesPath.Add("[ComplaintFile.DocumentFile." + DocumentFile.AllBaseAttributes["LargenessSign"].Name + "]", DocumentFile.AllBaseAttributes["LargenessSign"]);
                    _categoryBaseAttributesPath.Add("[ComplaintFile.DocumentFile." + DocumentFile.AllBaseAttributes["CreatorUser"].Name + "]", DocumentFile.AllBaseAttributes["CreatorUser"]);
                    _categoryBaseAttributesPath.Add("[ComplaintFile.DocumentFile." + DocumentFile.AllBaseAttributes["CreateDateTime"].Name + "]", DocumentFile.AllBaseAttributes["CreateDateTime"]);
                    // The flag is raised after the last Add, so only a pass that completes all
                    // fourteen additions marks the work as done.
                    _complaintFileAttributesAdded = true;
                }
                return _categoryBaseAttributesPath;
            }
        }
        #endregion
       

        #region Свойства прямые

        public ComplaintAction ComplaintAction
        {   // Действие с жалобой
            get;
            set;
        }

        //Жалоба
        public Complaint Substantiate
        {
            get;
            set;
        }

        /// <summary>
        /// A second Complaint-typed reference, held separately from Substantiate. Neither property
        /// is among the attribute entries added above.
        /// </summary>
        public Complaint Credential
        {
            get;
            set;
        }
        #endregion

    }
}
