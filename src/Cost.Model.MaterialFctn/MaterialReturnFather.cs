/*
 * Holds a header record with a number, string date, three decimal amounts, integer keys for pay
 * method, supplier and account, and the Supplier and Account objects. Scalar setters accumulate
 * changes into _IsChanged, which has no reset here, while the two reference setters bypass it.
 * Equality and hashing depend only on the runtime type and mtrrtf_id, so every other field can
 * differ between equal objects.
 */
using System;
using Cost.Model.Fctn;

//材料退货单
namespace Cost.Model.MaterialFctn
{
    [Serializable]
    public class MaterialReturnFather
    {
        #region Member Variables

        private bool _IsChanged;

        private int _mtrrtf_id;
        private string _mtrrtf_num;
        private string _mtrrtf_date;
        /// <summary>
        /// The three amounts are independent fields: nothing here adds, subtracts or checks
        /// mtrrtf_money against mtrrtf_paied and mtrrtf_willpay.
        /// </summary>
        private decimal _mtrrtf_money;
        private decimal _mtrrtf_paied;
        private decimal _mtrrtf_willpay;
        /// <summary>
        /// An integer code with no range check; any int is accepted.
        /// </summary>
        private int _mtrrtf_paymethod;
        /// <summary>
        /// Supplier key stored apart from the Supplier reference; setting either leaves the other
        /// unchanged.
        /// </summary>
        private int _mtrrtf_supplier;
        private int _mtrrtf_account;

        private Supplier _Supplier;
        private Account _Account;

        #endregion

        #region Public Properties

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
        public virtual int mtrrtf_id
        {
            get { return _mtrrtf_id; }
            set { _IsChanged |= (_mtrrtf_id != value); _mtrrtf_id = value; }
        }
        public virtual string mtrrtf_num
        {
            get { return _mtrrtf_num; }
            set { _IsChanged |= (_mtrrtf_num != value); _mtrrtf_num = value; }
        }
        public virtual string mtrrtf_date
        {
            get { return _mtrrtf_date; }
            set { _IsChanged |= (_mtrrtf_date != value); _mtrrtf_date = value; }
        }
        public virtual decimal mtrrtf_money
        {
            get { return _mtrrtf_money; }
            // Decimal != compares by value, so replacing 10m with 10.0m counts as no change and
            // does not set the flag.
            set { _IsChanged |= (_mtrrtf_money != value); _mtrrtf_money = value; }
        }
        public virtual decimal mtrrtf_paied
        {
            get { return _mtrrtf_paied; }
            set { _IsChanged |= (_mtrrtf_paied != value); _mtrrtf_paied = value; }
        }
        public virtual decimal mtrrtf_willpay
        {
            get { return _mtrrtf_willpay; }
            set { _IsChanged |= (_mtrrtf_willpay != value); _mtrrtf_willpay = value; }
        }
        public virtual int mtrrtf_paymethod
        {
            get { return _mtrrtf_paymethod; }
            set { _IsChanged |= (_mtrrtf_paymethod != value); _mtrrtf_paymethod = value; }
        }
        public virtual int mtrrtf_supplier
        {
            get { return _mtrrtf_supplier; }
            set { _IsChanged |= (_mtrrtf_supplier != value); _mtrrtf_supplier = value; }
        }
        public virtual int mtrrtf_account
        {
            get { return _mtrrtf_account; }
            set { _IsChanged |= (_mtrrtf_account != value); _mtrrtf_account = value; }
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
            MaterialReturnFather castObj = (MaterialReturnFather)obj;
            // For the same type, different ids give different hashes, so Equals returns false for
            // them.
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            // For a given type the type-name hash is fixed, so adding the id keeps distinct ids
            // distinct even when the sum wraps.
            return this.GetType().FullName.GetHashCode() + _mtrrtf_id.GetHashCode();
        }

        #endregion
    }
}
