using System.Collections;
using System.Collections.Generic;
using Cost.Model;

namespace Cost.IDAL
{
    /// <summary>
    /// Adds logged-in users, removes them by name, and lists them as a list or a Hashtable.
    /// </summary>
    public interface ILoginUser
    {
        void AddLoginUser(LoginUser lguser);
        bool DelLoginUser(string username);
        IList<LoginUser> GetLoginList();
        Hashtable GetLoginHashtable();
        string uVersion { get; }
    }
}
