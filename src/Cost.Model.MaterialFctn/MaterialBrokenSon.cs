/*
 * Holds one detail line with a quantity and links to a Material, a Storage and a
 * MaterialBrokenFather, each kept both as an integer key and as an object reference. The keys and
 * quantity are change-tracked; the references are not, and neither side updates the other.
 * Equality and hashing use only the runtime type and mtrbrkson_id.
 */
using System;

//材料报损明细
namespace Cost.Model.MaterialFctn
{
    [Serializable]
    public class MaterialBrokenSon
    {
        #region Member Variables

        /// <summary>
        /// Turns true on the first scalar setter that changes a value and stays true for the life
        /// of the instance.
        /// </summary>
        private bool _IsChanged;

        private int _mtrbrkson_id;
        /// <summary>
        /// Decimal quantity with no sign or range check, so zero and negative values are stored as
        /// given.
        /// </summary>
        private decimal _mtrbrkson_count;
        private int _mtrbrkson_material;
        private int _mtrbrkson_storage;
        private int _mtrbrkson_father;

        private Material _Material;
        private Storage _Storage;
        private MaterialBrokenFather _MaterialBrokenFather;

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
        /// <summary>
        /// Assigning the header object does not set mtrbrkson_father, so the two can disagree until
        /// both are set.
        /// </summary>
        public virtual MaterialBrokenFather MaterialBrokenFather
        {
            get { return _MaterialBrokenFather; }
            set { _MaterialBrokenFather = value; }
        }
        public virtual int mtrbrkson_id
        {
            get { return _mtrbrkson_id; }
            set { _IsChanged |= (_mtrbrkson_id != value); _mtrbrkson_id = value; }
        }
        public virtual decimal mtrbrkson_count
        {
            get { return _mtrbrkson_count; }
            set { _IsChanged |= (_mtrbrkson_count != value); _mtrbrkson_count = value; }
        }
        public virtual int mtrbrkson_material
        {
            get { return _mtrbrkson_material; }
            set { _IsChanged |= (_mtrbrkson_material != value); _mtrbrkson_material = value; }
        }
        public virtual int mtrbrkson_storage
        {
            get { return _mtrbrkson_storage; }
            set { _IsChanged |= (_mtrbrkson_storage != value); _mtrbrkson_storage = value; }
        }
        public virtual int mtrbrkson_father
        {
            get { return _mtrbrkson_father; }
            set { _IsChanged |= (_mtrbrkson_father != value); _mtrbrkson_father = value; }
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
            MaterialBrokenSon castObj = (MaterialBrokenSon)obj;
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            // Example: two lines with ids 3 and 3 hash to the same sum and are equal, while ids 3
            // and 4 differ by one in their hash.
            return this.GetType().FullName.GetHashCode() + _mtrbrkson_id.GetHashCode();
        }

        #endregion
    }
}
