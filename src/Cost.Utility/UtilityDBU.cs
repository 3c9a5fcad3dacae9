/*
 * Looks up unit records by database name in a table that is loaded once through the business
 * factory and then shared by every caller.
 */
using Cost.IDAL;
using Cost.Factory;
using Cost.Enum;
using System.Collections;
using Cost.Model;
namespace Cost.Utility
{
    public class UtilityDBU
    {
        /// <summary>
        /// 取出单位资料
        /// </summary>
        /// <returns></returns>
        public static Model.Dbu GetDbu(string dbname)
        {
            // The first call loads the table under a lock. A null name throws from the Hashtable
            // indexer, while an unknown name or a value that is not a Dbu gives null.
            var hashtable = HashDbu;
            return hashtable[dbname] as Dbu;
        }
        public static Hashtable _dbuhash = null;
        private static Hashtable HashDbu
        {
            get 
            {
                if (_dbuhash == null)
                {
                    lock (locobj)
                    {
                        if (_dbuhash == null )
                        {
                            _dbuhash = BsnsFactory.CreateDbu().GetDbuHash();
                        }
                    }
                }
                return _dbuhash; 
            }
        }

        private static readonly object locobj = new object();
    }
}
