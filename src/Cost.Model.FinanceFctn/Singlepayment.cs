/*
 * Stores one record of id, number, date text, four fields prefixed fk (an int and three strings),
 * decimal amount, and account and pay-method ids, plus Account and PayMethod references. Every
 * scalar setter raises a one-way change flag when the incoming value differs, while the two
 * references do not. Equality and hashing use the runtime type and spy_id only.
 */
using System;
using Cost.Model.Fctn;

//付款单
namespace Cost.Model.FinanceFctn
{
    [Serializable]
    public class Singlepayment
    {
        #region Member Variables

        private bool _IsChanged;

        private int _spy_id;
        private string _spy_num;
        private string _spy_date;
        private int _spy_fkid;
        private string _spy_fktype;
        private string _spy_fkname;
        private string _spy_fknum;
        private decimal _spy_money;
        private int _spy_account;
        private int _spy_paymethod;

        private Account _Account;
        /// <summary>
        /// Assigning Account or PayMethod leaves spy_account, spy_paymethod and IsChanged as they
        /// were, so the ids and references can disagree.
        /// </summary>
        private PayMethod _PayMethod;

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
        public virtual int spy_id
        {
            get { return _spy_id; }
            set { _IsChanged |= (_spy_id != value); _spy_id = value; }
        }
        public virtual string spy_num
        {
            get { return _spy_num; }
            set { _IsChanged |= (_spy_num != value); _spy_num = value; }
        }
        public virtual string spy_date
        {
            get { return _spy_date; }
            set { _IsChanged |= (_spy_date != value); _spy_date = value; }
        }
        public virtual int spy_fkid
        {
            get { return _spy_fkid; }
            // Tracked like the other ints: going from the initial 0 to 7 sets IsChanged, while
            // assigning 0 to a fresh object does not.
            set { _IsChanged |= (_spy_fkid != value); _spy_fkid = value; }
        }
        public virtual string spy_fktype
        {
            get { return _spy_fktype; }
            set { _IsChanged |= (_spy_fktype != value); _spy_fktype = value; }
        }
        public virtual string spy_fkname
        {
            get { return _spy_fkname; }
            // Ordinal, null-aware comparison: null to an empty string counts as a change, and so
            // does a case-only edit.
            set { _IsChanged |= (_spy_fkname != value); _spy_fkname = value; }
        }
        public virtual string spy_fknum
        {
            get { return _spy_fknum; }
            set { _IsChanged |= (_spy_fknum != value); _spy_fknum = value; }
        }
        public virtual decimal spy_money
        {
            get { return _spy_money; }
            // Stored as given; nothing in this class checks the sign or ties the amount to any
            // other field.
            set { _IsChanged |= (_spy_money != value); _spy_money = value; }
        }
        public virtual int spy_account
        {
            get { return _spy_account; }
            set { _IsChanged |= (_spy_account != value); _spy_account = value; }
        }
        public virtual int spy_paymethod
        {
            get { return _spy_paymethod; }
            set { _IsChanged |= (_spy_paymethod != value); _spy_paymethod = value; }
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
            Singlepayment castObj = (Singlepayment)obj;
            // Returns true on a matching spy_id even if every fk field and the amount differ.
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            // The type-name part is equal for both sides of any Equals call that reaches the
            // comparison, so spy_id decides; changing it while the object sits in a hash-based
            // collection leaves it under the old hash.
            return this.GetType().FullName.GetHashCode() + _spy_id.GetHashCode();
        }

        #endregion
    }
}
