using System;


namespace Cost.Model.Fctn
{
	/// <summary>
	/// InitializeCasch 的摘要说明。
	/// </summary>
	[Serializable]
	public class InitializeCasch
	{
		#region Private Members

		private bool  _IsChanged; 
		private bool _IsDeleted; 

		private int _inslzcs_id; 
		private decimal _inslzcs_money; 
 

		#endregion //Private Members

		#region Class Construction
    
		/// <summary>
		/// A new instance has id 0 and money 0, so unsaved instances compare equal to each other.
		/// </summary>
		public InitializeCasch()
		{
			// Set Default Values
			_inslzcs_id = 0 ;
			_inslzcs_money = 0 ;
		}

		#endregion //Class Construction

		#region Public Properties 

		public virtual int inslzcs_id 
		{
			get
			{
				return _inslzcs_id ; 
			}
			set
			{
				if ( !_inslzcs_id.Equals( value ) )
				{
					_inslzcs_id = value ; 
					_IsChanged = true ; 
				}
			}
		}


		public virtual decimal inslzcs_money 
		{
			get
			{
				return _inslzcs_money ; 
			}
			set
			{
				// Decimal equality ignores scale: 5.0 to 5.00 is not flagged, yet the new scale is
				// stored because the assignment is unconditional.
				if ( _inslzcs_money != value )
				{
					_IsChanged = true ; 
				}
				_inslzcs_money = value ; 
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
		/// Only inslzcs_id and the runtime type decide equality; two rows with different amounts
		/// but the same id are equal.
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
			InitializeCasch rhs = (InitializeCasch)(obj) ;

			return ( rhs.GetHashCode() == this.GetHashCode() ) ;
		}
    
		/// <summary>
		/// Hash = type-name hash + inslzcs_id. Keep the id fixed while the object is in a hashed
		/// collection.
		/// </summary>
		public override int GetHashCode()
		{
			int hashCode = 0 ;

			// combine the type name with the namespace to reflect the fact that this
			// type is loosely equivalent to the combination of namespace and object name
			System.Type objType = this.GetType() ; 
			hashCode += objType.FullName.GetHashCode() ;
			hashCode += _inslzcs_id.GetHashCode() ;

			return hashCode ;
		}

		#endregion

	}
}
