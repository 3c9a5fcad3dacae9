using System;

//工人支款
namespace Cost.Model.WorkerFctn
{
    /// <summary>
    /// wkpay_worker is an id kept beside the Worker object, and nothing here keeps the two in step.
    /// </summary>
    [Serializable]
    public class WorkerPay
    {
        #region Member Variables

        /// <summary>
        /// Raised by any scalar setter that changes a value and never cleared. Assigning Worker
        /// leaves it untouched.
        /// </summary>
        private bool _IsChanged;

        private int _wkpay_id;
        private string _wkpay_num;
        private string _wkpay_date;
        private decimal _wkpay_money;
        private int _wkpay_worker;

        private Worker _Worker;

        #endregion

        #region Public Properties

        public virtual Worker Worker
        {
            get { return _Worker; }
            set { _Worker = value; }
        }
        public virtual int wkpay_id
        {
            get { return _wkpay_id; }
            set { _IsChanged |= (_wkpay_id != value); _wkpay_id = value; }
        }
        public virtual string wkpay_num
        {
            get { return _wkpay_num; }
            set { _IsChanged |= (_wkpay_num != value); _wkpay_num = value; }
        }
        public virtual string wkpay_date
        {
            get { return _wkpay_date; }
            // Dates are plain strings, so equal text is the only test for "unchanged".
            set { _IsChanged |= (_wkpay_date != value); _wkpay_date = value; }
        }
        public virtual decimal wkpay_money
        {
            get { return _wkpay_money; }
            set { _IsChanged |= (_wkpay_money != value); _wkpay_money = value; }
        }
        public virtual int wkpay_worker
        {
            get { return _wkpay_worker; }
            set { _IsChanged |= (_wkpay_worker != value); _wkpay_worker = value; }
        }
        public virtual bool IsChanged
        {
            get { return _IsChanged; }
        }

        #endregion

        #region Misc Public

        /// <summary>
        /// Two instances are equal when they have the same runtime type and the same wkpay_id.
        /// Unsaved instances sharing the default id compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            if ((obj == null) || (obj.GetType() != this.GetType())) return false;
            WorkerPay castObj = (WorkerPay)obj;
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            return this.GetType().FullName.GetHashCode() + _wkpay_id.GetHashCode();
        }

        #endregion
    }
}
