using System.Collections;
using System.IO;
using Cost.Enum;

namespace Cost.IDAL
{
    /// <summary>
    /// SQLite operations. Each call uses the connection that conntype selects.
    /// </summary>
    public interface IActionSqlite
    {
        void Delete(object obj, string idname, IList idlist, ConnEnum conntype);
        object GetHtmlOrXmlFace(string keyname, ConnEnum conntype);
        bool HasHtmlOrXmlFace(string keyname, ConnEnum conntype);
        void Update(string keyname, string htmlContent, ConnEnum conntype);
        void GetTemplate(FileStream fs, string keyname, ConnEnum conntype);
    }
}
