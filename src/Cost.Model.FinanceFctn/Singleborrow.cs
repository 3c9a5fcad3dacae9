/*
 * Stores one record of id, number, date text, decimal amount, two text fields, pay-method and
 * account ids, and an Account reference. Each scalar setter raises a change flag only when the new
 * value differs, and the flag never falls back. Equality and hashing rest on the runtime type and
 * sbrw_id alone.
 */
using System;
using Cost.Model.Fctn;

//借款单
namespace Cost.Model.FinanceFctn
{
    [Serializable]
    public class Singleborrow
    {
        #region Member Variables

        private bool _IsChanged;

        private int _sbrw_id;
        private string _sbrw_num;
        private string _sbrw_date;
        private decimal _sbrw_money;
        private string _sbrw_brwmen;
        private string _sbrw_brwtype;
        private int _sbrw_paymethod;
        private int _sbrw_account;

        private Account _Account;

        #endregion

        #region Public Properties

        public virtual Account Account
        {
            get { return _Account; }
            // Not change-tracked and not tied to sbrw_account: assigning an Account leaves that id
            // and IsChanged untouched.
            set { _Account = value; }
        }
        public virtual int sbrw_id
        {
            get { return _sbrw_id; }
            set { _IsChanged |= (_sbrw_id != value); _sbrw_id = value; }
        }
        public virtual string sbrw_num
        {
            get { return _sbrw_num; }
            set { _IsChanged |= (_sbrw_num != value); _sbrw_num = value; }
        }
        public virtual string sbrw_date
        {
            get { return _sbrw_date; }
            set { _IsChanged |= (_sbrw_date != value); _sbrw_date = value; }
        }
        public virtual decimal sbrw_money
        {
            get { return _sbrw_money; }
            // Setting 100m and then 100.00m marks nothing the second time, because decimal
            // equality ignores trailing zeros.
            set { _IsChanged |= (_sbrw_money != value); _sbrw_money = value; }
        }
        public virtual string sbrw_brwmen
        {
            get { return _sbrw_brwmen; }
            set { _IsChanged |= (_sbrw_brwmen != value); _sbrw_brwmen = value; }
        }
        public virtual string sbrw_brwtype
        {
            get { return _sbrw_brwtype; }
            set { _IsChanged |= (_sbrw_brwtype != value); _sbrw_brwtype = value; }
        }
        public virtual int sbrw_paymethod
        {
            get { return _sbrw_paymethod; }
            // This class holds no PayMethod object, so the pay method exists here only as this id.
            set { _IsChanged |= (_sbrw_paymethod != value); _sbrw_paymethod = value; }
        }
        public virtual int sbrw_account
        {
            get { return _sbrw_account; }
            set { _IsChanged |= (_sbrw_account != value); _sbrw_account = value; }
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
            Singleborrow castObj = (Singleborrow)obj;
            // Returns true whenever the ids match, even if every other field differs.
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            // Same-typed instances share the type-name part, so the id alone decides the hash;
            // keep the id fixed while the object is in a hash set or serves as a dictionary key.
            return this.GetType().FullName.GetHashCode() + _sbrw_id.GetHashCode();
        }

        #endregion
    }
}
