/*
 * Describes a complaint subject as a persisted object. Each property keeps its value in the
 * inherited BaseObject store, read and written through Get and Set under a string key spelled like
 * the property name. The record links a complaint, its check result, a tender suspension and an
 * organization reference, and holds two text fields for the commission. No property holds its own
 * state, so editing a key string changes which stored value is read or written, whatever the C#
 * property is called.
 */
namespace Order.Common
{
    using System;
    using ORM.Engine;
    
    [Serializable]
    public class OosComplaintSubject : BaseObject
    {
        
        /// <summary>
        /// Hides the base member with new and returns null, so code asking this type for its base
        /// attribute paths gets no collection.
        /// </summary>
        public static new PathsCollection AllBaseAttributes
        {
            get
            {
                return null;
            }
        }
        
        public int ID
        {
            get
            {
                return Get<int>("ID");
            }
            set
            {
                Set("ID", value);
            }
        }
        
        public OosComplaint Complaint
        {
            get
            {
                return Get<OosComplaint>("Complaint");
            }
            set
            {
                Set("Complaint", value);
            }
        }
        
        public OosComplaintCheckResult ComplaintCheckResult
        {
            get
            {
                return Get<OosComplaintCheckResult>("ComplaintCheckResult");
            }
            set
            {
                Set("ComplaintCheckResult", value);
            }
        }
        
        public OosTenderSuspension TenderSuspension
        {
            get
            {
                return Get<OosTenderSuspension>("TenderSuspension");
            }
            set
            {
                Set("TenderSuspension", value);
            }
        }
        
        public OosOrganizationReference Organization
        {
            get
            {
                return Get<OosOrganizationReference>("Organization");
            }
            set
            {
                Set("Organization", value);
            }
        }
        
        public string CommissionMembers
        {
            get
            {
                return Get<string>("CommissionMembers");
            }
            set
            {
                Set("CommissionMembers", value);
            }
        }
        
        public string CommissionName
        {
            get
            {
                return Get<string>("CommissionName");
            }
            set
            {
                Set("CommissionName", value);
            }
        }
    }
}
