using System;


namespace Cost.Model.Fctn
{
	/// <summary>
	/// PayMethod 的摘要说明。
	/// </summary>
	[Serializable]
	public class PayMethod
	{
		#region Private Members

		private bool  _IsChanged; 
		private bool _IsDeleted; 

		private int _pmthd_id; 
		private string _pmthd_name; 
 

		#endregion //Private Members

		#region Class Construction
    
		/// <summary>
		/// Unsaved instances share id 0 and therefore compare equal.
		/// </summary>
		public PayMethod()
		{
			// Set Default Values
			_pmthd_id = 0 ;
			_pmthd_name = null ;
		}

		#endregion //Class Construction

		#region Public Properties 

		public virtual int pmthd_id 
		{
			get
			{
				return _pmthd_id ; 
			}
			set
			{
				if ( !_pmthd_id.Equals( value ) )
				{
					_pmthd_id = value ; 
					_IsChanged = true ; 
				}
			}
		}


		public virtual string pmthd_name 
		{
			get
			{
				return _pmthd_name ; 
			}
			set
			{
				// String != compares by value, so null and an empty string count as different and
				// set the flag.
				if ( _pmthd_name != value )
				{
					_pmthd_name = value ; 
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
    
		public virtual void MarkAsDeleted() 
		{
			_IsDeleted = true ;
			_IsChanged = true ;
		}
		#endregion 
  
    
		#region Object Overloads
		/// <summary>
		/// Only pmthd_id and the exact runtime type decide equality; pmthd_name is ignored.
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
			PayMethod rhs = (PayMethod)(obj) ;

			return ( rhs.GetHashCode() == this.GetHashCode() ) ;
		}
    
		/// <summary>
		/// The result is the type-name hash plus pmthd_id. Do not change pmthd_id while the object
		/// is a key in a hashed collection.
		/// </summary>
		public override int GetHashCode()
		{
			int hashCode = 0 ;

			// combine the type name with the namespace to reflect the fact that this
			// type is loosely equivalent to the combination of namespace and object name
			System.Type objType = this.GetType() ; 
			hashCode += objType.FullName.GetHashCode() ;
			hashCode += _pmthd_id.GetHashCode() ;

			return hashCode ;
		}

		#endregion

	}
}
