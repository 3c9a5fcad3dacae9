using System;


namespace Cost.Model.Fctn
{
	/// <summary>
	/// InitializePaySingle 的摘要说明。
	/// </summary>
	[Serializable]
	public class InitializePaySingle
	{
		#region Private Members

		private bool  _IsChanged; 
		private bool _IsDeleted; 

		private int _inslzps_id; 
		private int _inslzps_fkid; 
		private string _inslzps_fktype; 
		private string _inslzps_fknum; 
		private string _inslzps_fkname; 
		private decimal _inslzps_money; 
		private string _inslzps_remark; 
 

		#endregion //Private Members

		#region Class Construction
    
		/// <summary>
		/// All reference fields start null and the numbers start at 0. Unsaved instances share id 0
		/// and therefore compare equal.
		/// </summary>
		public InitializePaySingle()
		{
			// Set Default Values
			_inslzps_id = 0 ;
			_inslzps_fkid = 0 ;
			_inslzps_fktype = null ;
			_inslzps_fknum = null ;
			_inslzps_fkname = null ;
			_inslzps_money = 0 ;
			_inslzps_remark = null ;
		}

		#endregion //Class Construction

		#region Public Properties 

		public virtual int inslzps_id 
		{
			get
			{
				return _inslzps_id ; 
			}
			set
			{
				if ( !_inslzps_id.Equals( value ) )
				{
					_inslzps_id = value ; 
					_IsChanged = true ; 
				}
			}
		}


		public virtual int inslzps_fkid 
		{
			get
			{
				return _inslzps_fkid ; 
			}
			set
			{
				if ( !_inslzps_fkid.Equals( value ) )
				{
					_inslzps_fkid = value ; 
					_IsChanged = true ; 
				}
			}
		}


		public virtual string inslzps_fktype 
		{
			get
			{
				return _inslzps_fktype ; 
			}
			set
			{
				// String != compares by value, so null and an empty string count as different and
				// set the flag.
				if ( _inslzps_fktype != value )
				{
					_inslzps_fktype = value ; 
					_IsChanged = true ; 
				}
			}
		}


		public virtual string inslzps_fknum 
		{
			get
			{
				return _inslzps_fknum ; 
			}
			set
			{
				if ( _inslzps_fknum != value )
				{
					_inslzps_fknum = value ; 
					_IsChanged = true ; 
				}
			}
		}


		public virtual string inslzps_fkname 
		{
			get
			{
				return _inslzps_fkname ; 
			}
			set
			{
				if ( _inslzps_fkname != value )
				{
					_inslzps_fkname = value ; 
					_IsChanged = true ; 
				}
			}
		}


		public virtual decimal inslzps_money 
		{
			get
			{
				return _inslzps_money ; 
			}
			set
			{
				// Decimal equality ignores scale, so 10.0 to 10.00 does not set IsChanged. The
				// value is still written, because the assignment sits outside the if.
				if ( _inslzps_money != value )
				{
					_IsChanged = true ; 
				}
				_inslzps_money = value ; 
			}
		}


		public virtual string inslzps_remark 
		{
			get
			{
				return _inslzps_remark ; 
			}
			set
			{
				if ( _inslzps_remark != value )
				{
					_inslzps_remark = value ; 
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
		/// Equality ignores the fk fields, money and remark. Two records with the same inslzps_id
		/// are equal even when inslzps_fkid differs.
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
			InitializePaySingle rhs = (InitializePaySingle)(obj) ;

			return ( rhs.GetHashCode() == this.GetHashCode() ) ;
		}
    
		/// <summary>
		/// Int32 hashes to itself, so hash = type-name hash + inslzps_id; for example, id 3 adds 3.
		/// Changing the id while the object is in a hash set leaves it unreachable there.
		/// </summary>
		public override int GetHashCode()
		{
			int hashCode = 0 ;

			// combine the type name with the namespace to reflect the fact that this
			// type is loosely equivalent to the combination of namespace and object name
			System.Type objType = this.GetType() ; 
			hashCode += objType.FullName.GetHashCode() ;
			hashCode += _inslzps_id.GetHashCode() ;

			return hashCode ;
		}

		#endregion

	}
}
