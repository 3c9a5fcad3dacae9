/*
 * Creates, opens and reads project databases. Each project is its own database file, and the
 * single ProjectInfo record with id 1 describes it. Creating or opening a project resets the ORM
 * session factory so later calls use the database now set in the config.
 */
using System;
using Cost.IDAL;
using Cost.Factory;
using Cost.Model.Fctn;
using Cost.Utility;
using System.IO;


using Cost.Enum;
using System.Collections.Generic;

namespace Cost.BsnsDAL
{
    public class ProjectDAL:IProject
    {
        public void CreateNewProject(ProjectInfo pjinfo, string dbPath)
        {
            IActionTemplate actionTemplate = DBFactory.CreateAction();
            // The file name is the project name plus the suffix from UtilityStore.getPjsfix.
            string dbName=Path.Combine(dbPath, pjinfo.pjif_name+UtilityStore.getPjsfix());
            UtilityFileOpt.CreateNewProject(dbName);
            UtilityFileOpt.UpdateDbInConfig(dbName);
            // Must come after the config update, so the following Save creates its session against
            // the new project file.
            actionTemplate.SetSessionFactoryNull();
            actionTemplate.Save(pjinfo);
        }

        public ProjectInfo OpenProject(string dbPath)
        {
           
            IActionTemplate actionTemplate = DBFactory.CreateAction();
             actionTemplate.SetSessionFactoryNull();
             ProjectInfo pkinfo = new ProjectInfo();
             object obj = actionTemplate.Load(pkinfo.GetType(), 1);
             pkinfo = (ProjectInfo)obj;
             // Publishes the loaded project through UtilityFileOpt.PjName for the rest of the
             // program.
             UtilityFileOpt.PjName = pkinfo;
             // A project without a user, or owned by the configured "testuser" setting, is given
             // the current login name and saved back.
             if ((pkinfo.pjif_username == null) ||
                 (pkinfo.pjif_username == UtilityMySetting.GetSettings("testuser")))
             {
                 pkinfo.pjif_username = UtilityLogin.LoginName;
                 actionTemplate.Update(pkinfo);
             }
            return pkinfo;
   
        }


        public string PjVersion
        {
            get
            {
                ISqliteTemplate sqliteTemplate = DBFactory.CreateSqliteTemplate();
                string sql = "select * from ProjectInfo";
                // Column 7 of the first ProjectInfo row is the project's version, or an empty
                // string when the table is empty.
                IList<string[]> result = sqliteTemplate.SqlReaderGetString(sql, ConnEnum.UserProject, 7);
                if (result == null || result.Count < 1)
                    return "";
                return result[0][0];

            }
        }
        /// <summary>
        /// Unlike OpenProject, keeps the current session factory, so it reads the project already
        /// open.
        /// </summary>
        public ProjectInfo GetPj()
        {
            IActionTemplate actionTemplate = DBFactory.CreateAction();
            ProjectInfo pkinfo = new ProjectInfo();
            object obj = actionTemplate.Load(pkinfo.GetType(), 1);
            return (ProjectInfo)obj;
        }
        
    }
}
