/*****************************************************
 * File Name:  ExtenCharge
 * Create Date： 2008.12.19
 * 
 * Description:  变更费用
 *****************************************************/

using System;

namespace Cost.Model.ExtenFctn
{
    /// <summary>
    /// Serializable lets the runtime serializer write this object along with its linked
    /// ExtenDocument, which is also marked Serializable.
    /// </summary>
    [Serializable]
    public class ExtenCharge
    {


        #region Member Variables

        /// <summary>
        /// _IsChanged only moves from false to true inside this class. The setters OR it with a
        /// comparison and MarkAsDeleted sets it; nothing here clears it.
        /// </summary>
        private bool _IsChanged;
        /// <summary>
        /// Set only by MarkAsDeleted. Nothing here removes the object from any list or unlinks it
        /// from its document.
        /// </summary>
        private bool _IsDeleted;

        private int _etcng_id;
        private string _etcng_num;
        private string _etcng_date;
        private int _etcng_doc;
        private decimal _etcng_money;
        private string _etcng_reason;
        private string _etcng_remark;


        /// <summary>
        /// This reference is kept apart from etcng_doc. Setting one does not update the other, and
        /// assigning ExtenDocument does not set IsChanged.
        /// </summary>
        private ExtenDocument _ExtenDocument;


        #endregion

        #region Constructors

        public ExtenCharge() { }

        #endregion

        #region Public Properties
        public virtual ExtenDocument ExtenDocument
        {
            get { return _ExtenDocument; }
            set { _ExtenDocument = value; }
        }
        public virtual int etcng_id
        {
            get { return _etcng_id; }
            // The |= keeps an earlier true. For example, changing etcng_id from 5 to 7 and back to
            // 5 still leaves IsChanged true.
            set { _IsChanged |= (_etcng_id != value); _etcng_id = value; }
        }
        public virtual string etcng_num
        {
            get { return _etcng_num; }
            // For strings != compares values, so null to null is no change while null to "" counts
            // as one.
            set { _IsChanged |= (_etcng_num != value); _etcng_num = value; }
        }
        public virtual string etcng_date
        {
            get { return _etcng_date; }
            set { _IsChanged |= (_etcng_date != value); _etcng_date = value; }
        }
        public virtual int etcng_doc
        {
            get { return _etcng_doc; }
            set { _IsChanged |= (_etcng_doc != value); _etcng_doc = value; }
        }
        public virtual decimal etcng_money
        {
            get { return _etcng_money; }
            set { _IsChanged |= (_etcng_money != value); _etcng_money = value; }
        }
        public virtual string etcng_reason
        {
            get { return _etcng_reason; }
            set { _IsChanged |= (_etcng_reason != value); _etcng_reason = value; }
        }
        public virtual string etcng_remark
        {
            get { return _etcng_remark; }
            set { _IsChanged |= (_etcng_remark != value); _etcng_remark = value; }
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
        /// Setting IsChanged here as well lets a caller that checks only IsChanged still see the
        /// deletion.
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
            ExtenCharge castObj = (ExtenCharge)obj;
            // Within one type the type-name hash is the same for both objects, and adding an int
            // is one-to-one even when it wraps. So this returns true exactly when etcng_id
            // matches, including for two unsaved charges that both have id 0.
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {

            // The result follows etcng_id, so the id should stay fixed while the object sits in a
            // hash-based collection. The sum may overflow and wraps in the default unchecked
            // context.
            return this.GetType().FullName.GetHashCode() + _etcng_id.GetHashCode();

        }

        #endregion



    }
    
}
