/*
 * Holds one record: an integer id, seven string fields and five untyped lists, along with flags
 * saying whether the object has changed or been marked deleted. The scalar setters raise the
 * changed flag only when the new value differs from the stored one. The list properties simply
 * store and return references. Identity rests on the id alone, through GetHashCode, which Equals
 * compares.
 */
using System;
using System.Collections;
using System.Collections.Generic;


namespace Cost.Model.Fctn
{
	/// <summary>
	/// Supplier 的摘要说明。
	/// </summary>
	[Serializable]
	public class Supplier
	{
		#region Private Members

		/// <summary>
		/// Set by any scalar setter that stores a different value, and by MarkAsDeleted; nothing in
		/// this class clears it, so once true it stays true.
		/// </summary>
		private bool  _IsChanged; 
		private bool _IsDeleted; 

		private int _splr_id; 
		private string _splr_num; 
		private string _splr_name; 
		private string _splr_hpname; 
		private string _splr_address; 
		private string _splr_linkmen; 
		private string _splr_phone; 
		private string _splr_remark; 


		/// <summary>
		/// Each list starts empty, so its getter returns a non-null list until a setter replaces
		/// it; adding to or replacing these lists never sets _IsChanged.
		/// </summary>
		private IList _PurchaseFixedAssets  = new List<object>( ) ;
		private IList _BrowMachineFather  = new List<object>( ) ;
		private IList _MaterialStorageFather  = new List<object>( ) ;
		private IList _MaterialReturnFather  = new List<object>( ) ;
		private IList _Otherexpenses  = new List<object>( ) ;

		#endregion //Private Members

		#region Class Construction
    
		public Supplier()
		{
			// Set Default Values
			_splr_id = 0 ;
			_splr_num = null ;
			_splr_name = null ;
			_splr_hpname = null ;
			_splr_address = null ;
			_splr_linkmen = null ;
			_splr_phone = null ;
			_splr_remark = null ;
		}

		#endregion //Class Construction

		#region Public Properties 

		/// <summary>
		/// The setter keeps the caller's list reference as given, including null, which the getter
		/// then returns.
		/// </summary>
		public virtual IList Otherexpensess
		{
			get
			{
				return _Otherexpenses ; 
			}
			set
			{
				_Otherexpenses = value ; 
			}
		}

		public virtual IList MaterialReturnFathers
		{
			get
			{
				return _MaterialReturnFather ; 
			}
			set
			{
				_MaterialReturnFather = value ; 
			}
		}

		public virtual IList MaterialStorageFathers
		{
			get
			{
				return _MaterialStorageFather ; 
			}
			set
			{
				_MaterialStorageFather = value ; 
			}
		}

		public virtual IList BrowMachineFathers
		{
			get
			{
				return _BrowMachineFather ; 
			}
			set
			{
				_BrowMachineFather = value ; 
			}
		}

		public virtual IList PurchaseFixedAssetss
		{
			get
			{
				return _PurchaseFixedAssets ; 
			}
			set
			{
				_PurchaseFixedAssets = value ; 
			}
		}

		public virtual int splr_id 
		{
			get
			{
				return _splr_id ; 
			}
			set
			{
				// Assigning 5 when splr_id is already 5 changes nothing and leaves IsChanged as it
				// was.
				if ( !_splr_id.Equals( value ) )
				{
					_splr_id = value ; 
					_IsChanged = true ; 
				}
			}
		}


		public virtual string splr_num 
		{
			get
			{
				return _splr_num ; 
			}
			set
			{
				// String != compares contents, so an equal string from another source does not
				// count as a change, while null to "" does.
				if ( _splr_num != value )
				{
					_splr_num = value ; 
					_IsChanged = true ; 
				}
			}
		}


		public virtual string splr_name 
		{
			get
			{
				return _splr_name ; 
			}
			set
			{
				if ( _splr_name != value )
				{
					_splr_name = value ; 
					_IsChanged = true ; 
				}
			}
		}


		public virtual string splr_hpname 
		{
			get
			{
				return _splr_hpname ; 
			}
			set
			{
				if ( _splr_hpname != value )
				{
					_splr_hpname = value ; 
					_IsChanged = true ; 
				}
			}
		}


		public virtual string splr_address 
		{
			get
			{
				return _splr_address ; 
			}
			set
			{
				if ( _splr_address != value )
				{
					_splr_address = value ; 
					_IsChanged = true ; 
				}
			}
		}


		public virtual string splr_linkmen 
		{
			get
			{
				return _splr_linkmen ; 
			}
			set
			{
				if ( _splr_linkmen != value )
				{
					_splr_linkmen = value ; 
					_IsChanged = true ; 
				}
			}
		}


		public virtual string splr_phone 
		{
			get
			{
				return _splr_phone ; 
			}
			set
			{
				if ( _splr_phone != value )
				{
					_splr_phone = value ; 
					_IsChanged = true ; 
				}
			}
		}


		public virtual string splr_remark 
		{
			get
			{
				return _splr_remark ; 
			}
			set
			{
				if ( _splr_remark != value )
				{
					_splr_remark = value ; 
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
		/// Deletion also counts as a change, so IsChanged reads true even if no property was ever
		/// set.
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
			Supplier rhs = (Supplier)(obj) ;

			// Two distinct Supplier objects with the same splr_id compare equal here, whatever
			// their other fields hold.
			return ( rhs.GetHashCode() == this.GetHashCode() ) ;
		}
    
		public override int GetHashCode()
		{
			int hashCode = 0 ;

			// combine the type name with the namespace to reflect the fact that this
			// type is loosely equivalent to the combination of namespace and object name
			System.Type objType = this.GetType() ; 
			// The int addition is unchecked by default, so overflow wraps instead of throwing;
			// with splr_id 7 the second term adds 7, since an Int32 hashes to its own value.
			hashCode += objType.FullName.GetHashCode() ;
			hashCode += _splr_id.GetHashCode() ;

			return hashCode ;
		}

		#endregion

	}
}
