/*
 * Stores one record of id, number, date text, decimal amount and account id, plus an Account
 * reference. Scalar setters raise a one-way change flag, the reference does not, and equality and
 * hashing use the runtime type and slp_id only.
 */
using System;
using Cost.Model.Fctn;

//取款单
namespace Cost.Model.FinanceFctn
{
    [Serializable]
    public class Slip
    {
        #region Member Variables

        private bool _IsChanged;

        private int _slp_id;
        private string _slp_num;
        private string _slp_date;
        private decimal _spl_money;
        private int _slp_account;

        private Account _Account;

        #endregion

        #region Public Properties

        public virtual Account Account
        {
            get { return _Account; }
            // Touches neither slp_account nor IsChanged, so the two can name different accounts.
            set { _Account = value; }
        }
        public virtual int slp_id
        {
            get { return _slp_id; }
            set { _IsChanged |= (_slp_id != value); _slp_id = value; }
        }
        public virtual string slp_num
        {
            get { return _slp_num; }
            set { _IsChanged |= (_slp_num != value); _slp_num = value; }
        }
        public virtual string slp_date
        {
            get { return _slp_date; }
            set { _IsChanged |= (_slp_date != value); _slp_date = value; }
        }
        public virtual decimal spl_money
        {
            get { return _spl_money; }
            // Decimal inequality is by value: 5m to 5.00m leaves the flag alone, while 5m to 6m
            // sets it.
            set { _IsChanged |= (_spl_money != value); _spl_money = value; }
        }
        public virtual int slp_account
        {
            get { return _slp_account; }
            set { _IsChanged |= (_slp_account != value); _slp_account = value; }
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
            Slip castObj = (Slip)obj;
            // True whenever slp_id matches; no other field is compared.
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            // The hash follows slp_id, which has a public setter, so the hash can change over the
            // object's life.
            return this.GetType().FullName.GetHashCode() + _slp_id.GetHashCode();
        }

        #endregion
    }
}
