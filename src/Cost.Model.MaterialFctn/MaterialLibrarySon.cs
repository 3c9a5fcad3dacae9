/*
 * Holds one detail line: a decimal quantity plus integer keys for material, storage and father,
 * each mirrored by an object reference. Only the integer and quantity setters feed _IsChanged.
 * Identity is the runtime type combined with mtrlbrson_id, so two lines with the same id are the
 * same entity to Equals and to hash-based collections.
 */
using System;

//材料出库明细
namespace Cost.Model.MaterialFctn
{
    [Serializable]
    public class MaterialLibrarySon
    {
        #region Member Variables

        private bool _IsChanged;

        private int _mtrlbrson_id;
        /// <summary>
        /// Stored as given; zero or negative quantities are not rejected here.
        /// </summary>
        private decimal _mtrlbrson_count;
        private int _mtrlbrson_material;
        private int _mtrlbrson_storage;
        private int _mtrlbrson_father;

        private Material _Material;
        private Storage _Storage;
        private MaterialLibraryFather _MaterialLibraryFather;

        #endregion

        #region Public Properties

        /// <summary>
        /// The reference setters change no flag, so assigning only Material leaves IsChanged false
        /// on a fresh object.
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
        public virtual MaterialLibraryFather MaterialLibraryFather
        {
            get { return _MaterialLibraryFather; }
            set { _MaterialLibraryFather = value; }
        }
        public virtual int mtrlbrson_id
        {
            get { return _mtrlbrson_id; }
            set { _IsChanged |= (_mtrlbrson_id != value); _mtrlbrson_id = value; }
        }
        public virtual decimal mtrlbrson_count
        {
            get { return _mtrlbrson_count; }
            set { _IsChanged |= (_mtrlbrson_count != value); _mtrlbrson_count = value; }
        }
        public virtual int mtrlbrson_material
        {
            get { return _mtrlbrson_material; }
            // Example: changing 5 to 8 sets the flag; setting 8 again keeps it at its current
            // value.
            set { _IsChanged |= (_mtrlbrson_material != value); _mtrlbrson_material = value; }
        }
        public virtual int mtrlbrson_storage
        {
            get { return _mtrlbrson_storage; }
            set { _IsChanged |= (_mtrlbrson_storage != value); _mtrlbrson_storage = value; }
        }
        public virtual int mtrlbrson_father
        {
            get { return _mtrlbrson_father; }
            set { _IsChanged |= (_mtrlbrson_father != value); _mtrlbrson_father = value; }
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
            MaterialLibrarySon castObj = (MaterialLibrarySon)obj;
            // Because equality rests on the hash, a line and a copy with the same id match even if
            // their counts differ.
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            return this.GetType().FullName.GetHashCode() + _mtrlbrson_id.GetHashCode();
        }

        #endregion
    }
}
