/*
 * Holds a material entity with change-tracked scalar fields, references to its MaterialType and
 * Unit, and four untyped lists of detail lines from the storage, return, library and broken
 * documents. Only the scalar setters touch _IsChanged, so the references and lists can be replaced
 * or edited without marking the object changed. Identity comes from the runtime type and
 * material_id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cost.Model.Fctn;

//材料
namespace Cost.Model.MaterialFctn
{
    [Serializable]
    public class Material
    {
        #region Member Variables

        private bool _IsChanged;

        private int _material_id;
        private string _material_num;
        private string _material_name;
        private string _material_scfctn;
        private int _material_type;
        private int _material_unit;

        private MaterialType _MaterialType;
        private Unit _Unit;
        /// <summary>
        /// Each list starts as an empty List&lt;object&gt;, so the getters return a usable empty
        /// list until a setter assigns another list or null; IList accepts any object, so nothing
        /// checks what is added.
        /// </summary>
        private IList _MaterialStorageSon = new List<object>();
        private IList _MaterialReturnSon = new List<object>();
        private IList _MaterialLibrarySon = new List<object>();
        private IList _MaterialBrokenSon = new List<object>();

        #endregion

        #region Public Properties

        public virtual MaterialType MaterialType
        {
            get { return _MaterialType; }
            set { _MaterialType = value; }
        }
        public virtual Unit Unit
        {
            get { return _Unit; }
            set { _Unit = value; }
        }
        /// <summary>
        /// The setter swaps the whole list reference, so code still holding the old list keeps
        /// editing that one.
        /// </summary>
        public virtual IList MaterialStorageSons
        {
            get { return _MaterialStorageSon; }
            set { _MaterialStorageSon = value; }
        }
        public virtual IList MaterialReturnSons
        {
            get { return _MaterialReturnSon; }
            set { _MaterialReturnSon = value; }
        }
        public virtual IList MaterialLibrarySons
        {
            get { return _MaterialLibrarySon; }
            set { _MaterialLibrarySon = value; }
        }
        public virtual IList MaterialBrokenSons
        {
            get { return _MaterialBrokenSon; }
            set { _MaterialBrokenSon = value; }
        }
        public virtual int material_id
        {
            get { return _material_id; }
            set { _IsChanged |= (_material_id != value); _material_id = value; }
        }
        public virtual string material_num
        {
            get { return _material_num; }
            // String != compares content, so assigning an equal string from another instance does
            // not flag a change, but going from null to an empty string does.
            set { _IsChanged |= (_material_num != value); _material_num = value; }
        }
        public virtual string material_name
        {
            get { return _material_name; }
            set { _IsChanged |= (_material_name != value); _material_name = value; }
        }
        public virtual string material_scfctn
        {
            get { return _material_scfctn; }
            set { _IsChanged |= (_material_scfctn != value); _material_scfctn = value; }
        }
        /// <summary>
        /// material_type and material_unit are stored apart from the MaterialType and Unit
        /// references, and nothing here keeps them in step.
        /// </summary>
        public virtual int material_type
        {
            get { return _material_type; }
            set { _IsChanged |= (_material_type != value); _material_type = value; }
        }
        public virtual int material_unit
        {
            get { return _material_unit; }
            set { _IsChanged |= (_material_unit != value); _material_unit = value; }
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
            Material castObj = (Material)obj;
            // Equal only when the hash codes match, which for the same type means the same
            // material_id.
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            // Example: for id 12 the result is the type name's hash plus 12.
            return this.GetType().FullName.GetHashCode() + _material_id.GetHashCode();
        }

        #endregion
    }
}
