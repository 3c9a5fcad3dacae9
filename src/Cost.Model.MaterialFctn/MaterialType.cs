/*
 * Holds a material category with an id and a name, a sticky change flag fed by both setters, and
 * equality by runtime type and materialtype_id.
 */
using System;

//材料类别
namespace Cost.Model.MaterialFctn
{
    [Serializable]
    public class MaterialType
    {
        #region Member Variables

        private bool _IsChanged;

        private int _materialtype_id;
        private string _materialtype_name;


        #endregion

        #region Public Properties

        public virtual int materialtype_id
        {
            get { return _materialtype_id; }
            set { _IsChanged |= (_materialtype_id != value); _materialtype_id = value; }
        }
        public virtual string materialtype_name
        {
            get { return _materialtype_name; }
            // Setting the same text leaves the flag untouched; a different name sets it for good.
            set { _IsChanged |= (_materialtype_name != value); _materialtype_name = value; }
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
            MaterialType castObj = (MaterialType)obj;
            // Two categories with the same id but different names compare equal.
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            // Example: id 2 gives the type name's hash plus 2.
            return this.GetType().FullName.GetHashCode() + _materialtype_id.GetHashCode();
        }

        #endregion
    }
}
