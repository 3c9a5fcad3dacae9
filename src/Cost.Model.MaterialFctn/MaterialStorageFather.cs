/*
 * Holds a header record: number, string date, decimal money, paied and willpay amounts, integer
 * pay method, supplier and account keys, and Supplier and Account references. Each scalar setter
 * compares the new value with the old one and ORs the result into _IsChanged, so the flag records
 * whether any scalar ever changed. Equals and GetHashCode ignore every field but the runtime type
 * and mtrsgf_id.
 */
using System;
using Cost.Model.Fctn;

//材料入库单
namespace Cost.Model.MaterialFctn
{
    [Serializable]
    public class MaterialStorageFather
    {
        #region Member Variables

        /// <summary>
        /// No member resets this flag, so it reports any change since construction, including
        /// values filled in through the setters when a new instance is first populated.
        /// </summary>
        private bool _IsChanged;

        private int _mtrsgf_id;
        private string _mtrsgf_num;
        private string _mtrsgf_date;
        /// <summary>
        /// No arithmetic links mtrsgf_money, mtrsgf_paied and mtrsgf_willpay; each holds only what
        /// was assigned.
        /// </summary>
        private decimal _mtrsgf_money;
        private decimal _mtrsgf_paied;
        private decimal _mtrsgf_willpay;
        private int _mtrsgf_paymethod;
        private int _mtrsgf_supplier;
        private int _mtrsgf_account;

        private Supplier _Supplier;
        private Account _Account;

        #endregion

        #region Public Properties

        /// <summary>
        /// Replacing Supplier touches neither mtrsgf_supplier nor the change flag.
        /// </summary>
        public virtual Supplier Supplier
        {
            get { return _Supplier; }
            set { _Supplier = value; }
        }
        public virtual Account Account
        {
            get { return _Account; }
            set { _Account = value; }
        }
        public virtual int mtrsgf_id
        {
            get { return _mtrsgf_id; }
            set { _IsChanged |= (_mtrsgf_id != value); _mtrsgf_id = value; }
        }
        public virtual string mtrsgf_num
        {
            get { return _mtrsgf_num; }
            // Setting null on a new instance leaves the flag off, since the field already holds
            // null.
            set { _IsChanged |= (_mtrsgf_num != value); _mtrsgf_num = value; }
        }
        public virtual string mtrsgf_date
        {
            get { return _mtrsgf_date; }
            set { _IsChanged |= (_mtrsgf_date != value); _mtrsgf_date = value; }
        }
        public virtual decimal mtrsgf_money
        {
            get { return _mtrsgf_money; }
            set { _IsChanged |= (_mtrsgf_money != value); _mtrsgf_money = value; }
        }
        public virtual decimal mtrsgf_paied
        {
            get { return _mtrsgf_paied; }
            set { _IsChanged |= (_mtrsgf_paied != value); _mtrsgf_paied = value; }
        }
        public virtual decimal mtrsgf_willpay
        {
            get { return _mtrsgf_willpay; }
            set { _IsChanged |= (_mtrsgf_willpay != value); _mtrsgf_willpay = value; }
        }
        public virtual int mtrsgf_paymethod
        {
            get { return _mtrsgf_paymethod; }
            set { _IsChanged |= (_mtrsgf_paymethod != value); _mtrsgf_paymethod = value; }
        }
        public virtual int mtrsgf_supplier
        {
            get { return _mtrsgf_supplier; }
            set { _IsChanged |= (_mtrsgf_supplier != value); _mtrsgf_supplier = value; }
        }
        public virtual int mtrsgf_account
        {
            get { return _mtrsgf_account; }
            set { _IsChanged |= (_mtrsgf_account != value); _mtrsgf_account = value; }
        }
        public virtual bool IsChanged
        {
            get { return _IsChanged; }
        }

        #endregion

        #region Misc Public

        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            if ((obj == null) || (obj.GetType() != this.GetType())) return false;
            MaterialStorageFather castObj = (MaterialStorageFather)obj;
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            // Equals checks the type first, so within one class only the id part of this sum
            // decides equality.
            return this.GetType().FullName.GetHashCode() + _mtrsgf_id.GetHashCode();
        }

        #endregion
    }
}
