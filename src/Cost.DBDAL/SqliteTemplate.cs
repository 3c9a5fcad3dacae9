/*
 * Runs plain SQL against the SQLite databases chosen by ConnEnum, using the shared connections
 * from ConnFactory. It can read chosen columns as strings, execute statements in a transaction,
 * create a new database file and copy data between databases. TranslateData ties these together:
 * it reads every table of the source database into INSERT statements, then replays them in one
 * transaction on the target. Most methods report failure by returning null or false instead of
 * throwing. The connection is opened before each try block, so a failure to open still throws.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Text;
using System.Globalization;
using System.Data.Common;
using Cost.IDAL;
using Cost.Enum;
using Cost.Utility;

namespace Cost.DBDAL
{
    public class SqliteTemplate : ISqliteTemplate
    {
        /// <summary>
        /// 返回每行指定列数据
        /// </summary>
        /// <param name="sqlstr">指定sql语句</param>
        /// <param name="conntype">指定数据库连接</param>
        /// <param name="index">masscount  指定返回列columncount的index</param>
        /// <returns></returns>
        public IList<string[]> SqlReaderGetString(string sqlstr, ConnEnum conntype, params int[] index)
        {
            SQLiteConnection conn = ConnFactory.CreateConnection(conntype);
            conn.Open();
            SQLiteCommand cmd = conn.CreateCommand();

            IList<string[]> strlist = new List<string[]>();
            SQLiteDataReader sr = null;
            try
            {
                cmd.CommandText = sqlstr;

                sr = cmd.ExecuteReader();
                while (sr.Read())
                {
                    // Builds one array per row with one entry per requested index, so indexes (0,
                    // 2) on a row (1, 'a', 3.5) give ["1", "3.5"]. No indexes gives empty arrays,
                    // and no rows gives an empty list.
                    string[] lstr = new string[index.Length];
                    for (int i = 0; i < index.Length; i++)
                    {
                        // An index past the last column makes the whole call return null. The
                        // finally block still closes the reader and the connection.
                        if (index[i] >= sr.FieldCount)
                        {
                            sr.Close();
                            return null;
                        }
                        // DBNull becomes null, and other values are formatted with the invariant
                        // culture, so 3.5 reads as "3.5" in every locale.
                        lstr[i] = sr.IsDBNull(index[i]) ? null : Convert.ToString(sr.GetValue(index[i]), CultureInfo.InvariantCulture);
                    }
                    strlist.Add(lstr);
                }
                sr.Close();
            }
            catch (Exception)
            {
                // Any error, such as bad SQL or a negative index, returns null rather than a
                // partial list.
                strlist = null;
            }
            finally
            {
                if (sr != null) sr.Close();
                cmd.Dispose();
                conn.Close();
            }
            return strlist;
        }


        /// <summary>
        /// Runs one statement in a transaction and returns true once it is committed. On any error
        /// it rolls back and returns false.
        /// </summary>
        public bool ExecuteNoQuery(string sqlstr, ConnEnum conntype)
        {
            SQLiteConnection conn = ConnFactory.CreateConnection(conntype);
            conn.Open();
            DbCommand cmd = conn.CreateCommand();
            DbTransaction trans = conn.BeginTransaction();
            try
            {
                cmd.CommandText = sqlstr;
                cmd.ExecuteNonQuery();
                trans.Commit();
                return true;
            }
            catch (Exception)
            {
                trans.Rollback();
                return false;
            }
            finally
            {
                trans.Dispose();
                cmd.Dispose();
                conn.Close();
            }
        }

        /// <summary>
        /// 创建新数据库文件
        /// </summary>
        /// <param name="dbpath"></param>
        public void CreateNewDB(string dbpath)
        {
            // Creates the file and points SysnewConnFactory at it. Setting a different path
            // releases the previous Sysnew connection, so the next Sysnew call uses this file.
            SQLiteConnection.CreateFile(dbpath);
            SysnewConnFactory.ConnPath = dbpath;
        }

        /// <summary>
        /// All statements run in one transaction. Either all are committed, or on the first failure
        /// all are rolled back and false is returned. An empty list returns true.
        /// </summary>
        public bool ExecuteNoQueryList(IList<string> sqllist, ConnEnum conntype)
        {
            SQLiteConnection conn=ConnFactory.CreateConnection(conntype);
            conn.Open();
            DbCommand cmd = conn.CreateCommand();
            DbTransaction trans = conn.BeginTransaction();
            try
            {
                foreach (string s in sqllist)
                {
                    cmd.CommandText = s;
                    cmd.ExecuteNonQuery();
                }
                trans.Commit();
                return true;
            }
            catch (Exception)
            {
                trans.Rollback();
                return false;
            }
            finally
            {
                trans.Dispose();
                cmd.Dispose();
                conn.Close();
            }
        }

        public bool TranslateData(ConnEnum connSource, ConnEnum connObj)
        {
            IList<string> list = GetInsertSql(connSource);

            // Only inserts are replayed, so the target must already have tables with the same
            // names and columns. False means that reading the source or writing the target failed,
            // and in either case nothing is committed to the target.
            return list != null && ExecuteNoQueryList(list, connObj);
        }

        /// <summary>
        /// 释放连接
        /// </summary>
        /// <param name="conn"></param>
        #region ISqlite 成员

        public void ReleaseConn(ConnEnum conn)
        {
            ConnFactory.ReleaseConnection(conn);
        }

        #endregion

        #region private

        //向指定连接中导入源数据库的表
        private IList<string> GetInsertSql(ConnEnum conntype)
        {
            SQLiteConnection conn = ConnFactory.CreateConnection(conntype);

            IList<string> list = new List<string>();
            conn.Open();
            SQLiteCommand cmd = conn.CreateCommand();
            try
            {


                DataTable dt = new DataTable();
                // Lists every table of the source database, and each table's rows are added to the
                // same list as INSERT statements.
                cmd.CommandText = "select Name from sqlite_master where type='table'";
                SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd);
                sda.Fill(dt);

                foreach (DataRow dr in dt.Rows)
                {
                    string tablename = dr["Name"].ToString();

                    //将数据库中数据转为插入sql语句
                    GetInsertSql(tablename, cmd, list);
                }
            }
            catch (Exception)
            {
                // An error while reading any table discards the whole list, so TranslateData then
                // writes nothing.
                list = null;
            }
            finally
            {
                cmd.Dispose();
                conn.Close();
            }
            return list;
        }

        private void GetInsertSql(string tablename, SQLiteCommand cmd, IList<string> list)
        {
            string hql = "select * from " + tablename;

            cmd.CommandText = hql;

            // The shared command is reused for each table. The reader is closed at the end so the
            // command can run the next table's query.
            SQLiteDataReader sr = cmd.ExecuteReader();

            StringBuilder valuesbuilder = new StringBuilder();
            StringBuilder namesbuilder = new StringBuilder();
            string hql2 = "insert into " + tablename + "({0}) values({1})";
            int fieldCount = sr.FieldCount;
            while (sr.Read())
            {
                for (int i = 0; i < fieldCount; i++)
                {
                    string name = sr.GetName(i);
                    object o = sr.GetValue(i);

                    // Column names and values are joined with commas. For example, a row with id=1
                    // and name=it's gives "insert into T(id,name) values(1,'it''s')".
                    if (i == fieldCount - 1)//最后一个不加','
                    {
                        namesbuilder.Append(name);
                        valuesbuilder.Append(getValStr(o));
                    }
                    else
                    {
                        namesbuilder.Append(name + ",");
                        valuesbuilder.Append(getValStr(o) + ",");
                    }
                }
                string tempvals = valuesbuilder.ToString();
                string tempnames = namesbuilder.ToString();
                list.Add(string.Format(hql2, tempnames, tempvals));
                // Both builders are cleared after each row, so the next row starts empty.
                valuesbuilder.Remove(0, tempvals.Length);//removeall
                namesbuilder.Remove(0, tempnames.Length);
            }

            sr.Close();
        }


        /// <summary>
        /// Returns the SQL literal text for one column value.
        /// </summary>
        private string getValStr(object obj)
        {
            if (obj == null)
            {
                return "null";
            }
            // Anything whose text is empty becomes null. This covers DBNull and empty strings
            // alike, so empty strings are copied as NULL.
            if (obj.ToString() == "")
            {
                return "null";
            }
            if (obj is string)
            {
                StringBuilder sb = new StringBuilder(obj.ToString());
                sb.Replace("'", "''");
                return "'" + sb.ToString() + "'";
            }
            // Dates use an invariant format whose F digits drop trailing zeros of the fractional
            // seconds.
            if (obj is DateTime)
                return "'" + ((DateTime)obj).ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture) + "'";
            // Blobs become hex literals, so the bytes 0x0A and 0x1B give X'0A1B'.
            if (obj is byte[])
                return "X'" + BitConverter.ToString((byte[])obj).Replace("-", "") + "'";
            // Numbers are formatted with the invariant culture, so decimals keep '.' as the
            // separator.
            if (obj is IFormattable)
                return ((IFormattable)obj).ToString(null, CultureInfo.InvariantCulture);
            return obj.ToString();


        }
        #endregion
    }

}
