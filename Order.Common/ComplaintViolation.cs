/*
 * Links a complaint to a violation type and builds cached attribute maps for that link: base paths
 * under "[ComplaintViolation]" keys, category paths under "[Violation." keys, and linked entries
 * that take in the whole attribute sets of ViolationType and Complaint. Building this map also
 * reads those two classes' AllBaseAttributes getters.
 */
using System;
using System.Xml.Serialization;
using ORM.Engine;
using ORM.Engine.Extended;

namespace Order.Common
{
    /// <summary>
    /// Задача жалоба
    /// </summary>
    [Serializable]
    public partial class ComplaintViolation : BaseObject
    {
        #region Свойства ORM
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                if (_countAttributes != 0)
                    return _baseAttributesPath;
                _baseAttributesPath = new PathsCollection();
                _categoryBaseAttributesPath = new PathsCollection();
                _categoryBaseLinkedAttributesPath = new PathsCollection();

                foreach (var item in BaseObject.BaseAttributes)
                {
                    _baseAttributesPath.Add("[ComplaintViolation]." + item.Key, item.Value);
                }
                _baseAttributesPath.Add("[ComplaintViolation].ID", new PropertyPath("ID", typeof(int)));

                _baseAttributesPath.Add("[Complaint].[ComplaintViolation].ID", new PropertyPath("Complaint", new PropertyPath("ID", typeof(int))));
                // Despite its ComplaintTypeID key suffix, this path reaches the complaint's
                // ComplaintType property, typed ComplaintType.
                _baseAttributesPath.Add("[Complaint].[ComplaintViolation].ComplaintTypeID", new PropertyPath("Complaint", new PropertyPath("ComplaintType", typeof(ComplaintType))));

                _baseAttributesPath.Add("[ViolationType].[ComplaintViolation].ID", new PropertyPath("ViolationType", new PropertyPath("ID", typeof(int))));

                // The category map repeats the base attributes, the ID and the complaint paths
                // under a "[Violation." prefix; for example, ID becomes "[Violation.ID".
                foreach (var item in BaseObject.BaseAttributes)
                {
                    _categoryBaseAttributesPath.Add("[Violation." + item.Key, item.Value);
                }
                _categoryBaseAttributesPath.Add("[Violation.ID", new PropertyPath("ID", typeof(int)));
                _categoryBaseAttributesPath.Add("[Violation.Complaint.ID", new PropertyPath("Complaint", new PropertyPath("ID", typeof(int))));
                _categoryBaseAttributesPath.Add("[Violation.Complaint.ComplaintTypeID", new PropertyPath("Complaint", new PropertyPath("ComplaintType", typeof(ComplaintType))));
       

                // These two entries take a whole PathsCollection as their value rather than a
                // single path. Each key is built from the Name of an attribute looked up in the
                // other class's map, ViolationTypeOrder or ComplaintViolations, and ends with a
                // dot.
                _categoryBaseLinkedAttributesPath.Add("[ViolationType.Violation." + ViolationType.AllBaseAttributes.BaseAttributes["ViolationTypeOrder"].Name + ".", ViolationType.AllBaseAttributes);
                _categoryBaseLinkedAttributesPath.Add("[Complaint.Violation." + Complaint.AllBaseAttributes.BaseAttributes["ComplaintViolations"].Name + ".", Complaint.AllBaseAttributes);
                // Every Complaint attribute is also copied one by one into the linked map, with
                // "[Complaint." prepended to its key.
                foreach (var item in Complaint.AllBaseAttributes)
                {
                    _categoryBaseLinkedAttributesPath.Add("[Complaint." + item.Key, item.Value);   
                }
                // Only the base map's size is stored. Because it is non-zero, later reads return
                // the cached base map immediately.
                _countAttributes = _baseAttributesPath.Count;
                return _baseAttributesPath;
            }
        }
        #endregion

        #region Свойства (прямые)
        public int ID
        {   // ID 
            get;
            set;
        }
        public Complaint Complaint
        {   // Жалоба 
            get;
            set;
        }
        public ViolationType ViolationType
        {   // Тип нарушения 
            get;
            set;
        }

        #endregion
    }
}
