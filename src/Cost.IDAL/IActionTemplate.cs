using System;
using System.Collections;

namespace Cost.IDAL
{
    /// <summary>
    /// Entity persistence. Readers such as OneItemInit call List for a type and then closeSession
    /// once they are done.
    /// </summary>
    public interface IActionTemplate
    {
        void Save(object obj);
        void Save(IList objList);
        void Update(object obj);
        void Update(IList objList);
        void Delete(object obj);
        void Delete(string classname, string idname, object id);
        void SonDelete(IList info);
        void Delete(IList objList);
        void Delete(object obj, string idname, IList idlist);
        object Load(Type type, object id);
        object Get(Type type, object id);
        void SaveOrUpdate(object obj);
        void SaveOrUpdate(IList objList);
        IList List(Type type);
        IList ListQuery(string Hql);
        ICriteriaTemplate CreateCriteria(Type type);
        void closeSession();
        bool UserOldSession { get; set; }
        void SetSessionFactoryNull();
    }
}
