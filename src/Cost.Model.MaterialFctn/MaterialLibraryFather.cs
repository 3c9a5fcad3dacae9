/*
 * Holds a header record with mtrlbrf_id, a number and a string date; detail lines point back to it
 * through MaterialLibrarySon rather than through a list held here. Scalar changes set a flag that
 * never resets.
 */
using System;

//材料出库单
namespace Cost.Model.MaterialFctn
{
    [Serializable]
    public class MaterialLibraryFather
    {
        #region Member Variables

        private bool _IsChanged;

        private int _mtrlbrf_id;
        private string _mtrlbrf_num;
        private string _mtrlbrf_date;


        #endregion

        #region Public Properties

        public virtual int mtrlbrf_id
        {
            get { return _mtrlbrf_id; }
            // An unchanged id leaves IsChanged as it was; any different id sets it, even when it
            // restores the value first loaded.
            set { _IsChanged |= (_mtrlbrf_id != value); _mtrlbrf_id = value; }
        }
        public virtual string mtrlbrf_num
        {
            get { return _mtrlbrf_num; }
            set { _IsChanged |= (_mtrlbrf_num != value); _mtrlbrf_num = value; }
        }
        public virtual string mtrlbrf_date
        {
            get { return _mtrlbrf_date; }
            set { _IsChanged |= (_mtrlbrf_date != value); _mtrlbrf_date = value; }
        }
        public virtual bool IsChanged
        {
            get { return _IsChanged; }
        }

        #endregion

        #region Misc Public

        public override bool Equals(object obj)
        {
            // Reference identity short-circuits to true; null or a different runtime type gives
            // false on the next line.
            if (this == obj) return true;
            if ((obj == null) || (obj.GetType() != this.GetType())) return false;
            MaterialLibraryFather castObj = (MaterialLibraryFather)obj;
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            return this.GetType().FullName.GetHashCode() + _mtrlbrf_id.GetHashCode();
        }

        #endregion
    }
}
