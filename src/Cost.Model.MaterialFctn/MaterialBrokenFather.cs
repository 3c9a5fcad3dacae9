/*
 * Holds a header record with an id, a number and a date kept as a string, plus a sticky _IsChanged
 * flag and id-based identity. No list of detail lines is held here; the link runs the other way,
 * from each MaterialBrokenSon.
 */
using System;

//材料报损单
namespace Cost.Model.MaterialFctn
{
    [Serializable]
    public class MaterialBrokenFather
    {
        #region Member Variables

        private bool _IsChanged;

        private int _mtrbrkf_id;
        private string _mtrbrkf_num;
        private string _mtrbrkf_date;


        #endregion

        #region Public Properties

        public virtual int mtrbrkf_id
        {
            get { return _mtrbrkf_id; }
            set { _IsChanged |= (_mtrbrkf_id != value); _mtrbrkf_id = value; }
        }
        public virtual string mtrbrkf_num
        {
            get { return _mtrbrkf_num; }
            set { _IsChanged |= (_mtrbrkf_num != value); _mtrbrkf_num = value; }
        }
        public virtual string mtrbrkf_date
        {
            get { return _mtrbrkf_date; }
            // The date is a plain string, so no format is checked and the change test compares
            // text.
            set { _IsChanged |= (_mtrbrkf_date != value); _mtrbrkf_date = value; }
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
            MaterialBrokenFather castObj = (MaterialBrokenFather)obj;
            // Same-type instances with an equal mtrbrkf_id compare equal whatever their num or
            // date.
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            return this.GetType().FullName.GetHashCode() + _mtrbrkf_id.GetHashCode();
        }

        #endregion
    }
}
