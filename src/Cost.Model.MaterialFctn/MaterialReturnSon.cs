/*
 * Holds one detail line: decimal count, price and money, integer keys for material, storage and
 * father, and the matching object references. Every scalar setter records a change in a one-way
 * flag; the reference setters do not. Identity is the runtime type plus mtrrtson_id.
 */
using System;

//材料退货明细
namespace Cost.Model.MaterialFctn
{
    [Serializable]
    public class MaterialReturnSon
    {
        #region Member Variables

        private bool _IsChanged;

        private int _mtrrtson_id;
        private decimal _mtrrtson_count;
        private decimal _mtrrtson_price;
        /// <summary>
        /// Money is stored, not derived: with count 2 and price 3.5 it stays whatever was set, not
        /// 7, unless the caller assigns 7.
        /// </summary>
        private decimal _mtrrtson_money;
        private int _mtrrtson_material;
        private int _mtrrtson_storage;
        private int _mtrrtson_father;

        private Material _Material;
        private Storage _Storage;
        /// <summary>
        /// This header reference is independent of mtrrtson_father, so both need setting for them
        /// to agree.
        /// </summary>
        private MaterialReturnFather _MaterialReturnFather;

        #endregion

        #region Public Properties

        public virtual Material Material
        {
            get { return _Material; }
            set { _Material = value; }
        }
        public virtual Storage Storage
        {
            get { return _Storage; }
            set { _Storage = value; }
        }
        public virtual MaterialReturnFather MaterialReturnFather
        {
            get { return _MaterialReturnFather; }
            set { _MaterialReturnFather = value; }
        }
        public virtual int mtrrtson_id
        {
            get { return _mtrrtson_id; }
            set { _IsChanged |= (_mtrrtson_id != value); _mtrrtson_id = value; }
        }
        public virtual decimal mtrrtson_count
        {
            get { return _mtrrtson_count; }
            set { _IsChanged |= (_mtrrtson_count != value); _mtrrtson_count = value; }
        }
        public virtual decimal mtrrtson_price
        {
            get { return _mtrrtson_price; }
            set { _IsChanged |= (_mtrrtson_price != value); _mtrrtson_price = value; }
        }
        public virtual decimal mtrrtson_money
        {
            get { return _mtrrtson_money; }
            set { _IsChanged |= (_mtrrtson_money != value); _mtrrtson_money = value; }
        }
        public virtual int mtrrtson_material
        {
            get { return _mtrrtson_material; }
            set { _IsChanged |= (_mtrrtson_material != value); _mtrrtson_material = value; }
        }
        public virtual int mtrrtson_storage
        {
            get { return _mtrrtson_storage; }
            set { _IsChanged |= (_mtrrtson_storage != value); _mtrrtson_storage = value; }
        }
        public virtual int mtrrtson_father
        {
            get { return _mtrrtson_father; }
            // The father key sets the flag like any other scalar; reassigning the same key does
            // not.
            set { _IsChanged |= (_mtrrtson_father != value); _mtrrtson_father = value; }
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
            // A null argument or an object of another runtime type, such as a MaterialStorageSon
            // with the same id, returns false.
            if ((obj == null) || (obj.GetType() != this.GetType())) return false;
            MaterialReturnSon castObj = (MaterialReturnSon)obj;
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            // Only the id feeds the hash, so changing count, price or money keeps the hash steady
            // while the instance sits in a hash set, whereas changing the id does not.
            return this.GetType().FullName.GetHashCode() + _mtrrtson_id.GetHashCode();
        }

        #endregion
    }
}
