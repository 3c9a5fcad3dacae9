/*
 * Wraps NHibernate session work behind IActionTemplate: saving, updating, deleting, loading and
 * querying mapped objects, plus building CriteriaTemplate queries. Every call fetches a session
 * through the inherited SessionOperator.GetSession. Unless UseOld is set, GetSession first flushes
 * and closes the session this instance handed out before. Write methods run inside one transaction
 * and close their session in finally. Read methods and the single-object SaveOrUpdate leave their
 * session open, so returned objects and criteria stay usable until the next GetSession or
 * closeSession flushes and closes it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using Cost.IDAL;

namespace Cost.DBDAL
{
    public  class ActionTemplate:SessionOperator,IActionTemplate
    {
        public ActionTemplate()
        {
        }
        /// <summary>
        /// If Save or Commit throws, no commit happens, and the session is still closed in finally.
        /// </summary>
        public virtual void Save(object obj)
        {
            ISession OpenSession = GetSession();
            try
            {
                ITransaction transaction = null;
                transaction = OpenSession.BeginTransaction();
                OpenSession.Save(obj);
                transaction.Commit();
            }
            finally
            {
                OpenSession.Close();
            }
        }
        /// <summary>
        /// All objects in objList are saved in one transaction, so they are committed together. An
        /// empty list commits nothing.
        /// </summary>
        public virtual void Save(System.Collections.IList objList)
        {
            ISession OpenSession = GetSession();
            try
            {
                ITransaction transaction = null;
                transaction = OpenSession.BeginTransaction();
                foreach (object obj in objList)
                {
                    OpenSession.Save(obj);

                }
                transaction.Commit();
            }
            finally
            {
                OpenSession.Close();
            }
        }

        public virtual void Update(object obj)
        {
            ISession OpenSession = GetSession();
            try
            {
                ITransaction transaction = null;
                transaction = OpenSession.BeginTransaction();
                OpenSession.Update(obj);
                transaction.Commit();
            }
            finally
            {
                OpenSession.Close();
            }
      }
        public virtual void Update(System.Collections.IList objList)
        {
            ISession OpenSession = GetSession();
            try
            {
                ITransaction transaction = null;
                transaction = OpenSession.BeginTransaction();
                foreach (object obj in objList)
                {
                    OpenSession.Update(obj);
                }
                transaction.Commit();
            }
            finally
            {
                OpenSession.Close();
            }
        }

        public virtual void Delete(object obj)
        {
            ISession OpenSession = GetSession();
            try
            {
                ITransaction transaction = null;
                transaction = OpenSession.BeginTransaction();
                OpenSession.Delete(obj);
                transaction.Commit();
            }
            finally
            {
                OpenSession.Close();
            }
        }
        /// <summary>
        /// Builds an HQL query with one positional parameter, so classname "Item" and idname "Id"
        /// give "from Item where Id = ?". NHibernate loads every object matching that query and
        /// deletes each one. GuessType picks the parameter's NHibernate type from the runtime type
        /// of id.
        /// </summary>
        public virtual void Delete(string classname, string idname, object id)
        {
            string hql = "from " + classname + " where " + idname + " = ?";
            ISession OpenSession = GetSession();
            try
            {
                ITransaction transaction = null;
                transaction = OpenSession.BeginTransaction();
                OpenSession.Delete(hql, id, NHibernateUtil.GuessType(id));
                transaction.Commit();
            }
            finally
            {
                OpenSession.Close();
            }
        }

        /// <summary>
        /// Each element of info must be a string[] whose entries 0, 1 and 2 are the class name, the
        /// id property and the id value. All of these deletes share one transaction. Because the
        /// value is a string, GuessType binds it with a string type.
        /// </summary>
        public virtual void SonDelete(System.Collections.IList info)
        {
            string hql = "from {0} where {1} = ?";

          
            ISession OpenSession = GetSession();
            try
            {
                ITransaction transaction = null;

                transaction = OpenSession.BeginTransaction();
                foreach (string[] s in info)
                {
                    OpenSession.Delete(string.Format(hql, s[0], s[1]), s[2], NHibernateUtil.GuessType(s[2]));
                }
                transaction.Commit();
            }
            finally
            {
                OpenSession.Close();
            }
        }


        public virtual void Delete(System.Collections.IList objList)
        {
            ISession OpenSession = GetSession();
            try
            {
                ITransaction transaction = null;
                transaction = OpenSession.BeginTransaction();
                foreach (object obj in objList)
                {
                    OpenSession.Delete(obj);
                }
                transaction.Commit();
            }
            finally
            {
                OpenSession.Close();
            }
        }
        /// <summary>
        /// Works like the id-list delete in ActionSqlite, but through HQL on the mapped class. The
        /// class name is taken from obj.ToString() after its last '.', and one query-delete per id
        /// runs in a single transaction.
        /// </summary>
        public virtual void Delete(object obj, string idname, IList idlist)
        {
            ISession OpenSession = GetSession();
            try
            {
                // A null obj returns here, and the finally block still closes the session that was
                // already opened.
                if (obj == null) return;
                //获取类名
                string fullclassname = obj.ToString();
                string classname = fullclassname.Substring(fullclassname.LastIndexOf('.') + 1);
            
                string hql = "from " + classname+" where "+idname+" = ?";

                ITransaction transaction = null;
                transaction = OpenSession.BeginTransaction();

                foreach (Object o in idlist)
                {
                    OpenSession.Delete(hql, o, NHibernateUtil.GuessType(o));
                }
                transaction.Commit();
            }
            finally
            {
                OpenSession.Close();
            }
}
        /// <summary>
        /// Any exception from Load is turned into null. The session stays open, which is needed if
        /// Load returned an uninitialized proxy.
        /// </summary>
        public virtual object Load(System.Type type, object id)
        {
            try
            {
                ISession OpenSession = GetSession();
                return OpenSession.Load(type, id);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Get returns null when no row has that id. The session stays open until the next
        /// GetSession or closeSession.
        /// </summary>
        public virtual object Get(System.Type type, object id)
        {
            ISession OpenSession = GetSession();
            return OpenSession.Get(type, id);
        }
        /// <summary>
        /// Runs with no transaction and no flush here. The change reaches the database only when
        /// this session is flushed, which GetSession (without UseOld) and closeSession both do
        /// before closing it.
        /// </summary>
        public virtual void SaveOrUpdate(object obj)
        {
            ISession OpenSession = GetSession();
            OpenSession.SaveOrUpdate(obj);
        }
        public virtual void SaveOrUpdate(System.Collections.IList objList)
        {
            ISession OpenSession = GetSession();
            try
            {
                ITransaction transaction = null;
                transaction = OpenSession.BeginTransaction();
                foreach (object obj in objList)
                {
                    OpenSession.SaveOrUpdate(obj);
                }
                transaction.Commit();
            }
            finally
            {
                OpenSession.Close();
            }
        }

        /// <summary>
        /// The HQL uses type.ToString(), the type's full name, for example "from Cost.Model.Item".
        /// Any exception returns null instead of an empty list.
        /// </summary>
        public virtual IList List(Type type)
        {
            try
            {
                ISession OpenSession = GetSession();
                IQuery queryAll = OpenSession.CreateQuery("from " + type.ToString());
                return queryAll.List();
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Hql is run exactly as given, with no parameters bound.
        /// </summary>
        public virtual System.Collections.IList ListQuery(string Hql)
        {
            ISession OpenSession = GetSession();
            IQuery queryAll = OpenSession.CreateQuery(Hql);
            return queryAll.List();
        }


        /// <summary>
        /// The criteria is bound to a session that stays open. It stops working once a later
        /// GetSession or closeSession closes that session.
        /// </summary>
        public virtual ICriteriaTemplate CreateCriteria(Type type)
        {
            ISession OpenSession = GetSession();
            return new CriteriaTemplate(OpenSession, type);
        }
        public virtual void closeSession()
        {
            cSession();
        }

        /// <summary>
        /// Exposes the inherited UseOld flag. When it is true, GetSession leaves the previous
        /// session open instead of flushing and closing it.
        /// </summary>
        public bool UserOldSession
        {
            set { this.UseOld = value; }
            get { return this.UseOld; }
        }
        #region IActionTemplate 成员

        /// <summary>
        /// Clears the static factory in Sessions, so the next session request builds a fresh
        /// factory from the current settings and database path.
        /// </summary>
        public void SetSessionFactoryNull()
        {
            Sessions.SetNull();
        }
        #endregion
    }
}
