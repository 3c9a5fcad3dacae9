/*
 * Represents one line under a BrowMachineFather and points both to its parent header and to a
 * Machine. Price, count, money and the start and end dates are kept as separate columns. The dates
 * are plain strings, and nothing here ties money to price times count. Scalar setters feed a
 * sticky changed flag, MarkAsDeleted sets the deleted and changed flags together, and equality
 * follows the type name plus bwmcns_id.
 */
using System;

//该model是数据库表brow_machine_son的类；
namespace Cost.Model.MachineFctn
{
    [System.Serializable]
    public class BrowMachineSon
    {
        int _bwmcns_id;
        int _bwmcns_father;
        int _bwmcns_machine;
        Decimal _bwmcns_price;
        Decimal _bwmcns_count;
        String _bwmcns_startdate;
        String _bwmcns_enddate;
        Decimal _bwmcns_money;
        String _bwmcns_remark;

        /// <summary>
        /// Unlike the other two models, the id is not assigned here. It keeps the field default of
        /// 0, so a new line still starts with id 0 and IsChanged false.
        /// </summary>
        public BrowMachineSon()
        {
            _bwmcns_father = 0;
            _bwmcns_machine = 0;
            _bwmcns_price = 0;
            _bwmcns_count = 0;
            _bwmcns_startdate = null;
            _bwmcns_enddate = null;
            _bwmcns_money = 0;
            _bwmcns_remark = null;
        }

        #region persistent properties

        private Machine _Machine;
        public virtual Machine Machine
        {
            get { return _Machine; }
            set { _Machine = value; }
        }

        /// <summary>
        /// The parent reference and bwmcns_father are independent. Adding this line to the father's
        /// BrowMachineSons list sets neither of them, and these reference setters do not mark the
        /// object changed.
        /// </summary>
        private BrowMachineFather _BrowMachineFather;
        public virtual BrowMachineFather BrowMachineFather {
            get { return _BrowMachineFather; }
            set { _BrowMachineFather = value ; }
        }
        
        public virtual int bwmcns_id
        {
            get { return _bwmcns_id; }
            set { _IsChanged |= ( _bwmcns_id != value ); _bwmcns_id = value; }
        }
        
        public virtual int bwmcns_father
        {
            get { return _bwmcns_father; }
            set { _IsChanged |= ( _bwmcns_father != value ); _bwmcns_father = value; }
        }
        
        public virtual int bwmcns_machine
        {
            get { return _bwmcns_machine; }
            set { _IsChanged |= ( _bwmcns_machine != value ); _bwmcns_machine = value; }
        }
        
        public virtual Decimal bwmcns_price
        {
            get { return _bwmcns_price; }
            set { _IsChanged |= (_bwmcns_price != value); _bwmcns_price = value; }
        }
        
        public virtual Decimal bwmcns_count
        {
            get { return _bwmcns_count; }
            set { _IsChanged |= (_bwmcns_count != value); _bwmcns_count = value; }
        }
        
        public virtual String bwmcns_startdate
        {
            get { return _bwmcns_startdate; }
            // String != compares contents, so assigning an equal but separate string does not
            // raise the flag, while changing null to an empty string does.
            set { _IsChanged |= (_bwmcns_startdate != value); _bwmcns_startdate = value; }
        }
        
        public virtual String bwmcns_enddate
        {
            get { return _bwmcns_enddate; }
            set { _IsChanged |= (_bwmcns_enddate != value); _bwmcns_enddate = value; }
        }
        
        public virtual Decimal bwmcns_money
        {
            get { return _bwmcns_money; }
            set { _IsChanged |= (_bwmcns_money != value); _bwmcns_money = value; }
        }
        
        public virtual String bwmcns_remark
        {
            get { return _bwmcns_remark; }
            set { _IsChanged |= (_bwmcns_remark != value); _bwmcns_remark = value; }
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
            
            BrowMachineSon castObj = (BrowMachineSon)obj;
            // With the types already equal, this reduces to comparing ids: lines with bwmcns_id 7
            // and 7 are equal even if every other field differs.
            return castObj.GetHashCode() == this.GetHashCode();
        }
        
        public override int GetHashCode()
        {
            return this.GetType().FullName.GetHashCode() + _bwmcns_id.GetHashCode();
        }
        #endregion
    }
}
