using System;


namespace Cost.Model.Fctn
{
	/// <summary>
	/// Unit 的摘要说明。
	/// </summary>
	[Serializable]
	public class Unit
	{
		#region Private Members

		private bool  _IsChanged; 
		private bool _IsDeleted; 

		private int _unit_id; 
		private string _unit_name; 
		private string _unit_hprem; 
		private string _unit_egname; 
		private string _unit_descrip; 
 

		#endregion //Private Members

		#region Class Construction
    
		/// <summary>
		/// All strings start null. With id 0, unsaved units compare equal to each other.
		/// </summary>
		public Unit()
		{
			// Set Default Values
			_unit_id = 0 ;
			_unit_name = null ;
			_unit_hprem = null ;
			_unit_descrip = null ;
			_unit_egname = null ;
		}

		#endregion //Class Construction

		#region Public Properties 

		public virtual int unit_id 
		{
			get
			{
				return _unit_id ; 
			}
			set
			{
				if ( !_unit_id.Equals( value ) )
				{
					_unit_id = value ; 
					_IsChanged = true ; 
				}
			}
		}


		public virtual string unit_name 
		{
			get
			{
				return _unit_name ; 
			}
			set
			{
				// String != compares by value, so null and an empty string count as different and
				// set the flag.
				if ( _unit_name != value )
				{
					_unit_name = value ; 
					_IsChanged = true ; 
				}
			}
		}


		public virtual string unit_hprem 
		{
			get
			{
				return _unit_hprem ; 
			}
			set
			{
				if ( _unit_hprem != value )
				{
					_unit_hprem = value ; 
					_IsChanged = true ; 
				}
			}
		}


		public virtual string unit_egname 
		{
			get
			{
				return _unit_egname ; 
			}
			set
			{
				if ( _unit_egname != value )
				{
					_unit_egname = value ; 
					_IsChanged = true ; 
				}
			}
		}


		public virtual string unit_descrip 
		{
			get
			{
				return _unit_descrip ; 
			}
			set
			{
				if ( _unit_descrip != value )
				{
					_unit_descrip = value ; 
					_IsChanged = true ; 
				}
			}
		}


		public virtual bool IsChanged
		{
			get
			{
				return _IsChanged ;
			}
		}
    
		public virtual bool IsDeleted
		{
			get
			{
				return _IsDeleted ; 
			}
		}
    
		/// <summary>
		/// Deleting also counts as a change. Nothing in this class clears either flag.
		/// </summary>
		public virtual void MarkAsDeleted() 
		{
			_IsDeleted = true ;
			_IsChanged = true ;
		}
		#endregion 
  
    
		#region Object Overloads
		/// <summary>
		/// Only unit_id and the runtime type decide equality; name, hprem, egname and descrip are
		/// ignored.
		/// </summary>
		public override bool Equals( object obj )
		{
			// if the references are the same, objects are obviously identical
				if(this == obj)
				return(true);

			// if the other object is null OR if its type doesn't match
			// the type of this object, they're not identical
			else if (( obj == null) || (this.GetType() != obj.GetType() ))
				return(false);

			// objects of the same type are identical when their hash codes match
			Unit rhs = (Unit)(obj) ;

			return ( rhs.GetHashCode() == this.GetHashCode() ) ;
		}
    
		/// <summary>
		/// Hash = type-name hash + unit_id, and the sum wraps silently. Changing unit_id while the
		/// object is in a hashed collection leaves it in the wrong bucket.
		/// </summary>
		public override int GetHashCode()
		{
			int hashCode = 0 ;

			// combine the type name with the namespace to reflect the fact that this
			// type is loosely equivalent to the combination of namespace and object name
			System.Type objType = this.GetType() ; 
			hashCode += objType.FullName.GetHashCode() ;
			hashCode += _unit_id.GetHashCode() ;

			return hashCode ;
		}

		#endregion

	}
}
