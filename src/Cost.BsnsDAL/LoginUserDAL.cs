/*
 * Stores the list of login users in the LoginUser table as username and password pairs.
 * AddLoginUser first calls HasUpdate to decide between inserting a new user, updating a changed
 * password, or doing nothing. The other methods list, delete and map users and read the version.
 * Every string put into SQL goes through SqlText, which doubles single quotes.
 */
using Cost.Model;
using Cost.IDAL;
using Cost.Factory;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Cost.BsnsDAL
{
    public class LoginUserDAL : ILoginUser
    {
        public void AddLoginUser(LoginUser lguser)
        {
            ISqliteTemplate sqliteTemplate = DBFactory.CreateSqliteTemplate();


             bool haslg = true;
            // HasUpdate returns true only for an existing user whose stored password differs, and
            // haslg reports whether the user exists at all.
            bool haschange = HasUpdate(lguser, out haslg);
            if (haschange)
            {
                string sql = "update LoginUser set lg_pwd='" + SqlText(lguser.password) + "' where lg_user='" + SqlText(lguser.username) + "'";
                sqliteTemplate.ExecuteNoQuery(sql, Enum.ConnEnum.LoginUser);
            }
            else
            {
                // An existing user with the same password falls through and nothing is written.
                if (haslg == false)
                {
                    // The first column gets null, so the database assigns the id.
                    string sql = "insert into LoginUser values(null,'" + SqlText(lguser.username) + "','" + SqlText(lguser.password) + "')";
                    sqliteTemplate.ExecuteNoQuery(sql, Enum.ConnEnum.LoginUser);
                }
            }
        }

        public bool DelLoginUser(string username)
        {
            ISqliteTemplate sqliteTemplate = DBFactory.CreateSqliteTemplate();
            string sql = "delete  from LoginUser where lg_user='" + SqlText(username) + "'";
         
           return sqliteTemplate.ExecuteNoQuery(sql, Enum.ConnEnum.LoginUser);
        }

        public IList<LoginUser> GetLoginList()
        {
            ISqliteTemplate sqliteTemplate = DBFactory.CreateSqliteTemplate();
            string sql = "select * from LoginUser";
            IList<string[]> data = sqliteTemplate.SqlReaderGetString(sql, Enum.ConnEnum.LoginUser, 1, 2);
            var enumerator = data.GetEnumerator();
            IList<LoginUser> listdata = new List<LoginUser>(data.Count);
            while(enumerator.MoveNext())
            {
                string[] cur = enumerator.Current;
                // The two requested columns map to username and password in that order.
                listdata.Add(new LoginUser() { username=cur[0],password=cur[1]});
            }

            return listdata;
        }

        public Hashtable GetLoginHashtable()
        {
            ISqliteTemplate sqliteTemplate = DBFactory.CreateSqliteTemplate();
            string sql = "select * from LoginUser";
            IList<string[]> data = sqliteTemplate.SqlReaderGetString(sql, Enum.ConnEnum.LoginUser, 1, 2);
            var enumerator = data.GetEnumerator();
            Hashtable ht = new Hashtable(data.Count);
            while (enumerator.MoveNext())
            {
                string[] cur = enumerator.Current;
                // Maps username to password. Hashtable.Add throws if the table holds the same
                // username twice.
                ht.Add(cur[0],cur[1]);
            }

            return ht;
        }

        private bool HasUpdate(LoginUser lguser,out bool haslg)
        {
            ISqliteTemplate sqliteTemplate = DBFactory.CreateSqliteTemplate();
            string sql = "select * from LoginUser where lg_user='" + SqlText(lguser.username) + "'";
             IList<string[]> data= sqliteTemplate.SqlReaderGetString(sql, Enum.ConnEnum.LoginUser, 1, 2);
             if (data.Count < 1)
             {
                 haslg = false;
                 return false;
             }
             else
             {
                 haslg = true;
                 // Only the first matching row is compared, using the second requested column,
                 // which is the password.
                 if (lguser.password == data[0][1])
                     return false;
                 return true;
             }
        }

        private static string SqlText(string value)
        {
            // Null stays null, and a null concatenated into SQL gives an empty literal.
            if (value == null)
                return null;
            return value.Replace("'", "''");
        }

        public string uVersion
        {
            get
            {
                ISqliteTemplate sqliteTemplate = DBFactory.CreateSqliteTemplate();
                string sql = "select * from Version";
                    // Same lookup as the sVersion property in CostNumber, but against the
                    // LoginUser connection.
                    IList<string[]> result = sqliteTemplate.SqlReaderGetString(sql, Enum.ConnEnum.LoginUser,1);
                    if (result == null || result.Count < 1)
                        return "";
                    return result[0][0];
              
               }
        }
    }
}
