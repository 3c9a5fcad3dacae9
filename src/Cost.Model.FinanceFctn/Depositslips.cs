/*
 * Stores one record of id, number, date text, decimal amount and account id, plus an Account
 * object reference. Scalar setters raise a change flag when the value differs, while the Account
 * reference stays outside that flag and apart from the account id. Equality and hashing use only
 * the runtime type and the id.
 */
using System;
using Cost.Model.Fctn;

//存款单
namespace Cost.Model.FinanceFctn
{
    [Serializable]
    public class Depositslips
    {
        #region Member Variables

        /// <summary>
        /// Nothing in this class clears this flag, so once any tracked setter stores a different
        /// value it stays true for the object's lifetime.
        /// </summary>
        private bool _IsChanged;

        private int _dtsp_id;
        private string _dtsp_num;
        private string _dtsp_date;
        private decimal _dtsp_money;
        private int _dtsp_account;

        private Account _Account;

        #endregion

        #region Public Properties

        public virtual Account Account
        {
            get { return _Account; }
            // Replacing the Account object neither marks the record changed nor updates
            // dtsp_account; the reference and the id are set independently.
            set { _Account = value; }
        }
        public virtual int dtsp_id
        {
            get { return _dtsp_id; }
            set { _IsChanged |= (_dtsp_id != value); _dtsp_id = value; }
        }
        public virtual string dtsp_num
        {
            get { return _dtsp_num; }
            set { _IsChanged |= (_dtsp_num != value); _dtsp_num = value; }
        }
        public virtual string dtsp_date
        {
            get { return _dtsp_date; }
            set { _IsChanged |= (_dtsp_date != value); _dtsp_date = value; }
        }
        public virtual decimal dtsp_money
        {
            get { return _dtsp_money; }
            set { _IsChanged |= (_dtsp_money != value); _dtsp_money = value; }
        }
        public virtual int dtsp_account
        {
            get { return _dtsp_account; }
            set { _IsChanged |= (_dtsp_account != value); _dtsp_account = value; }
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
            Depositslips castObj = (Depositslips)obj;
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            return this.GetType().FullName.GetHashCode() + _dtsp_id.GetHashCode();
        }

        #endregion
    }
}
