/*****************************************************
 * File Name:  ExtenType
 * Create Date： 2008.12.19
 * 
 * Description:  工作类型
 *****************************************************/

using System;

namespace Cost.Model.ExtenFctn
{
    /// <summary>
    /// Serializable includes the ExtenDocuments list in the serialized object.
    /// </summary>
    [Serializable]
    public class ExtenType
    {


        #region Member Variables

        /// <summary>
        /// The flags are raised by the setters and by MarkAsDeleted and are never cleared here.
        /// </summary>
        private bool _IsChanged;
        private bool _IsDeleted;

        private int _ettype_id;
        private string _ettype_name;
      

      
        /// <summary>
        /// The list starts empty, accepts any object, and adding a document does not set its
        /// ExtenType or etdoc_type.
        /// </summary>
        private System.Collections.IList _ExtenDocument = new System.Collections.Generic.List<object>();
 

        #endregion

        #region Constructors

        public ExtenType() { }

        #endregion

        #region Public Properties

        /// <summary>
        /// Associated Cost.Model.ExtenFctn.ExtenDocument entities 
        /// </summary>
        public virtual System.Collections.IList ExtenDocuments
        {
            get { return _ExtenDocument; }
            set { _ExtenDocument = value; }
        }
       
        public virtual int ettype_id
        {
            get { return _ettype_id; }
            // Setting the same id again leaves the flag unchanged, but any new id also changes the
            // hash code.
            set { _IsChanged |= (_ettype_id != value); _ettype_id = value; }
        }
        public virtual string ettype_name
        {
            get { return _ettype_name; }
            set { _IsChanged |= (_ettype_name != value); _ettype_name = value; }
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
        /// The documents in ExtenDocuments are not flagged by this call.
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
            ExtenType castObj = (ExtenType)obj;
            // This amounts to comparing ettype_id, so two new types with id 0 compare equal.
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            
                // The type-name hash plus the id wraps on overflow under the default unchecked
                // context.
                return this.GetType().FullName.GetHashCode() + _ettype_id.GetHashCode();
            
        }

        #endregion



    }
    
}
