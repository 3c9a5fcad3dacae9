/*
 * Stores one record of id, number, two date texts, three decimal amounts and a FixedAssets id,
 * plus a FixedAssets reference. Scalar setters raise a one-way change flag, and the reference sits
 * outside it. Equality and hashing use the runtime type and dptfa_id only.
 */
using System;

//固定资产折旧
namespace Cost.Model.FixAssetsFctn
{
    [Serializable]
    public class DepreciationFixAst
    {
        #region Member Variables

        private bool _IsChanged;

        private int _dptfa_id;
        private string _dptfa_num;
        private string _dptfa_indate;
        private string _dptfa_outdate;
        private decimal _dptfa_daydown;
        private decimal _dptfa_count;
        private decimal _dptfa_alldown;
        private int _dptfa_fixast;

        /// <summary>
        /// Independent of dptfa_fixast: assigning a FixedAssets object neither sets that id nor
        /// adds this record to the asset's DepreciationFixAsts list.
        /// </summary>
        private FixedAssets _FixedAssets;

        #endregion

        #region Public Properties

        public virtual FixedAssets FixedAssets
        {
            get { return _FixedAssets; }
            set { _FixedAssets = value; }
        }
        public virtual int dptfa_id
        {
            get { return _dptfa_id; }
            set { _IsChanged |= (_dptfa_id != value); _dptfa_id = value; }
        }
        public virtual string dptfa_num
        {
            get { return _dptfa_num; }
            set { _IsChanged |= (_dptfa_num != value); _dptfa_num = value; }
        }
        public virtual string dptfa_indate
        {
            get { return _dptfa_indate; }
            // Both dates are plain strings; the setters neither parse them nor check their order
            // against each other.
            set { _IsChanged |= (_dptfa_indate != value); _dptfa_indate = value; }
        }
        public virtual string dptfa_outdate
        {
            get { return _dptfa_outdate; }
            set { _IsChanged |= (_dptfa_outdate != value); _dptfa_outdate = value; }
        }
        public virtual decimal dptfa_daydown
        {
            get { return _dptfa_daydown; }
            // The three decimals are stored as given; no setter derives any of them from the
            // others.
            set { _IsChanged |= (_dptfa_daydown != value); _dptfa_daydown = value; }
        }
        public virtual decimal dptfa_count
        {
            get { return _dptfa_count; }
            set { _IsChanged |= (_dptfa_count != value); _dptfa_count = value; }
        }
        public virtual decimal dptfa_alldown
        {
            get { return _dptfa_alldown; }
            set { _IsChanged |= (_dptfa_alldown != value); _dptfa_alldown = value; }
        }
        public virtual int dptfa_fixast
        {
            get { return _dptfa_fixast; }
            set { _IsChanged |= (_dptfa_fixast != value); _dptfa_fixast = value; }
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
            DepreciationFixAst castObj = (DepreciationFixAst)obj;
            // Equal whenever dptfa_id matches, whatever the amounts or dates.
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            // The type part is fixed per class, so the hash tracks dptfa_id and shifts if the id
            // is reassigned.
            return this.GetType().FullName.GetHashCode() + _dptfa_id.GetHashCode();
        }

        #endregion
    }
}
