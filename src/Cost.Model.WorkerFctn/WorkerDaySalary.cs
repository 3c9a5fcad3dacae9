using System;

//工人日工资
namespace Cost.Model.WorkerFctn
{
    /// <summary>
    /// wkDsly_worker is an id kept beside the Worker object, and nothing here keeps the two in
    /// step.
    /// </summary>
    [Serializable]
    public class WorkerDaySalary
    {
        #region Member Variables

        /// <summary>
        /// Raised by any scalar setter that changes a value and never cleared. Assigning Worker
        /// leaves it untouched.
        /// </summary>
        private bool _IsChanged;

        private int _wkDsly_id;
        private string _wkDsly_strtdate;
        private string _wkDsly_enddate;
        private decimal _wkDsly_sly;
        private int _wkDsly_worker;

        private Worker _Worker;

        #endregion

        #region Public Properties

        public virtual Worker Worker
        {
            get { return _Worker; }
            set { _Worker = value; }
        }
        public virtual int wkDsly_id
        {
            get { return _wkDsly_id; }
            set { _IsChanged |= (_wkDsly_id != value); _wkDsly_id = value; }
        }
        /// <summary>
        /// The start and end dates are plain strings. Nothing here parses them or checks that the
        /// start comes before the end.
        /// </summary>
        public virtual string wkDsly_strtdate
        {
            get { return _wkDsly_strtdate; }
            set { _IsChanged |= (_wkDsly_strtdate != value); _wkDsly_strtdate = value; }
        }
        public virtual string wkDsly_enddate
        {
            get { return _wkDsly_enddate; }
            set { _IsChanged |= (_wkDsly_enddate != value); _wkDsly_enddate = value; }
        }
        public virtual decimal wkDsly_sly
        {
            get { return _wkDsly_sly; }
            set { _IsChanged |= (_wkDsly_sly != value); _wkDsly_sly = value; }
        }
        public virtual int wkDsly_worker
        {
            get { return _wkDsly_worker; }
            set { _IsChanged |= (_wkDsly_worker != value); _wkDsly_worker = value; }
        }
        public virtual bool IsChanged
        {
            get { return _IsChanged; }
        }

        #endregion

        #region Misc Public

        /// <summary>
        /// Two instances are equal when they have the same runtime type and the same wkDsly_id.
        /// Unsaved instances sharing the default id compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            if ((obj == null) || (obj.GetType() != this.GetType())) return false;
            WorkerDaySalary castObj = (WorkerDaySalary)obj;
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            return this.GetType().FullName.GetHashCode() + _wkDsly_id.GetHashCode();
        }

        #endregion
    }
}
