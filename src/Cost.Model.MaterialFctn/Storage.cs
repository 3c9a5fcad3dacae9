/*
 * Holds a storage location with an id, a name and four untyped lists of detail lines from the
 * storage, return, library and broken documents. The id and name setters feed a one-way change
 * flag; swapping or editing the lists does not. Equality uses the runtime type and storage_id.
 */
using System;
using System.Collections;
using System.Collections.Generic;

//仓库
namespace Cost.Model.MaterialFctn
{
    [Serializable]
    public class Storage
    {
        #region Member Variables

        private bool _IsChanged;

        private int _storage_id;
        private string _storage_name;

        /// <summary>
        /// The lists start empty rather than null, so callers can add to them straight away; adding
        /// a line here does not set that line's own Storage reference or storage key.
        /// </summary>
        private IList _MaterialStorageSon = new List<object>();
        private IList _MaterialReturnSon = new List<object>();
        private IList _MaterialLibrarySon = new List<object>();
        private IList _MaterialBrokenSon = new List<object>();

        #endregion

        #region Public Properties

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
        public virtual int storage_id
        {
            get { return _storage_id; }
            // The flag turns on when the id changes and is never cleared by this class.
            set { _IsChanged |= (_storage_id != value); _storage_id = value; }
        }
        public virtual string storage_name
        {
            get { return _storage_name; }
            set { _IsChanged |= (_storage_name != value); _storage_name = value; }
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
            Storage castObj = (Storage)obj;
            // Two storages with the same id are equal even if their names or lists differ.
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        public override int GetHashCode()
        {
            return this.GetType().FullName.GetHashCode() + _storage_id.GetHashCode();
        }

        #endregion
    }
}
