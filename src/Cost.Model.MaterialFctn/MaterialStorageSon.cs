/*
 * Holds one detail line with count, price and money, the material, storage and father as integer
 * keys, and the same three as object references. Scalar setters feed a change flag that only turns
 * on, while the references change silently. The runtime type and mtrsgson_id alone decide equality
 * and hashing.
 */
using System;

//材料入库明细
namespace Cost.Model.MaterialFctn
{
    [Serializable]
    public class MaterialStorageSon
    {
        #region Member Variables

        private bool _IsChanged;

        private int _mtrsgson_id;
        /// <summary>
        /// Example: count 4 and price 2.5 leave money at whatever was assigned; nothing here
        /// computes 10.
        /// </summary>
        private decimal _mtrsgson_count;
        private decimal _mtrsgson_price;
        private decimal _mtrsgson_money;
        private int _mtrsgson_material;
        private int _mtrsgson_storage;
        private int _mtrsgson_father;

        private Material _Material;
        private Storage _Storage;
        private MaterialStorageFather _MaterialStorageFather;

        #endregion

        #region Public Properties

        /// <summary>
        /// Material is a separate reference from mtrsgson_material, and setting it does not mark
        /// the line changed.
        /// </summary>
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
        public virtual MaterialStorageFather MaterialStorageFather
        {
            get { return _MaterialStorageFather; }
            set { _MaterialStorageFather = value; }
        }
        public virtual int mtrsgson_id
        {
            get { return _mtrsgson_id; }
            // Changing the id also changes the hash, so it should happen before the line is added
            // to any hash-based collection.
            set { _IsChanged |= (_mtrsgson_id != value); _mtrsgson_id = value; }
        }
        public virtual decimal mtrsgson_count
        {
            get { return _mtrsgson_count; }
            set { _IsChanged |= (_mtrsgson_count != value); _mtrsgson_count = value; }
        }
        public virtual decimal mtrsgson_price
        {
            get { return _mtrsgson_price; }
            set { _IsChanged |= (_mtrsgson_price != value); _mtrsgson_price = value; }
        }
        public virtual decimal mtrsgson_money
        {
            get { return _mtrsgson_money; }
            set { _IsChanged |= (_mtrsgson_money != value); _mtrsgson_money = value; }
        }
        public virtual int mtrsgson_material
        {
            get { return _mtrsgson_material; }
            set { _IsChanged |= (_mtrsgson_material != value); _mtrsgson_material = value; }
        }
        public virtual int mtrsgson_storage
        {
            get { return _mtrsgson_storage; }
            set { _IsChanged |= (_mtrsgson_storage != value); _mtrsgson_storage = value; }
        }
        public virtual int mtrsgson_father
        {
            get { return _mtrsgson_father; }
            set { _IsChanged |= (_mtrsgson_father != value); _mtrsgson_father = value; }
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
            MaterialStorageSon castObj = (MaterialStorageSon)obj;
            // Same-type lines with an equal mtrsgson_id are equal even when their counts or
            // materials differ.
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            // The sum is computed afresh on each call from the current id.
            return this.GetType().FullName.GetHashCode() + _mtrsgson_id.GetHashCode();
        }

        #endregion
    }
}
