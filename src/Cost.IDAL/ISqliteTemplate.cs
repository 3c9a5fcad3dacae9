/*
 * Declares data-access calls that choose their connection by a ConnEnum value; reads return
 * string-array rows, both execute calls return bool, and CreateNewDB alone takes a path instead.
 */
using System.Collections.Generic;
using Cost.Enum;

namespace Cost.IDAL
{
    public interface ISqliteTemplate
    {
        IList<string[]> SqlReaderGetString(string sqlstr, ConnEnum conntype, params int[] index);
        bool ExecuteNoQuery(string sqlstr, ConnEnum conntype);
        void CreateNewDB(string dbpath);
        bool ExecuteNoQueryList(IList<string> sqllist, ConnEnum conntype);
        bool TranslateData(ConnEnum connSource, ConnEnum connObj);
        void ReleaseConn(ConnEnum conn);
    }
}
