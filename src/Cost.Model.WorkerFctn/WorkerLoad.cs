using System;

//工人工作量
namespace Cost.Model.WorkerFctn
{
    /// <summary>
    /// wlod_worker is an id kept beside the Worker object, and nothing here keeps the two in step.
    /// </summary>
    [Serializable]
    public class WorkerLoad
    {
        #region Member Variables

        /// <summary>
        /// Raised by any scalar setter that changes a value and never cleared. Assigning Worker
        /// leaves it untouched.
        /// </summary>
        private bool _IsChanged;

        private int _wlod_id;
        private string _wlod_date;
        private decimal _wlod_wkday;
        private decimal _wlod_wkpay;
        private int _wlod_worker;

        private Worker _Worker;

        #endregion

        #region Public Properties

        public virtual Worker Worker
        {
            get { return _Worker; }
            set { _Worker = value; }
        }
        public virtual int wlod_id
        {
            get { return _wlod_id; }
            set { _IsChanged |= (_wlod_id != value); _wlod_id = value; }
        }
        public virtual string wlod_date
        {
            get { return _wlod_date; }
            set { _IsChanged |= (_wlod_date != value); _wlod_date = value; }
        }
        /// <summary>
        /// wlod_wkday and wlod_wkpay are stored independently. Nothing here derives the pay from
        /// the days.
        /// </summary>
        public virtual decimal wlod_wkday
        {
            get { return _wlod_wkday; }
            set { _IsChanged |= (_wlod_wkday != value); _wlod_wkday = value; }
        }
        public virtual decimal wlod_wkpay
        {
            get { return _wlod_wkpay; }
            set { _IsChanged |= (_wlod_wkpay != value); _wlod_wkpay = value; }
        }
        public virtual int wlod_worker
        {
            get { return _wlod_worker; }
            set { _IsChanged |= (_wlod_worker != value); _wlod_worker = value; }
        }
        public virtual bool IsChanged
        {
            get { return _IsChanged; }
        }

        #endregion

        #region Misc Public

        /// <summary>
        /// Two instances are equal when they have the same runtime type and the same wlod_id, so
        /// unsaved instances compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            if ((obj == null) || (obj.GetType() != this.GetType())) return false;
            WorkerLoad castObj = (WorkerLoad)obj;
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            return this.GetType().FullName.GetHashCode() + _wlod_id.GetHashCode();
        }

        #endregion
    }
}
