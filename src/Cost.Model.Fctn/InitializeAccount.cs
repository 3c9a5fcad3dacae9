using System;


namespace Cost.Model.Fctn
{
	/// <summary>
	/// InitializeAccount 的摘要说明。
	/// </summary>
	[Serializable]
	public class InitializeAccount
	{
		#region Private Members

		private bool  _IsChanged; 
		private bool _IsDeleted; 

		private int _inslza_id; 
		private int _inslza_account; 
		private decimal _inslza_money; 


		/// <summary>
		/// This reference and inslza_account are stored independently, and neither setter updates
		/// the other. Assigning Account never sets IsChanged.
		/// </summary>
		private Account _Account ;
 

		#endregion //Private Members

		#region Class Construction
    
		public InitializeAccount()
		{
			// Set Default Values
			_inslza_id = 0 ;
			_inslza_account = 0 ;
			_inslza_money = 0 ;
		}

		#endregion //Class Construction

		#region Public Properties 

		public virtual Account Account
		{
			get
			{
				return _Account ; 
			}
			set
			{
				_Account = value ; 
			}
		}

		public virtual int inslza_id 
		{
			get
			{
				return _inslza_id ; 
			}
			set
			{
				if ( !_inslza_id.Equals( value ) )
				{
					_inslza_id = value ; 
					_IsChanged = true ; 
				}
			}
		}


		public virtual int inslza_account 
		{
			get
			{
				return _inslza_account ; 
			}
			set
			{
				if ( !_inslza_account.Equals( value ) )
				{
					_inslza_account = value ; 
					_IsChanged = true ; 
				}
			}
		}


		public virtual decimal inslza_money 
		{
			get
			{
				return _inslza_money ; 
			}
			set
			{
				// Decimal equality ignores scale, so assigning 1.00 over 1.0 leaves IsChanged
				// false. The new scale is still stored, because the assignment below always runs.
				if ( _inslza_money != value )
				{
					_IsChanged = true ; 
				}
				_inslza_money = value ; 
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
    
		public virtual void MarkAsDeleted() 
		{
			_IsDeleted = true ;
			_IsChanged = true ;
		}
		#endregion 
  
    
		#region Object Overloads
		/// <summary>
		/// Equality ignores the Account reference and the money value; only inslza_id and the
		/// runtime type count.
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
			InitializeAccount rhs = (InitializeAccount)(obj) ;

			return ( rhs.GetHashCode() == this.GetHashCode() ) ;
		}
    
		/// <summary>
		/// The result is the type-name hash plus inslza_id, wrapping on overflow. Changing the id
		/// while the object is stored in a hashed collection breaks lookups.
		/// </summary>
		public override int GetHashCode()
		{
			int hashCode = 0 ;

			// combine the type name with the namespace to reflect the fact that this
			// type is loosely equivalent to the combination of namespace and object name
			System.Type objType = this.GetType() ; 
			hashCode += objType.FullName.GetHashCode() ;
			hashCode += _inslza_id.GetHashCode() ;

			return hashCode ;
		}

		#endregion

	}
}
