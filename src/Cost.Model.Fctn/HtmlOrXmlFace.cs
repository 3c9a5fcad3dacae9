using System;


namespace Cost.Model.Fctn
{
	/// <summary>
	/// HtmlOrXmlFace 的摘要说明。
	/// </summary>
	[Serializable]
	public class HtmlOrXmlFace
	{
		#region Private Members

		private bool  _IsChanged; 
		private bool _IsDeleted; 

		private int _hox_id; 
		private string _hox_name; 
		private string _hox_content; 
 

		#endregion //Private Members

		#region Class Construction
    
		/// <summary>
		/// With an id of 0, all new instances hash alike and compare equal until hox_id is
		/// assigned.
		/// </summary>
		public HtmlOrXmlFace()
		{
			// Set Default Values
			_hox_id = 0 ;
			_hox_name = null ;
			_hox_content = null ;
		}

		#endregion //Class Construction

		#region Public Properties 

		public virtual int hox_id 
		{
			get
			{
				return _hox_id ; 
			}
			set
			{
				if ( !_hox_id.Equals( value ) )
				{
					_hox_id = value ; 
					_IsChanged = true ; 
				}
			}
		}


		public virtual string hox_name 
		{
			get
			{
				return _hox_name ; 
			}
			set
			{
				if ( _hox_name != value )
				{
					_hox_name = value ; 
					_IsChanged = true ; 
				}
			}
		}


		public virtual string hox_content 
		{
			get
			{
				return _hox_content ; 
			}
			set
			{
				// String != compares by value, so null and an empty string count as different and
				// set the flag.
				if ( _hox_content != value )
				{
					_hox_content = value ; 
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
		/// Only hox_id and the exact runtime type decide equality; name and content are ignored. A
		/// subclass instance never equals a base instance.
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
			HtmlOrXmlFace rhs = (HtmlOrXmlFace)(obj) ;

			return ( rhs.GetHashCode() == this.GetHashCode() ) ;
		}
    
		/// <summary>
		/// The result is the type-name hash plus hox_id. Do not change hox_id while the object is a
		/// key in a hashed collection.
		/// </summary>
		public override int GetHashCode()
		{
			int hashCode = 0 ;

			// combine the type name with the namespace to reflect the fact that this
			// type is loosely equivalent to the combination of namespace and object name
			System.Type objType = this.GetType() ; 
			hashCode += objType.FullName.GetHashCode() ;
			hashCode += _hox_id.GetHashCode() ;

			return hashCode ;
		}

		#endregion

	}
}
