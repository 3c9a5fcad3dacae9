using System;
using System.Collections;
using System.Collections.Generic;

//工人
namespace Cost.Model.WorkerFctn
{
    /// <summary>
    /// wk_paytype is an id kept beside the PayType object, and nothing here keeps the two in step.
    /// </summary>
    [Serializable]
    public class Worker
    {
        #region Member Variables

        /// <summary>
        /// Raised by any scalar setter that changes a value and never cleared here. PayType and the
        /// collection setters leave it alone.
        /// </summary>
        private bool _IsChanged;

        private int _wk_id;
        private string _wk_num;
        private string _wk_name;
        private string _wk_hprem;
        private string _wk_phone;
        private string _wk_address;
        private string _wk_skill;
        private string _wk_record;
        private string _wk_remark;
        private int _wk_paytype;

        private PayType _PayType;
        /// <summary>
        /// The collections start empty rather than null, but a setter can still assign null.
        /// </summary>
        private IList _WorkerLoad = new List<object>();
        private IList _WorkerMounthSalary = new List<object>();
        private IList _WorkerPay = new List<object>();
        private IList _WorkerCharge = new List<object>();
        private IList _WorkerDaySalary = new List<object>();

        #endregion

        #region Public Properties

        public virtual PayType PayType
        {
            get { return _PayType; }
            set { _PayType = value; }
        }
        public virtual IList WorkerLoads
        {
            get { return _WorkerLoad; }
            set { _WorkerLoad = value; }
        }
        public virtual IList WorkerMounthSalarys
        {
            get { return _WorkerMounthSalary; }
            set { _WorkerMounthSalary = value; }
        }
        public virtual IList WorkerPays
        {
            get { return _WorkerPay; }
            set { _WorkerPay = value; }
        }
        public virtual IList WorkerCharges
        {
            get { return _WorkerCharge; }
            set { _WorkerCharge = value; }
        }
        public virtual IList WorkerDaySalarys
        {
            get { return _WorkerDaySalary; }
            set { _WorkerDaySalary = value; }
        }
        public virtual int wk_id
        {
            get { return _wk_id; }
            // |= keeps the flag true even if a field is later set back to its old value.
            set { _IsChanged |= (_wk_id != value); _wk_id = value; }
        }
        public virtual string wk_num
        {
            get { return _wk_num; }
            // Strings compare by value, so writing an equal string, or null over null, leaves
            // IsChanged as it was.
            set { _IsChanged |= (_wk_num != value); _wk_num = value; }
        }
        public virtual string wk_name
        {
            get { return _wk_name; }
            set { _IsChanged |= (_wk_name != value); _wk_name = value; }
        }
        public virtual string wk_hprem
        {
            get { return _wk_hprem; }
            set { _IsChanged |= (_wk_hprem != value); _wk_hprem = value; }
        }
        public virtual string wk_phone
        {
            get { return _wk_phone; }
            set { _IsChanged |= (_wk_phone != value); _wk_phone = value; }
        }
        public virtual string wk_address
        {
            get { return _wk_address; }
            set { _IsChanged |= (_wk_address != value); _wk_address = value; }
        }
        public virtual string wk_skill
        {
            get { return _wk_skill; }
            set { _IsChanged |= (_wk_skill != value); _wk_skill = value; }
        }
        public virtual string wk_record
        {
            get { return _wk_record; }
            set { _IsChanged |= (_wk_record != value); _wk_record = value; }
        }
        public virtual string wk_remark
        {
            get { return _wk_remark; }
            set { _IsChanged |= (_wk_remark != value); _wk_remark = value; }
        }
        public virtual int wk_paytype
        {
            get { return _wk_paytype; }
            set { _IsChanged |= (_wk_paytype != value); _wk_paytype = value; }
        }
        public virtual bool IsChanged
        {
            get { return _IsChanged; }
        }

        #endregion

        #region Misc Public

        /// <summary>
        /// Two workers are equal when they have the same runtime type and the same wk_id. Two
        /// unsaved workers with the default id are therefore equal, and a subclass never equals a
        /// base instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            if ((obj == null) || (obj.GetType() != this.GetType())) return false;
            Worker castObj = (Worker)obj;
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            // Both sides of Equals share the type-name term, so only wk_id decides.
            return this.GetType().FullName.GetHashCode() + _wk_id.GetHashCode();
        }

        #endregion
    }
}
