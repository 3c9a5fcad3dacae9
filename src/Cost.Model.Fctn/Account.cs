using System;


namespace Cost.Model.Fctn
{
	/// <summary>
	/// Account 的摘要说明。
	/// </summary>
	[Serializable]
	public class Account
	{
		#region Private Members

		private bool  _IsChanged; 
		private bool _IsDeleted; 

		private int _acnt_id; 
		private string _acnt_num; 
		private string _acnt_bank; 
		private string _acnt_number;  
 

		#endregion //Private Members

		#region Class Construction
    
		/// <summary>
		/// New instances have id 0, so any two Account objects that have not yet been given an id
		/// compare equal.
		/// </summary>
		public Account()
		{
			// Set Default Values
			_acnt_id = 0 ;
			_acnt_num = null ;
			_acnt_bank = null ;
			_acnt_number = null ;
		}

		#endregion //Class Construction

		#region Public Properties 

		public virtual int acnt_id 
		{
			get
			{
				return _acnt_id ; 
			}
			set
			{
				if ( !_acnt_id.Equals( value ) )
				{
					_acnt_id = value ; 
					_IsChanged = true ; 
				}
			}
		}


		public virtual string acnt_num 
		{
			get
			{
				return _acnt_num ; 
			}
			set
			{
				// String != compares by value, so switching between null and an empty string
				// counts as a change.
				if ( _acnt_num != value )
				{
					_acnt_num = value ; 
					_IsChanged = true ; 
				}
			}
		}


		public virtual string acnt_bank 
		{
			get
			{
				return _acnt_bank ; 
			}
			set
			{
				if ( _acnt_bank != value )
				{
					_acnt_bank = value ; 
					_IsChanged = true ; 
				}
			}
		}


		public virtual string acnt_number 
		{
			get
			{
				return _acnt_number ; 
			}
			set
			{
				if ( _acnt_number != value )
				{
					_acnt_number = value ; 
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
			Account rhs = (Account)(obj) ;

			return ( rhs.GetHashCode() == this.GetHashCode() ) ;
		}
    
		/// <summary>
		/// Int32 hashes to its own value, so the result is the type-name hash plus acnt_id; for
		/// example, id 7 adds exactly 7. The sum wraps silently in an unchecked context. Changing
		/// acnt_id while the object sits in a hash set or dictionary leaves it in the wrong bucket.
		/// </summary>
		public override int GetHashCode()
		{
			int hashCode = 0 ;

			// combine the type name with the namespace to reflect the fact that this
			// type is loosely equivalent to the combination of namespace and object name
			System.Type objType = this.GetType() ; 
			hashCode += objType.FullName.GetHashCode() ;
			hashCode += _acnt_id.GetHashCode() ;

			return hashCode ;
		}

		#endregion

	}
}
