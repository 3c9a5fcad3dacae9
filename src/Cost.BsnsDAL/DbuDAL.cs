/*
 * Manages database schema upgrades. GetDbuHash loads the upgrade scripts from the DataBaseUpdate
 * table, keyed by database name. DataUpdate builds a fresh temporary SQLite file and runs the
 * script in it. It then moves the data over from the source connection, stamps the new version,
 * and copies the temp file over the source database only if every step succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cost.Model;
using System.IO;
using Cost.Utility;
using Cost.IDAL;
using Cost.Factory;
using System.Collections;

namespace Cost.BsnsDAL
{
    public class DbuDAL:IDbu
    {
        

        public Hashtable GetDbuHash()
        {
            ISqliteTemplate sqliteTemplate = DBFactory.CreateSqliteTemplate();
            string sql = "select * from DataBaseUpdate";
            // Columns 1 to 3 become database name, version and SQL text. Hashtable.Add throws if
            // two rows share a database name.
            IList<string[]> data = sqliteTemplate.SqlReaderGetString(sql, Enum.ConnEnum.DbUpdate, 1, 2,3);
            var enumerator = data.GetEnumerator();
            Hashtable ht = new Hashtable(data.Count);
            while (enumerator.MoveNext())
            {
                string[] cur = enumerator.Current;
                Dbu dbu = new Dbu();
                dbu.dbu_dbname = cur[0];
                dbu.dbu_version = cur[1];
                dbu.dbu_sqltext = cur[2];
                ht.Add(cur[0], dbu);
            }

            return ht;
        }

        public bool DataUpdate(Dbu dbu,Enum.ConnEnum ConnSource)
        {
            string tempName="ncetfxocm.log";
            string tempdbpath = Path.Combine(UtilityStore.getApplicationPath(), tempName);
            //创建临时数据库
            ISqliteTemplate sqliteTemplate = DBFactory.CreateSqliteTemplate();
            sqliteTemplate.CreateNewDB(tempdbpath);
            // The script is split on every semicolon, so it is run statement by statement against
            // the Temp connection.
            IList<string> sqllist = dbu.dbu_sqltext.Split(new Char[] { ';' }).ToList();
           // The && chain stops at the first failing step, and the later steps are not run.
           bool ok = sqliteTemplate.ExecuteNoQueryList(sqllist, Enum.ConnEnum.Temp)
               && sqliteTemplate.TranslateData(ConnSource, Enum.ConnEnum.Temp);
           //修改版本号
           string versionsql = UpdateVersionSql(ConnSource,sqliteTemplate, dbu.dbu_version);
           ok = ok && sqliteTemplate.ExecuteNoQuery(versionsql, Enum.ConnEnum.Temp);
           if (ok)//有一步失败时不覆盖原数据库
               File.Copy(tempdbpath, UtilityStore.Getdbpt(ConnSource), true);
           File.Delete(tempdbpath);
           return ok;
        }

        private string UpdateVersionSql(Enum.ConnEnum conntype, ISqliteTemplate sqlitetp, string version)
        {
            string sql = "";
            // Single quotes are doubled so the version stays within the SQL string literal. A null
            // version concatenates as an empty literal.
            string safeversion = version == null ? null : version.Replace("'", "''");
            switch (conntype)
            {
                //更新UserProject
                case Enum.ConnEnum.UserProject:
                    // Has no WHERE clause, so every ProjectInfo row gets the version.
                    sql = "update ProjectInfo set pjif_version = '" + safeversion+"' ";
                    break;
                default:
                    sql = "update Version set version_name = '" + safeversion + "' where version_id = 1";
                    break;
            }
            return sql;
        }
    }
}
