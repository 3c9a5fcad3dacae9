using System;


namespace Cost.Model.Fctn
{
	/// <summary>
	/// ProjectInfo 的摘要说明。
	/// </summary>
	[Serializable]
	public class ProjectInfo
	{
		#region Private Members

		private bool  _IsChanged; 
		private bool _IsDeleted; 

		private int _pjif_id; 
		private string _pjif_name; 
		private string _pjif_uqid; 
		private string _pjif_unit; 
		private string _pjif_linkmen; 
		private string _pjif_phone; 
		private string _pjif_username; 
		private string _pjif_version; 
 

		#endregion //Private Members

		#region Class Construction
    
		/// <summary>
		/// Every string starts null, including pjif_uqid. With id 0, unsaved instances compare
		/// equal.
		/// </summary>
		public ProjectInfo()
		{
			// Set Default Values
			_pjif_id = 0 ;
			_pjif_name = null ;
			_pjif_unit = null ;
			_pjif_linkmen = null ;
			_pjif_phone = null ;
			_pjif_uqid = null ;
			_pjif_username = null ;
			_pjif_version = null ;
		}

		#endregion //Class Construction

		#region Public Properties 

		public virtual int pjif_id 
		{
			get
			{
				return _pjif_id ; 
			}
			set
			{
				if ( !_pjif_id.Equals( value ) )
				{
					_pjif_id = value ; 
					_IsChanged = true ; 
				}
			}
		}


		public virtual string pjif_name 
		{
			get
			{
				return _pjif_name ; 
			}
			set
			{
				// String != compares by value, so an assignment that changes only from null to an
				// empty string still sets the flag.
				if ( _pjif_name != value )
				{
					_pjif_name = value ; 
					_IsChanged = true ; 
				}
			}
		}

		/// <summary>
		/// 建立人姓名
		/// </summary>
		public virtual string pjif_username 
		{
			get
			{
				return _pjif_username ; 
			}
			set
			{
				if ( _pjif_username != value )
				{
					_pjif_username = value ; 
					_IsChanged = true ; 
				}
			}
		}


		public virtual string pjif_uqid 
		{
			get
			{
				return _pjif_uqid ; 
			}
			set
			{
				if ( _pjif_uqid != value )
				{
					_pjif_uqid = value ; 
					_IsChanged = true ; 
				}
			}
		}


		public virtual string pjif_unit 
		{
			get
			{
				return _pjif_unit ; 
			}
			set
			{
				if ( _pjif_unit != value )
				{
					_pjif_unit = value ; 
					_IsChanged = true ; 
				}
			}
		}


		public virtual string pjif_linkmen 
		{
			get
			{
				return _pjif_linkmen ; 
			}
			set
			{
				if ( _pjif_linkmen != value )
				{
					_pjif_linkmen = value ; 
					_IsChanged = true ; 
				}
			}
		}


		public virtual string pjif_phone 
		{
			get
			{
				return _pjif_phone ; 
			}
			set
			{
				if ( _pjif_phone != value )
				{
					_pjif_phone = value ; 
					_IsChanged = true ; 
				}
			}
		}

		public virtual string pjif_version
		{
			get
			{
				return _pjif_version ; 
			}
			set
			{
				if ( _pjif_version != value )
				{
					_pjif_version = value ; 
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
		/// Equality ignores pjif_uqid and every other string field; only pjif_id and the runtime
		/// type count. Two instances with different pjif_uqid but the same id are equal.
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
			ProjectInfo rhs = (ProjectInfo)(obj) ;

			return ( rhs.GetHashCode() == this.GetHashCode() ) ;
		}
    
		/// <summary>
		/// Hash = type-name hash + pjif_id, wrapping on overflow. Changing pjif_id while the object
		/// sits in a hashed collection breaks lookups.
		/// </summary>
		public override int GetHashCode()
		{
			int hashCode = 0 ;

			// combine the type name with the namespace to reflect the fact that this
			// type is loosely equivalent to the combination of namespace and object name
			System.Type objType = this.GetType() ; 
			hashCode += objType.FullName.GetHashCode() ;
			hashCode += _pjif_id.GetHashCode() ;

			return hashCode ;
		}

		#endregion

	}
}
