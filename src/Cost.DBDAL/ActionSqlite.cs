/*
 * Runs raw ADO.NET commands against the SQLite databases that ConnFactory hands out per ConnEnum
 * value. It can delete rows by id, read, test and update text content in the HtmlOrXmlFace table,
 * and copy a template blob into a file stream. Each method takes the shared connection for its
 * ConnEnum, opens it, runs its command and then closes it without disposing it. The same
 * connection object is therefore reused by the next call for that ConnEnum.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;
using System.Data.SQLite;
using NHibernate;
using System.Data.Common;
using Cost.Utility;
using Cost.IDAL;
using Cost.Enum;

namespace Cost.DBDAL
{
    public class ActionSqlite:IActionSqlite
    {
        /// <summary>
        /// Deletes one row per value in idlist from the table named after obj, all inside one
        /// transaction. If any delete throws, every delete is rolled back and the error is rethrown
        /// wrapped in a new exception. An empty idlist commits an empty transaction.
        /// </summary>
        void IActionSqlite.Delete(object obj, string idname, IList idlist, ConnEnum conntype)
        {
            SQLiteConnection conn = ConnFactory.CreateConnection(conntype);
            // The null check comes after the connection is fetched but before it is opened, so a
            // null obj returns with the shared connection left as it was.
            if (obj == null) return ;
            conn.Open();
            DbCommand cmd = conn.CreateCommand();

            //获取类名
            string fullclassname = obj.ToString();
            // Keeps the text after the last '.', so a ToString of "Cost.Model.Item" gives "Item".
            // With no '.', LastIndexOf gives -1, the start index becomes 0 and the whole string is
            // kept.
            string classname = fullclassname.Substring(fullclassname.LastIndexOf('.') + 1);

            string hql = "delete from "+classname+" where "+idname+" = @id";
            // One parameter object is created once and only its Value changes per id, so every
            // delete reuses the same command text and parameter.
            DbParameter p = cmd.CreateParameter();
            p.ParameterName = "@id";
            cmd.Parameters.Add(p);

            DbTransaction trans = conn.BeginTransaction();
            try
            {
                //逐条删除
                foreach (Object o in idlist)
                {
                    cmd.CommandText = hql;
                    p.Value = o;
                    cmd.ExecuteNonQuery();
                }
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();

                throw new Exception("删除出错!", e);
            }
            finally
            {
                conn.Close();
            }
        }

        object IActionSqlite.GetHtmlOrXmlFace(string keyname, ConnEnum conntype)
        {
            SQLiteConnection conn = ConnFactory.CreateConnection(conntype);
            conn.Open();
            SQLiteCommand cmd = conn.CreateCommand();
            string hql = "select * from HtmlOrXmlFace where hox_name = @name";
            cmd.CommandText = hql;
            cmd.Parameters.AddWithValue("@name", keyname);
            SQLiteDataReader sr = cmd.ExecuteReader();
            string content = null;
            // Only the first matching row is read, and its column at index 2 is taken as the
            // content. Null is returned when no row matches.
            if (sr.Read())
                content = sr.GetString(2);
            sr.Close();

            conn.Close();
            return content;
        }


        bool IActionSqlite.HasHtmlOrXmlFace(string keyname, ConnEnum conntype)
        {
            SQLiteConnection conn = ConnFactory.CreateConnection(conntype);
            conn.Open();
            SQLiteCommand cmd = conn.CreateCommand();
            string hql = "select * from HtmlOrXmlFace where hox_name = @name";
            cmd.CommandText = hql;
            cmd.Parameters.AddWithValue("@name", keyname);
            SQLiteDataReader sr = cmd.ExecuteReader();
            // HasRows answers without reading a row, so this is true when at least one row has
            // that hox_name.
            bool hasrow = sr.HasRows;
            sr.Close();

            conn.Close();
            return hasrow;
        }

        void IActionSqlite.Update(string keyname, string htmlContent, ConnEnum conntype)
        {
            SQLiteConnection conn = ConnFactory.CreateConnection(conntype);
            conn.Open();
            SQLiteCommand cmd = conn.CreateCommand();
            string hql = "update htmlorxmlface set hox_content=@cont where hox_name = @name";
            SQLiteParameter p = cmd.CreateParameter();
            // The content is bound with an explicit string type. A keyname that matches no row
            // updates nothing and raises no error.
            p.DbType = DbType.String;
            p.Value = htmlContent;
            p.ParameterName = "@cont";
            cmd.Parameters.Add(p);
            cmd.Parameters.AddWithValue("@name", keyname);
            cmd.CommandText = hql;
            cmd.ExecuteNonQuery();

            conn.Close();
        }

        void IActionSqlite.GetTemplate(FileStream fs, string keyname, ConnEnum conntype)
        {
            SQLiteConnection conn = ConnFactory.CreateConnection(conntype);
            conn.Open();
            string hql = "select tp_data from template where tp_name=@name";
            SQLiteCommand cmdquery = conn.CreateCommand();
            cmdquery.CommandText = hql;
            cmdquery.Parameters.AddWithValue("@name", keyname);
            SQLiteDataReader sr = cmdquery.ExecuteReader();
            // Each matching row's tp_data blob is written to fs, and fs is then closed by this
            // method, so the caller's stream is finished after one row. When no row matches, fs is
            // left open and untouched.
            while (sr.Read())
            {
                byte[] v = (byte[])sr.GetValue(0);
                fs.Write(v, 0, v.Length);
                fs.Close();
            }
            sr.Close();
            conn.Close();
        }
    }
}
