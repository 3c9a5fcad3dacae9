/*****************************************************
 * File Name:  ExtenMaster
 * Create Date： 2008.12.19
 * 
 * Description:  委托单位
 *****************************************************/

using System;

namespace Cost.Model.ExtenFctn
{
    /// <summary>
    /// Serializable carries the ExtenDocuments list and every document in it into the serialized
    /// form.
    /// </summary>
    [Serializable]
    public class ExtenMaster
    {


        #region Member Variables

        /// <summary>
        /// Both flags only ever become true inside this class: the setters raise _IsChanged and
        /// MarkAsDeleted raises both.
        /// </summary>
        private bool _IsChanged;
        private bool _IsDeleted;

        private int _etmst_id;
        private string _etmst_name;
        private string _etmst_num;
        private string _etmst_hprem;
        private string _etmst_linkmen;
        private string _etmst_phone;
        private string _etmst_address;
        private string _etmst_remark;
       

      
        /// <summary>
        /// The list starts empty and non-null. It holds plain objects, so anything can be added,
        /// and adding a document does not set that document's ExtenMaster or etdoc_emster.
        /// </summary>
        private System.Collections.IList _ExtenDocument = new System.Collections.Generic.List<object>();
 

        #endregion

        #region Constructors

        public ExtenMaster() { }

        #endregion

        #region Public Properties

        /// <summary>
        /// Associated Cost.Model.ExtenFctn.ExtenDocument entities 
        /// </summary>
        public virtual System.Collections.IList ExtenDocuments
        {
            get { return _ExtenDocument; }
            // Assigning a new list, or null, replaces the collection outright and does not set
            // IsChanged.
            set { _ExtenDocument = value; }
        }
       
        public virtual int etmst_id
        {
            get { return _etmst_id; }
            // etmst_id is the only input to the identity used by Equals and GetHashCode, so
            // changing it re-keys the object.
            set { _IsChanged |= (_etmst_id != value); _etmst_id = value; }
        }
        public virtual string etmst_name
        {
            get { return _etmst_name; }
            set { _IsChanged |= (_etmst_name != value); _etmst_name = value; }
        }
        public virtual string etmst_num
        {
            get { return _etmst_num; }
            set { _IsChanged |= (_etmst_num != value); _etmst_num = value; }
        }
        public virtual string etmst_hprem
        {
            get { return _etmst_hprem; }
            // With string value comparison, reassigning the same text leaves the flag alone, but
            // null to "" marks a change.
            set { _IsChanged |= (_etmst_hprem != value); _etmst_hprem = value; }
        }
        public virtual string etmst_linkmen
        {
            get { return _etmst_linkmen; }
            set { _IsChanged |= (_etmst_linkmen != value); _etmst_linkmen = value; }
        }
        public virtual string etmst_phone
        {
            get { return _etmst_phone; }
            set { _IsChanged |= (_etmst_phone != value); _etmst_phone = value; }
        }
        public virtual string etmst_address
        {
            get { return _etmst_address; }
            set { _IsChanged |= (_etmst_address != value); _etmst_address = value; }
        }
        public virtual string etmst_remark
        {
            get { return _etmst_remark; }
            set { _IsChanged |= (_etmst_remark != value); _etmst_remark = value; }
        }
        public virtual bool IsChanged
        {
            get { return _IsChanged; }
        }
        public virtual bool IsDeleted
        {
            get { return _IsDeleted; }
        }

        /// <summary>
        /// Deletion is not cascaded: documents in ExtenDocuments are left unmarked.
        /// </summary>
        public virtual void MarkAsDeleted()
        {
            _IsDeleted = true;
            _IsChanged = true;
        }
        #endregion
        #region Misc Public

        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            if ((obj == null) || (obj.GetType() != this.GetType())) return false;
            ExtenMaster castObj = (ExtenMaster)obj;
            // The type-name part is shared within one type and adding an int is one-to-one under
            // wrap-around, so this is true exactly when etmst_id values match. Two new masters
            // with id 0 are therefore equal.
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            
                // The sum can overflow and wraps in the default unchecked context; the result
                // changes whenever etmst_id does.
                return this.GetType().FullName.GetHashCode() + _etmst_id.GetHashCode();
            
        }

        #endregion



    }
    
}
