/*
 * Holds one purchase record as a serializable entity: scalar fields with change tracking, integer
 * keys kept beside Supplier, Account and FixedAssets object references, and identity based on
 * pcsfa_id. Every scalar setter folds a comparison into _IsChanged, which only ever turns on,
 * while the three reference setters leave it alone. Equals and GetHashCode both derive from the
 * runtime type name and the id, so equality follows the id rather than the other field values.
 */
using System;
using Cost.Model.Fctn;

//购置固定资产
namespace Cost.Model.FixAssetsFctn
{
    [Serializable]
    public class PurchaseFixedAssets
    {
        #region Member Variables

        /// <summary>
        /// Sticky dirty flag that starts false and is set by any scalar setter that receives a
        /// different value; no code here clears it.
        /// </summary>
        private bool _IsChanged;

        private int _pcsfa_id;
        private string _pcsfa_num;
        private string _pcsfa_date;
        private decimal _pcsfa_count;
        /// <summary>
        /// No relation among pcsfa_money, pcsfa_paied and pcsfa_willpay is computed or checked in
        /// this class; each holds what was assigned.
        /// </summary>
        private decimal _pcsfa_money;
        private decimal _pcsfa_paied;
        private decimal _pcsfa_willpay;
        private int _pcsfa_paymethod;
        /// <summary>
        /// These integer keys are stored apart from the Supplier, Account and FixedAssets
        /// references below, and setting one side never updates the other.
        /// </summary>
        private int _pcsfa_supplier;
        private int _pcsfa_account;
        private int _pcsfa_fixast;

        private Supplier _Supplier;
        private Account _Account;
        private FixedAssets _FixedAssets;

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
        public virtual FixedAssets FixedAssets
        {
            get { return _FixedAssets; }
            set { _FixedAssets = value; }
        }
        public virtual int pcsfa_id
        {
            get { return _pcsfa_id; }
            // Example: id 0 set to 7 turns IsChanged on; setting 7 again leaves it as is, and
            // setting back to 0 does not turn it off.
            set { _IsChanged |= (_pcsfa_id != value); _pcsfa_id = value; }
        }
        public virtual string pcsfa_num
        {
            get { return _pcsfa_num; }
            set { _IsChanged |= (_pcsfa_num != value); _pcsfa_num = value; }
        }
        public virtual string pcsfa_date
        {
            get { return _pcsfa_date; }
            set { _IsChanged |= (_pcsfa_date != value); _pcsfa_date = value; }
        }
        public virtual decimal pcsfa_count
        {
            get { return _pcsfa_count; }
            set { _IsChanged |= (_pcsfa_count != value); _pcsfa_count = value; }
        }
        public virtual decimal pcsfa_money
        {
            get { return _pcsfa_money; }
            set { _IsChanged |= (_pcsfa_money != value); _pcsfa_money = value; }
        }
        public virtual decimal pcsfa_paied
        {
            get { return _pcsfa_paied; }
            set { _IsChanged |= (_pcsfa_paied != value); _pcsfa_paied = value; }
        }
        public virtual decimal pcsfa_willpay
        {
            get { return _pcsfa_willpay; }
            set { _IsChanged |= (_pcsfa_willpay != value); _pcsfa_willpay = value; }
        }
        public virtual int pcsfa_paymethod
        {
            get { return _pcsfa_paymethod; }
            set { _IsChanged |= (_pcsfa_paymethod != value); _pcsfa_paymethod = value; }
        }
        public virtual int pcsfa_supplier
        {
            get { return _pcsfa_supplier; }
            set { _IsChanged |= (_pcsfa_supplier != value); _pcsfa_supplier = value; }
        }
        public virtual int pcsfa_account
        {
            get { return _pcsfa_account; }
            set { _IsChanged |= (_pcsfa_account != value); _pcsfa_account = value; }
        }
        public virtual int pcsfa_fixast
        {
            get { return _pcsfa_fixast; }
            set { _IsChanged |= (_pcsfa_fixast != value); _pcsfa_fixast = value; }
        }
        public virtual bool IsChanged
        {
            get { return _IsChanged; }
        }

        #endregion

        #region Misc Public

        public override bool Equals(object obj)
        {
            // The reference check comes first; after it, a null argument or a different runtime
            // type, including a subclass, is never equal.
            if (this == obj) return true;
            if ((obj == null) || (obj.GetType() != this.GetType())) return false;
            PurchaseFixedAssets castObj = (PurchaseFixedAssets)obj;
            // Two instances of the same type with the same id give equal hashes and so compare
            // equal even if every other field differs, and two new objects both still at id 0
            // compare equal.
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            // int.GetHashCode returns the id itself, so the result is the type name's hash plus
            // the id; the sum wraps on overflow unless checked arithmetic is enabled.
            return this.GetType().FullName.GetHashCode() + _pcsfa_id.GetHashCode();
        }

        #endregion
    }
}
