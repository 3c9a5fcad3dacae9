using System;

//工人月工资
namespace Cost.Model.WorkerFctn
{
    /// <summary>
    /// wkMsly_worker is an id kept beside the Worker object, and nothing here keeps the two in
    /// step.
    /// </summary>
    [Serializable]
    public class WorkerMounthSalary
    {
        #region Member Variables

        /// <summary>
        /// Raised by any scalar setter that changes a value and never cleared. Assigning Worker
        /// leaves it untouched.
        /// </summary>
        private bool _IsChanged;

        private int _wkMsly_id;
        private string _wkMsly_num;
        private string _wkMsly_strtdate;
        private string _wkMsly_enddate;
        private string _wkMsly_paiddate;
        private decimal _wkMsly_paysly;
        private decimal _wkMsly_paidsly;
        private int _wkMsly_worker;

        private Worker _Worker;

        #endregion

        #region Public Properties

        public virtual Worker Worker
        {
            get { return _Worker; }
            set { _Worker = value; }
        }
        public virtual int wkMsly_id
        {
            get { return _wkMsly_id; }
            set { _IsChanged |= (_wkMsly_id != value); _wkMsly_id = value; }
        }
        public virtual string wkMsly_num
        {
            get { return _wkMsly_num; }
            set { _IsChanged |= (_wkMsly_num != value); _wkMsly_num = value; }
        }
        /// <summary>
        /// The start, end and paid dates are plain strings. Nothing here parses them or checks
        /// their order.
        /// </summary>
        public virtual string wkMsly_strtdate
        {
            get { return _wkMsly_strtdate; }
            set { _IsChanged |= (_wkMsly_strtdate != value); _wkMsly_strtdate = value; }
        }
        public virtual string wkMsly_enddate
        {
            get { return _wkMsly_enddate; }
            set { _IsChanged |= (_wkMsly_enddate != value); _wkMsly_enddate = value; }
        }
        public virtual string wkMsly_paiddate
        {
            get { return _wkMsly_paiddate; }
            set { _IsChanged |= (_wkMsly_paiddate != value); _wkMsly_paiddate = value; }
        }
        /// <summary>
        /// wkMsly_paysly and wkMsly_paidsly are stored separately. Nothing here derives a
        /// difference or compares one with the other.
        /// </summary>
        public virtual decimal wkMsly_paysly
        {
            get { return _wkMsly_paysly; }
            set { _IsChanged |= (_wkMsly_paysly != value); _wkMsly_paysly = value; }
        }
        public virtual decimal wkMsly_paidsly
        {
            get { return _wkMsly_paidsly; }
            set { _IsChanged |= (_wkMsly_paidsly != value); _wkMsly_paidsly = value; }
        }
        public virtual int wkMsly_worker
        {
            get { return _wkMsly_worker; }
            set { _IsChanged |= (_wkMsly_worker != value); _wkMsly_worker = value; }
        }
        public virtual bool IsChanged
        {
            get { return _IsChanged; }
        }

        #endregion

        #region Misc Public

        /// <summary>
        /// Two instances are equal when they have the same runtime type and the same wkMsly_id.
        /// Unsaved instances sharing the default id are therefore equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            if ((obj == null) || (obj.GetType() != this.GetType())) return false;
            WorkerMounthSalary castObj = (WorkerMounthSalary)obj;
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            return this.GetType().FullName.GetHashCode() + _wkMsly_id.GetHashCode();
        }

        #endregion
    }
}
