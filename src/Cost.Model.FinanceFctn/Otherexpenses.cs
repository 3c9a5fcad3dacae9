/*
 * Stores one record: id, number, date text, three decimal amounts, two free-text fields, and four
 * integer ids that sit beside four object references (Account, PayMethod, Supplier, Otexpstype).
 * The scalar setters feed a sticky change flag, while the reference setters bypass it and leave
 * the matching ids alone. Equality and hashing depend only on the runtime type and otexps_id.
 */
using System;
using Cost.Model.Fctn;

//其他费用
namespace Cost.Model.FinanceFctn
{
    [Serializable]
    public class Otherexpenses
    {
        #region Member Variables

        /// <summary>
        /// Starts false and only ever becomes true; nothing here clears it.
        /// </summary>
        private bool _IsChanged;

        private int _otexps_id;
        private string _otexps_num;
        private string _otexps_date;
        private decimal _otexps_money;
        private decimal _otexps_paied;
        private decimal _otexps_willpay;
        private string _otexps_men;
        private string _otexps_remark;
        private int _otexps_account;
        private int _otexps_paymethod;
        private int _otexps_supplier;
        private int _otexps_type;

        /// <summary>
        /// These four references are separate from the integer ids below: setting Supplier, for
        /// instance, leaves otexps_supplier as it was and does not set IsChanged.
        /// </summary>
        private Account _Account;
        private PayMethod _PayMethod;
        private Supplier _Supplier;
        private Otexpstype _Otexpstype;

        #endregion

        #region Public Properties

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
        public virtual Supplier Supplier
        {
            get { return _Supplier; }
            set { _Supplier = value; }
        }
        public virtual Otexpstype Otexpstype
        {
            get { return _Otexpstype; }
            set { _Otexpstype = value; }
        }
        public virtual int otexps_id
        {
            get { return _otexps_id; }
            set { _IsChanged |= (_otexps_id != value); _otexps_id = value; }
        }
        public virtual string otexps_num
        {
            get { return _otexps_num; }
            set { _IsChanged |= (_otexps_num != value); _otexps_num = value; }
        }
        public virtual string otexps_date
        {
            get { return _otexps_date; }
            set { _IsChanged |= (_otexps_date != value); _otexps_date = value; }
        }
        public virtual decimal otexps_money
        {
            get { return _otexps_money; }
            // Decimal comparison is by value, so assigning 10.50m after 10.5m leaves IsChanged
            // false, while going from 10.5m to 10.6m sets it.
            set { _IsChanged |= (_otexps_money != value); _otexps_money = value; }
        }
        public virtual decimal otexps_paied
        {
            get { return _otexps_paied; }
            // No setter derives one amount from another; otexps_money, otexps_paied and
            // otexps_willpay are each stored exactly as given.
            set { _IsChanged |= (_otexps_paied != value); _otexps_paied = value; }
        }
        public virtual decimal otexps_willpay
        {
            get { return _otexps_willpay; }
            set { _IsChanged |= (_otexps_willpay != value); _otexps_willpay = value; }
        }
        public virtual string otexps_men
        {
            get { return _otexps_men; }
            set { _IsChanged |= (_otexps_men != value); _otexps_men = value; }
        }
        public virtual string otexps_remark
        {
            get { return _otexps_remark; }
            // String comparison is ordinal and null-aware: going from the initial null to an empty
            // string counts as a change, as does changing only letter case.
            set { _IsChanged |= (_otexps_remark != value); _otexps_remark = value; }
        }
        public virtual int otexps_account
        {
            get { return _otexps_account; }
            set { _IsChanged |= (_otexps_account != value); _otexps_account = value; }
        }
        public virtual int otexps_paymethod
        {
            get { return _otexps_paymethod; }
            set { _IsChanged |= (_otexps_paymethod != value); _otexps_paymethod = value; }
        }
        public virtual int otexps_supplier
        {
            get { return _otexps_supplier; }
            set { _IsChanged |= (_otexps_supplier != value); _otexps_supplier = value; }
        }
        public virtual int otexps_type
        {
            get { return _otexps_type; }
            set { _IsChanged |= (_otexps_type != value); _otexps_type = value; }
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
            Otherexpenses castObj = (Otherexpenses)obj;
            // The exact-type check above means this cast cannot fail; since the type part of both
            // hashes is the same, the result depends only on otexps_id, so two new instances both
            // still at id 0 compare equal.
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            // The hash follows the mutable id, so changing otexps_id while the object is in a
            // hash-keyed collection leaves it filed under the old value.
            return this.GetType().FullName.GetHashCode() + _otexps_id.GetHashCode();
        }

        #endregion
    }
}
