/*
 * Holds a header record with a list of BrowMachineSon lines and references to an account, supplier
 * and payment method, next to plain integer columns for those same links. Each scalar setter ORs a
 * difference test into a private changed flag, so IsChanged turns true on the first real change
 * and stays true. MarkAsDeleted raises the deleted and changed flags together. The object
 * references and the child list bypass this tracking. Equality and hashing are keyed on the type
 * name plus bwmcnf_id.
 */
using System;
using System.Collections;
using System.Collections.Generic;

//该model是数据库表brow_machine_father的类；
namespace Cost.Model.MachineFctn
{
    [System.Serializable]
    public class BrowMachineFather
    {
        int _bwmcnf_id;
        int _bwmcnf_supplier;
        String _bwmcnf_num;
        String _bwmcnf_date;
        String _bwmcnf_dueman;
        Decimal _bwmcnf_money;
        Decimal _bwmcnf_paied;
        Decimal _bwmcnf_willpay;
        int _bwmcnf_paymethod;
        int _bwmcnf_account;
        String _bwmcnf_remark;

        public BrowMachineFather()
        {
            _bwmcnf_id = 0;
            _bwmcnf_supplier = 0;
            _bwmcnf_num = null;
            _bwmcnf_date = null;
            _bwmcnf_dueman = null;
            _bwmcnf_money = 0;
            _bwmcnf_paied = 0;
            _bwmcnf_willpay = 0;
            _bwmcnf_paymethod = 0;
            _bwmcnf_account = 0;
            _bwmcnf_remark = null;
        }

        #region persistent properties
        
        /// <summary>
        /// Starts as an empty list, so a new header can take lines without a null check. The setter
        /// can still put null or any IList here, and entries are untyped.
        /// </summary>
        private IList _BrowMachineSon = new List<object>();
        public virtual IList BrowMachineSons {
            get { return _BrowMachineSon; }
            set { _BrowMachineSon = value; }
        }

        private Cost.Model.Fctn.Account _Account;
        public virtual Cost.Model.Fctn.Account Account {
            get { return _Account; }
            set { _Account = value ; }
        }
        
        /// <summary>
        /// The Supplier object and the bwmcnf_supplier integer are stored apart: setting one does
        /// not update the other. None of the reference or list setters change IsChanged.
        /// </summary>
        private Cost.Model.Fctn.Supplier _Supplier;
        public virtual Cost.Model.Fctn.Supplier Supplier {
            get { return _Supplier; }
            set { _Supplier = value ; }
        }
        
        private Cost.Model.Fctn.PayMethod _PayMethod;
        public virtual Cost.Model.Fctn.PayMethod PayMethod {
            get { return _PayMethod; }
            set { _PayMethod = value ; }
        }
        
        public virtual int bwmcnf_id
        {
            get { return _bwmcnf_id; }
            // The OR makes the flag sticky. Assigning the current value leaves it as it is,
            // setting 5 and then the original value still leaves it true, and no member shown
            // clears it.
            set { _IsChanged |= ( _bwmcnf_id != value ); _bwmcnf_id = value; }
        }
        
        public virtual int bwmcnf_supplier
        {
            get { return _bwmcnf_supplier; }
            set { _IsChanged |= ( _bwmcnf_supplier != value ); _bwmcnf_supplier = value; }
        }
        
        public virtual String bwmcnf_num
        {
            get { return _bwmcnf_num; }
            set { _IsChanged |= (_bwmcnf_num != value); _bwmcnf_num = value; }
        }
        
        public virtual String bwmcnf_date
        {
            get { return _bwmcnf_date; }
            set { _IsChanged |= (_bwmcnf_date != value); _bwmcnf_date = value; }
        }
        
        public virtual String bwmcnf_dueman
        {
            get { return _bwmcnf_dueman; }
            set { _IsChanged |= (_bwmcnf_dueman != value); _bwmcnf_dueman = value; }
        }
        
        public virtual Decimal bwmcnf_money
        {
            get { return _bwmcnf_money; }
            // Decimal inequality compares numeric value, so replacing 10.0 with 10.00 counts as no
            // change.
            set { _IsChanged |= (_bwmcnf_money != value); _bwmcnf_money = value; }
        }
        
        public virtual Decimal bwmcnf_paied
        {
            get { return _bwmcnf_paied; }
            set { _IsChanged |= (_bwmcnf_paied != value); _bwmcnf_paied = value; }
        }
        
        public virtual Decimal bwmcnf_willpay
        {
            get { return _bwmcnf_willpay; }
            set { _IsChanged |= (_bwmcnf_willpay != value); _bwmcnf_willpay = value; }
        }
        
        public virtual int bwmcnf_paymethod
        {
            get { return _bwmcnf_paymethod; }
            set { _IsChanged |= ( _bwmcnf_paymethod != value ); _bwmcnf_paymethod = value; }
        }
        
        public virtual int bwmcnf_account
        {
            get { return _bwmcnf_account; }
            set { _IsChanged |= ( _bwmcnf_account != value ); _bwmcnf_account = value; }
        }
        
        public virtual String bwmcnf_remark
        {
            get { return _bwmcnf_remark; }
            set { _IsChanged |= (_bwmcnf_remark != value); _bwmcnf_remark = value; }
        }
        #endregion
        
        #region object management

        private bool _IsChanged;
        private bool _IsDeleted;
        public virtual bool IsChanged
        {
            get{ return _IsChanged; }
        }
        
        public virtual bool IsDeleted
        {
            get{ return _IsDeleted; }
        }

        public virtual void MarkAsDeleted()
        {
            _IsDeleted = true;
            _IsChanged = true;
        }
        #endregion

        #region Object member overrides
 
        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            if ( (obj == null) || (obj.GetType() != this.GetType()) ) return false;
            
            BrowMachineFather castObj = (BrowMachineFather)obj;
            // The type check above already matched, so both hash codes share the same type-name
            // term. This is therefore true exactly when the ids are equal, and two unsaved headers
            // both at id 0 compare as equal.
            return castObj.GetHashCode() == this.GetHashCode();
        }
        
        public override int GetHashCode()
        {
            // The hash depends on the mutable id, so changing bwmcnf_id while the object sits in a
            // hash-based set or dictionary leaves it filed under its old hash.
            return this.GetType().FullName.GetHashCode() + _bwmcnf_id.GetHashCode();
        }
        #endregion
    }
}
