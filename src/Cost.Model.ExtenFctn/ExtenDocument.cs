/*****************************************************
 * File Name:  ExtenDocument
 * Create Date： 2008.12.19
 * 
 * Description:  变更管理
 *****************************************************/

using System;
using Cost.Model.Fctn; 
namespace Cost.Model.ExtenFctn
{
    /// <summary>
    /// Serializable covers this object together with its referenced objects and its ExtenCharges
    /// list.
    /// </summary>
    [Serializable]
    public class ExtenDocument
    {


        #region Member Variables

        /// <summary>
        /// The change flag only turns true inside this class, through the setters or MarkAsDeleted,
        /// and nothing here resets it.
        /// </summary>
        private bool _IsChanged;
        private bool _IsDeleted;

        private int _etdoc_id;
        private string _etdoc_num;
        private string _etdoc_date;
        /// <summary>
        /// The int fields etdoc_emster, etdoc_type, etdoc_unit, etdoc_paytype and etdoc_account sit
        /// beside the object references ExtenMaster, ExtenType, Unit, PayMethod and Account.
        /// Nothing in this class keeps each pair in agreement.
        /// </summary>
        private int _etdoc_emster;
        private int _etdoc_type;
        private string _etdoc_name;
        private string _etdoc_descrip;
        private string _etdoc_checkresult;
        /// <summary>
        /// Planned and actual start and end dates are plain strings with no parsing or range check
        /// here. The setters detect a change by string value only.
        /// </summary>
        private string _etdoc_planstart;
        private string _etdoc_planend;
        private string _etdoc_realystart;
        private string _etdoc_realyend;
        private int _etdoc_unit;
        /// <summary>
        /// price, count, money, alreadypay and levpay are stored independently, and none is
        /// computed from the others. For example, setting price 10 and count 3 leaves money at
        /// whatever was last assigned.
        /// </summary>
        private decimal _etdoc_price;
        private decimal _etdoc_count;
        private decimal _etdoc_money;
        private decimal _etdoc_alreadypay;
        private decimal _etdoc_levpay;
        private int _etdoc_paytype;
        private int _etdoc_account;
        private string _etdoc_remark;
       

        /// <summary>
        /// The reference properties below assign without touching _IsChanged, so relinking a
        /// document to another master or type alone does not mark it changed.
        /// </summary>
        private ExtenMaster _ExtenMaster;
        private ExtenType _ExtenType;
        private PayMethod _PayMethod;
        private Account _Account;
        private Unit _Unit;
        /// <summary>
        /// The list starts empty and non-null, so charges can be added before any load. Typed as a
        /// non-generic IList over List&lt;object&gt;, it accepts objects of any type, not only
        /// ExtenCharge.
        /// </summary>
        private System.Collections.IList _ExtenCharge = new System.Collections.Generic.List<object>();
 

        #endregion

        #region Constructors

        public ExtenDocument() { }

        #endregion

        #region Public Properties
        public virtual Unit Unit
        {
            get { return _Unit; }
            set { _Unit = value; }
        }
        public virtual Account Account
        {
            get { return _Account; }
            set { _Account = value; }
        }
        
        public virtual PayMethod PayMethod
        {
            get { return _PayMethod; }
            set { _PayMethod = value; }
        }
        public virtual ExtenType ExtenType
        {
            get { return _ExtenType; }
            set { _ExtenType = value; }
        }
        public virtual ExtenMaster ExtenMaster
        {
            get { return _ExtenMaster; }
            set { _ExtenMaster = value; }
        }
       
        
        /// <summary>
        /// Associated Cost.Model.ExtenFctn.ExtenCharge entities 
        /// </summary>
        public virtual System.Collections.IList ExtenCharges
        {
            // Adding a charge here does not set that charge's ExtenDocument or etcng_doc; the
            // caller has to set both sides.
            get { return _ExtenCharge; }
            // Replacing the list swaps the whole collection without setting IsChanged. Assigning
            // null makes later reads of ExtenCharges return null.
            set { _ExtenCharge = value; }
        }
       
        public virtual int etdoc_id
        {
            get { return _etdoc_id; }
            // Changing the id also changes GetHashCode and Equals results, so the document should
            // not be re-keyed while stored in a hash-based collection.
            set { _IsChanged |= (_etdoc_id != value); _etdoc_id = value; }
        }
        public virtual string etdoc_num
        {
            get { return _etdoc_num; }
            set { _IsChanged |= (_etdoc_num != value); _etdoc_num = value; }
        }
        public virtual string etdoc_date
        {
            get { return _etdoc_date; }
            set { _IsChanged |= (_etdoc_date != value); _etdoc_date = value; }
        }
        public virtual int etdoc_emster
        {
            get { return _etdoc_emster; }
            set { _IsChanged |= (_etdoc_emster != value); _etdoc_emster = value; }
        }
        public virtual int etdoc_type
        {
            get { return _etdoc_type; }
            set { _IsChanged |= (_etdoc_type != value); _etdoc_type = value; }
        }
        
        public virtual string etdoc_name
        {
            get { return _etdoc_name; }
            // null to "" counts as a change here, while null to null does not.
            set { _IsChanged |= (_etdoc_name != value); _etdoc_name = value; }
        }
        public virtual string etdoc_descrip
        {
            get { return _etdoc_descrip; }
            set { _IsChanged |= (_etdoc_descrip != value); _etdoc_descrip = value; }
        }
        public virtual string etdoc_checkresult
        {
            get { return _etdoc_checkresult; }
            set { _IsChanged |= (_etdoc_checkresult != value); _etdoc_checkresult = value; }
        }
        public virtual string etdoc_planstart
        {
            get { return _etdoc_planstart; }
            set { _IsChanged |= (_etdoc_planstart != value); _etdoc_planstart = value; }
        }
        public virtual string etdoc_planend
        {
            get { return _etdoc_planend; }
            set { _IsChanged |= (_etdoc_planend != value); _etdoc_planend = value; }
        }
        public virtual string etdoc_realystart
        {
            get { return _etdoc_realystart; }
            set { _IsChanged |= (_etdoc_realystart != value); _etdoc_realystart = value; }
        }
        public virtual string etdoc_realyend
        {
            get { return _etdoc_realyend; }
            set { _IsChanged |= (_etdoc_realyend != value); _etdoc_realyend = value; }
        }
        public virtual int etdoc_unit
        {
            get { return _etdoc_unit; }
            set { _IsChanged |= (_etdoc_unit != value); _etdoc_unit = value; }
        }
        public virtual decimal etdoc_price
        {
            get { return _etdoc_price; }
            // Decimal comparison is by value, so changing the price from 1.0m to 1.00m leaves
            // IsChanged false even though the stored scale differs.
            set { _IsChanged |= (_etdoc_price != value); _etdoc_price = value; }
        }
        public virtual decimal etdoc_count
        {
            get { return _etdoc_count; }
            set { _IsChanged |= (_etdoc_count != value); _etdoc_count = value; }
        }
        public virtual decimal etdoc_money
        {
            get { return _etdoc_money; }
            set { _IsChanged |= (_etdoc_money != value); _etdoc_money = value; }
        }
        public virtual decimal etdoc_alreadypay
        {
            get { return _etdoc_alreadypay; }
            set { _IsChanged |= (_etdoc_alreadypay != value); _etdoc_alreadypay = value; }
        }
        public virtual decimal etdoc_levpay
        {
            get { return _etdoc_levpay; }
            set { _IsChanged |= (_etdoc_levpay != value); _etdoc_levpay = value; }
        }
        public virtual int etdoc_paytype
        {
            get { return _etdoc_paytype; }
            set { _IsChanged |= (_etdoc_paytype != value); _etdoc_paytype = value; }
        }
        public virtual int etdoc_account
        {
            get { return _etdoc_account; }
            set { _IsChanged |= (_etdoc_account != value); _etdoc_account = value; }
        }
        public virtual string etdoc_remark
        {
            get { return _etdoc_remark; }
            set { _IsChanged |= (_etdoc_remark != value); _etdoc_remark = value; }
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
        /// Only this document is flagged. The charges in ExtenCharges keep their own IsDeleted and
        /// IsChanged values.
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
            ExtenDocument castObj = (ExtenDocument)obj;
            // Since both hashes share the same type-name part, this reduces to comparing etdoc_id.
            // Two unsaved documents that both have id 0 compare equal.
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            
                // The type-name hash plus the id wraps on overflow under the default unchecked
                // context.
                return this.GetType().FullName.GetHashCode() + _etdoc_id.GetHashCode();
            
        }

        #endregion



    }
    
}
