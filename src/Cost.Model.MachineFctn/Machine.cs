/*
 * Represents a machine record that carries a unit reference next to a machine_unit integer and
 * keeps a list of the BrowMachineSon lines that use it. It uses the same sticky change flag,
 * delete marking and id-based equality as the header and line models. Two Machine objects are
 * therefore equal exactly when they have the same exact type and machine_id.
 */
using System;
using System.Collections;
using System.Collections.Generic;

//该model是数据库表machine的类；
namespace Cost.Model.MachineFctn
{
    /// <summary>
    /// Marked serializable, so serialization walks every field, including the Unit reference and
    /// the list entries, which must then be serializable as well. The change and delete flags
    /// travel with the object.
    /// </summary>
    [System.Serializable]
    public class Machine
    {
        int _machine_id;
        string _machine_num;
        string _machine_name;
        string _machine_hprem;
        string _machine_scfctn;
        string _machine_prducer;
        int _machine_unit;

        public Machine()
        {
            _machine_id = 0;
            _machine_num = null;
            _machine_name = null;
            _machine_hprem = null;
            _machine_scfctn = null;
            _machine_prducer = null;
            _machine_unit = 0;
        }

        #region persistent properties
        
        /// <summary>
        /// Starts as an empty list. Nothing here keeps it in step with each line's Machine
        /// property, so the caller must set both sides.
        /// </summary>
        private IList _BrowMachineSon = new List<object>();
        public virtual IList BrowMachineSons {
            get { return _BrowMachineSon; }
            set { _BrowMachineSon = value; }
        }

        private Cost.Model.Fctn.Unit _Unit;
        public virtual Cost.Model.Fctn.Unit Unit {
            get { return _Unit; }
            set { _Unit = value ; }
        }
        
        public virtual int machine_id
        {
            get { return _machine_id; }
            set { _IsChanged |= ( _machine_id != value ); _machine_id = value; }
        }
        
        public virtual string machine_num
        {
            get { return _machine_num; }
            set { _IsChanged |= (_machine_num != value); _machine_num = value; }
        }
        
        public virtual string machine_name
        {
            get { return _machine_name; }
            set { _IsChanged |= (_machine_name != value); _machine_name = value; }
        }
        
        public virtual string machine_hprem
        {
            get { return _machine_hprem; }
            set { _IsChanged |= (_machine_hprem != value); _machine_hprem = value; }
        }
        
        public virtual string machine_scfctn
        {
            get { return _machine_scfctn; }
            set { _IsChanged |= (_machine_scfctn != value); _machine_scfctn = value; }
        }
        
        public virtual string machine_prducer
        {
            get { return _machine_prducer; }
            set { _IsChanged |= (_machine_prducer != value); _machine_prducer = value; }
        }
        
        public virtual int machine_unit
        {
            get { return _machine_unit; }
            // Changing this integer does not replace the Unit object, and setting Unit changes
            // neither this value nor IsChanged.
            set { _IsChanged |= ( _machine_unit != value ); _machine_unit = value; }
        }
        #endregion
        
        #region object management

        private bool _IsChanged;
        private bool _IsDeleted;
        public virtual bool IsChanged
        {
            get{ return _IsChanged; }
        }
        
        public virtual bool IsDeleted
        {
            get{ return _IsDeleted; }
        }

        public virtual void MarkAsDeleted()
        {
            _IsDeleted = true;
            _IsChanged = true;
        }
        #endregion

        #region Object member overrides
 
        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            if ( (obj == null) || (obj.GetType() != this.GetType()) ) return false;
            
            Machine castObj = (Machine)obj;
            return castObj.GetHashCode() == this.GetHashCode();
        }
        
        public override int GetHashCode()
        {
            // For a given type the first term is constant, so the hash is that constant plus
            // machine_id. In an unchecked context the addition wraps rather than failing.
            return this.GetType().FullName.GetHashCode() + _machine_id.GetHashCode();
        }
        #endregion
    }
}
