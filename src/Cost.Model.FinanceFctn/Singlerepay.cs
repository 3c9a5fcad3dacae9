/*
 * Stores one record of id, number, date text, decimal amount, two text fields, pay-method and
 * account ids, and an Account reference. Scalar setters raise a change flag that never resets, and
 * the Account reference sits outside it. Equality and hashing depend only on the runtime type and
 * srp_id.
 */
using System;
using Cost.Model.Fctn;

//还款单
namespace Cost.Model.FinanceFctn
{
    [Serializable]
    public class Singlerepay
    {
        #region Member Variables

        /// <summary>
        /// Begins false on construction and, as a private field of a Serializable class, is carried
        /// along by binary serialization with the other fields.
        /// </summary>
        private bool _IsChanged;

        private int _srp_id;
        private string _srp_num;
        private string _srp_date;
        private decimal _srp_money;
        private string _srp_rpmen;
        private string _srp_rptype;
        private int _srp_paymethod;
        private int _srp_account;

        private Account _Account;

        #endregion

        #region Public Properties

        public virtual Account Account
        {
            get { return _Account; }
            // Setting this updates neither srp_account nor IsChanged.
            set { _Account = value; }
        }
        public virtual int srp_id
        {
            get { return _srp_id; }
            set { _IsChanged |= (_srp_id != value); _srp_id = value; }
        }
        public virtual string srp_num
        {
            get { return _srp_num; }
            set { _IsChanged |= (_srp_num != value); _srp_num = value; }
        }
        public virtual string srp_date
        {
            get { return _srp_date; }
            set { _IsChanged |= (_srp_date != value); _srp_date = value; }
        }
        public virtual decimal srp_money
        {
            get { return _srp_money; }
            set { _IsChanged |= (_srp_money != value); _srp_money = value; }
        }
        public virtual string srp_rpmen
        {
            get { return _srp_rpmen; }
            // A change from "a" to "A" marks the object, since string inequality is ordinal.
            set { _IsChanged |= (_srp_rpmen != value); _srp_rpmen = value; }
        }
        public virtual string srp_rptype
        {
            get { return _srp_rptype; }
            set { _IsChanged |= (_srp_rptype != value); _srp_rptype = value; }
        }
        public virtual int srp_paymethod
        {
            get { return _srp_paymethod; }
            // Only an id; this class holds no PayMethod object to match it against.
            set { _IsChanged |= (_srp_paymethod != value); _srp_paymethod = value; }
        }
        public virtual int srp_account
        {
            get { return _srp_account; }
            set { _IsChanged |= (_srp_account != value); _srp_account = value; }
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
            Singlerepay castObj = (Singlerepay)obj;
            // A matching srp_id is enough: two instances with srp_id 3 and different amounts
            // compare equal.
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            return this.GetType().FullName.GetHashCode() + _srp_id.GetHashCode();
        }

        #endregion
    }
}
