/*
 * Stores one record of id, number, date text, decimal amount, and pay-method and account ids, plus
 * an Account reference. Each scalar setter compares before storing and raises a sticky change flag
 * on a difference. Equality and hashing use the runtime type and stf_id alone.
 */
using System;
using Cost.Model.Fctn;

//税费单
namespace Cost.Model.FinanceFctn
{
    [Serializable]
    public class Singletaxesfees
    {
        #region Member Variables

        private bool _IsChanged;

        private int _stf_id;
        private string _stf_num;
        private string _stf_date;
        private decimal _stf_money;
        private int _stf_paymethod;
        private int _stf_account;

        private Account _Account;

        #endregion

        #region Public Properties

        public virtual Account Account
        {
            get { return _Account; }
            // Outside change tracking and independent of stf_account.
            set { _Account = value; }
        }
        public virtual int stf_id
        {
            get { return _stf_id; }
            set { _IsChanged |= (_stf_id != value); _stf_id = value; }
        }
        public virtual string stf_num
        {
            get { return _stf_num; }
            set { _IsChanged |= (_stf_num != value); _stf_num = value; }
        }
        public virtual string stf_date
        {
            get { return _stf_date; }
            set { _IsChanged |= (_stf_date != value); _stf_date = value; }
        }
        public virtual decimal stf_money
        {
            get { return _stf_money; }
            // Assigning 0m to a new object leaves IsChanged false, because the field already
            // starts at 0.
            set { _IsChanged |= (_stf_money != value); _stf_money = value; }
        }
        public virtual int stf_paymethod
        {
            get { return _stf_paymethod; }
            set { _IsChanged |= (_stf_paymethod != value); _stf_paymethod = value; }
        }
        public virtual int stf_account
        {
            get { return _stf_account; }
            set { _IsChanged |= (_stf_account != value); _stf_account = value; }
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
            Singletaxesfees castObj = (Singletaxesfees)obj;
            // The exact-type check above means this cast cannot fail; the ids then decide, so a
            // new instance equals any other still at stf_id 0.
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            // Keep stf_id fixed while the object is a dictionary key or a member of a hash set,
            // because the hash moves with it.
            return this.GetType().FullName.GetHashCode() + _stf_id.GetHashCode();
        }

        #endregion
    }
}
