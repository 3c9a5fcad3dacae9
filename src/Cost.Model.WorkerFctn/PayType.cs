using System;

//工资结算方式
namespace Cost.Model.WorkerFctn
{
    [Serializable]
    public class PayType
    {
        #region Member Variables

        /// <summary>
        /// Raised by any setter that changes a value and never cleared here.
        /// </summary>
        private bool _IsChanged;

        private int _paytp_id;
        private string _paytp_typ;


        #endregion

        #region Public Properties

        public virtual int paytp_id
        {
            get { return _paytp_id; }
            set { _IsChanged |= (_paytp_id != value); _paytp_id = value; }
        }
        public virtual string paytp_typ
        {
            get { return _paytp_typ; }
            set { _IsChanged |= (_paytp_typ != value); _paytp_typ = value; }
        }
        public virtual bool IsChanged
        {
            get { return _IsChanged; }
        }

        #endregion

        #region Misc Public

        /// <summary>
        /// Two instances are equal when they have the same runtime type and the same paytp_id.
        /// Unsaved instances are therefore all equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            if ((obj == null) || (obj.GetType() != this.GetType())) return false;
            PayType castObj = (PayType)obj;
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            return this.GetType().FullName.GetHashCode() + _paytp_id.GetHashCode();
        }

        #endregion
    }
}
