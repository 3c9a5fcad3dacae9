using System;

//工人扣款
namespace Cost.Model.WorkerFctn
{
    /// <summary>
    /// wkcng_worker is an id kept beside the Worker object, and nothing here keeps the two in step.
    /// </summary>
    [Serializable]
    public class WorkerCharge
    {
        #region Member Variables

        /// <summary>
        /// Raised by any scalar setter that changes a value and never cleared. Assigning Worker
        /// leaves it untouched.
        /// </summary>
        private bool _IsChanged;

        private int _wkcng_id;
        private string _wkcng_date;
        private decimal _wkcng_money;
        private int _wkcng_worker;

        private Worker _Worker;

        #endregion

        #region Public Properties

        public virtual Worker Worker
        {
            get { return _Worker; }
            set { _Worker = value; }
        }
        public virtual int wkcng_id
        {
            get { return _wkcng_id; }
            set { _IsChanged |= (_wkcng_id != value); _wkcng_id = value; }
        }
        public virtual string wkcng_date
        {
            get { return _wkcng_date; }
            set { _IsChanged |= (_wkcng_date != value); _wkcng_date = value; }
        }
        public virtual decimal wkcng_money
        {
            get { return _wkcng_money; }
            set { _IsChanged |= (_wkcng_money != value); _wkcng_money = value; }
        }
        public virtual int wkcng_worker
        {
            get { return _wkcng_worker; }
            set { _IsChanged |= (_wkcng_worker != value); _wkcng_worker = value; }
        }
        public virtual bool IsChanged
        {
            get { return _IsChanged; }
        }

        #endregion

        #region Misc Public

        /// <summary>
        /// Two instances are equal when they have the same runtime type and the same wkcng_id.
        /// Unsaved instances sharing the default id are therefore equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            if ((obj == null) || (obj.GetType() != this.GetType())) return false;
            WorkerCharge castObj = (WorkerCharge)obj;
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            return this.GetType().FullName.GetHashCode() + _wkcng_id.GetHashCode();
        }

        #endregion
    }
}
