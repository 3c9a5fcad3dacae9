/*
 * Stores one record of id, number, date text, decimal amount, and pay-method, account and type
 * ids, plus Account and Collectiontype references. Scalar setters raise a one-way change flag, and
 * the references sit outside it. Equality and hashing come from the runtime type and sclct_id.
 */
using System;
using Cost.Model.Fctn;

//收款单
namespace Cost.Model.FinanceFctn
{
    [Serializable]
    public class Singlecollection
    {
        #region Member Variables

        /// <summary>
        /// Stays true once set; nothing in this class resets it.
        /// </summary>
        private bool _IsChanged;

        private int _sclct_id;
        private string _sclct_num;
        private string _sclct_date;
        private decimal _sclct_money;
        private int _sclct_paymethod;
        private int _sclct_account;
        private int _sclct_type;

        private Account _Account;
        /// <summary>
        /// Held separately from sclct_type: assigning a Collectiontype changes neither that id nor
        /// IsChanged, and edits made on the referenced object register only in that object's own
        /// IsChanged.
        /// </summary>
        private Collectiontype _Collectiontype;

        #endregion

        #region Public Properties

        public virtual Account Account
        {
            get { return _Account; }
            set { _Account = value; }
        }
        public virtual Collectiontype Collectiontype
        {
            get { return _Collectiontype; }
            set { _Collectiontype = value; }
        }
        public virtual int sclct_id
        {
            get { return _sclct_id; }
            // An id change counts as a change like any other field, and it also moves the hash and
            // the equality result of this object.
            set { _IsChanged |= (_sclct_id != value); _sclct_id = value; }
        }
        public virtual string sclct_num
        {
            get { return _sclct_num; }
            set { _IsChanged |= (_sclct_num != value); _sclct_num = value; }
        }
        public virtual string sclct_date
        {
            get { return _sclct_date; }
            set { _IsChanged |= (_sclct_date != value); _sclct_date = value; }
        }
        public virtual decimal sclct_money
        {
            get { return _sclct_money; }
            set { _IsChanged |= (_sclct_money != value); _sclct_money = value; }
        }
        public virtual int sclct_paymethod
        {
            get { return _sclct_paymethod; }
            set { _IsChanged |= (_sclct_paymethod != value); _sclct_paymethod = value; }
        }
        public virtual int sclct_account
        {
            get { return _sclct_account; }
            // Only the integer account id is tracked; the Account reference above can point to a
            // different account without any check.
            set { _IsChanged |= (_sclct_account != value); _sclct_account = value; }
        }
        public virtual int sclct_type
        {
            get { return _sclct_type; }
            set { _IsChanged |= (_sclct_type != value); _sclct_type = value; }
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
            Singlecollection castObj = (Singlecollection)obj;
            // Equal when ids match, regardless of amount, number or references.
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            return this.GetType().FullName.GetHashCode() + _sclct_id.GetHashCode();
        }

        #endregion
    }
}
