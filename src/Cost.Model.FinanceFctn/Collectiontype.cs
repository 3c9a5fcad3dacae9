/*
 * Stores an integer id and a name, with a flag that turns true once either setter receives a
 * different value, and equality and hashing built only from the runtime type and the id.
 */
using System;

//收款类型
namespace Cost.Model.FinanceFctn
{
    [Serializable]
    public class Collectiontype
    {
        #region Member Variables

        private bool _IsChanged;

        private int _clcttp_id;
        private string _clcttp_name;


        #endregion

        #region Public Properties

        public virtual int clcttp_id
        {
            get { return _clcttp_id; }
            set { _IsChanged |= (_clcttp_id != value); _clcttp_id = value; }
        }
        public virtual string clcttp_name
        {
            get { return _clcttp_name; }
            set { _IsChanged |= (_clcttp_name != value); _clcttp_name = value; }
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
            Collectiontype castObj = (Collectiontype)obj;
            // Both sides share one type here, so equality comes down to the ids: two instances
            // with clcttp_id 5 but different names compare equal.
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            return this.GetType().FullName.GetHashCode() + _clcttp_id.GetHashCode();
        }

        #endregion
    }
}
