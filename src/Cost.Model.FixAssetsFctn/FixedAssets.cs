/*
 * Stores one record of id, number, three text fields and a unit id, a Unit reference, and two
 * untyped lists of related objects. Scalar setters raise a one-way change flag, and the reference
 * and lists bypass it. Equality and hashing use the runtime type and fixast_id only.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cost.Model.Fctn;

//固定资产
namespace Cost.Model.FixAssetsFctn
{
    [Serializable]
    public class FixedAssets
    {
        #region Member Variables

        private bool _IsChanged;

        private int _fixast_id;
        private string _fixast_num;
        private string _fixast_name;
        private string _fixast_scfctn;
        private string _fixast_producer;
        private int _fixast_unit;

        private Unit _Unit;
        /// <summary>
        /// Both lists start empty rather than null and accept any object; adding to them, or
        /// replacing them through the setters, never sets IsChanged.
        /// </summary>
        private IList _DepreciationFixAst = new List<object>();
        private IList _PurchaseFixedAssets = new List<object>();

        #endregion

        #region Public Properties

        public virtual Unit Unit
        {
            get { return _Unit; }
            // Not tied to fixast_unit; the id and the reference are set separately.
            set { _Unit = value; }
        }
        public virtual IList DepreciationFixAsts
        {
            get { return _DepreciationFixAst; }
            // Nothing links this list to the FixedAssets reference on DepreciationFixAst: adding a
            // record here leaves its back-reference and id unset.
            set { _DepreciationFixAst = value; }
        }
        public virtual IList PurchaseFixedAssetss
        {
            get { return _PurchaseFixedAssets; }
            set { _PurchaseFixedAssets = value; }
        }
        public virtual int fixast_id
        {
            get { return _fixast_id; }
            set { _IsChanged |= (_fixast_id != value); _fixast_id = value; }
        }
        public virtual string fixast_num
        {
            get { return _fixast_num; }
            set { _IsChanged |= (_fixast_num != value); _fixast_num = value; }
        }
        public virtual string fixast_name
        {
            get { return _fixast_name; }
            set { _IsChanged |= (_fixast_name != value); _fixast_name = value; }
        }
        public virtual string fixast_scfctn
        {
            get { return _fixast_scfctn; }
            set { _IsChanged |= (_fixast_scfctn != value); _fixast_scfctn = value; }
        }
        public virtual string fixast_producer
        {
            get { return _fixast_producer; }
            set { _IsChanged |= (_fixast_producer != value); _fixast_producer = value; }
        }
        public virtual int fixast_unit
        {
            get { return _fixast_unit; }
            set { _IsChanged |= (_fixast_unit != value); _fixast_unit = value; }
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
            FixedAssets castObj = (FixedAssets)obj;
            // Equal whenever fixast_id matches, even with different names or lists.
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            // The hash follows fixast_id, so set the id before the object goes into a hash set or
            // serves as a dictionary key.
            return this.GetType().FullName.GetHashCode() + _fixast_id.GetHashCode();
        }

        #endregion
    }
}
