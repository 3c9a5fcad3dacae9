/*
 * Stores an id and a name plus a list of related objects, with a sticky change flag on the two
 * scalar setters and equality based on the runtime type and id only.
 */
using System;
using System.Collections;
using System.Collections.Generic;

//其他费用类型
namespace Cost.Model.FinanceFctn
{
    [Serializable]
    public class Otexpstype
    {
        #region Member Variables

        private bool _IsChanged;

        private int _otexpstp_id;
        private string _otexpstp_name;

        /// <summary>
        /// Starts as an empty list, so a new instance returns a list here until the setter assigns
        /// something else; items are untyped, and neither adding items nor swapping the list sets
        /// IsChanged.
        /// </summary>
        private IList _Otherexpenses = new List<object>();

        #endregion

        #region Public Properties

        public virtual IList Otherexpensess
        {
            get { return _Otherexpenses; }
            set { _Otherexpenses = value; }
        }
        public virtual int otexpstp_id
        {
            get { return _otexpstp_id; }
            set { _IsChanged |= (_otexpstp_id != value); _otexpstp_id = value; }
        }
        public virtual string otexpstp_name
        {
            get { return _otexpstp_name; }
            set { _IsChanged |= (_otexpstp_name != value); _otexpstp_name = value; }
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
            Otexpstype castObj = (Otexpstype)obj;
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            // The hash follows otexpstp_id, so set the id before putting the object into a
            // hash-keyed collection.
            return this.GetType().FullName.GetHashCode() + _otexpstp_id.GetHashCode();
        }

        #endregion
    }
}
