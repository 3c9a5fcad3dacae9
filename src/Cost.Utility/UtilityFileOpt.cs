/*
 * Backs up the current project database under time-stamped names, trims old automatic backups,
 * restores and creates project files by copying, and rewrites the database entry in the app
 * config. A backup name joins the database name, a time stamp and the backup suffix from
 * UtilityStore. AutoBackUp depends on BackUp stamping each copy's write time, so that the newest
 * backup sorts first.
 */
using System;
using System.Configuration;
using System.Linq;
using System.IO;
using System.Xml.Linq;
using Cost.Factory;
using Cost.Model;
using Cost.Model.Fctn;
using System.Windows.Forms;

namespace Cost.Utility
{
    /// <summary>
    /// 此操运作基于数据库按工相关的操作类
    /// </summary>
    public class UtilityFileOpt
    {
        static ProjectInfo _pjname = null;
        public static ProjectInfo PjName
        {
            get { return UtilityFileOpt._pjname; }
            set { UtilityFileOpt._pjname = value; }
        }

        /// <summary>
        /// 备份文件
        /// </summary>
        /// <returns></returns>
        public static bool BackUp(string projectpath, bool auto = false)
        {
            try
            {
                // Automatic backups use the compact burndatename stamp and manual ones use the
                // longer GetFileFlag stamp.
                string fullfn = UtilityStore.getDbName() + "_" + (auto ? burndatename() : GetFileFlag()) + UtilityStore.getBackupsfix();
                var cbssaveFileName = Path.Combine(projectpath, fullfn);
                if (File.Exists(cbssaveFileName))
                {
                    var resDr = MessageBox.Show(projectpath + "路径下存在名为" + fullfn + "的文件." + "是否要覆盖?", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    // If the user declines the overwrite, the method returns true without copying.
                    if (resDr != DialogResult.OK)
                        return true;
                }
                var currfile = UtilityStore.getDbpath();
                File.Copy(currfile, cbssaveFileName, true);
                // File.Copy keeps the source's write time, so the copy is stamped with the current
                // time here; AutoBackUp orders backups and measures their age by this time.
                File.SetLastWriteTime(cbssaveFileName, DateTime.Now);
                return true;
            }
            catch (Exception)
            {
                // Any failure, such as a missing source file or a denied path, is reported as
                // false rather than thrown.
                return false;
            }
        }

        /// <summary>
        /// 自动备份: 开启且目标文件夹中当前项目最新的备份已有 daybak 天 (或没有备份) 时备份当前项目, 只留最新的 maxcount 个
        /// </summary>
        public static bool AutoBackUp()
        {
            AutoMatismBackUp ambu = BsnsFactory.CreateAutoBak().GetAmbu();
            if (!ambu.unlock)
                return false;
            Directory.CreateDirectory(ambu.targetpath);
            // The list is taken before the new backup is written, sorted newest first, and matches
            // only files named after the current database.
            var baks = new DirectoryInfo(ambu.targetpath).GetFiles(UtilityStore.getDbName() + "_*" + UtilityStore.getBackupsfix()).OrderByDescending(f => f.LastWriteTime).ToList();
            // With daybak 3 and the newest backup written two days ago, 2 < 3, so nothing is done.
            if (baks.Count > 0 && (DateTime.Today - baks[0].LastWriteTime.Date).Days < ambu.daybak)
                return false;
            if (!BackUp(ambu.targetpath, true))
                return false;
            // Skipping maxcount - 1 files keeps that many older copies plus the new one; with
            // maxcount 5 and 7 older files, 3 are deleted and 5 remain.
            foreach (FileInfo old in baks.Skip(ambu.maxcount - 1))
                old.Delete();
            return true;
        }

        public static bool ComeBack(string targetpath, string cppath)
        {

            if (File.Exists(cppath))
            {
                var resDr = MessageBox.Show("文件" + cppath + "已经存在" + ",是否覆盖?", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (resDr == DialogResult.OK)
                {
                    File.Copy(targetpath, cppath, true);
                }
            }
            else
            {
                File.Copy(targetpath, cppath, true);
            }
            // Returns true even when the user declines the overwrite and nothing is copied.
            return true;
        }
        /// <summary>
        /// 新建项目文件
        /// </summary>
        /// <returns></returns>
        public static bool CreateNewProject(string projectpath)
        {
            string initdb = UtilityStore.getOrigdb();
            // Overwrite is off, so an existing file at projectpath makes File.Copy throw instead
            // of being replaced.
            File.Copy(initdb, projectpath, false);

            return true;
        }

        /// <summary>
        ///获取备份文件的时间串
        /// </summary>
        /// <returns></returns>
        public static string GetFileFlag()
        {
            return DateTime.Now.ToString("yy年MM月dd日 %H时%m分ffff");
        }

        public static string burndatename()
        {
            // H and m are not zero-padded, and fff adds milliseconds.
            return DateTime.Now.ToString("yyMMdd%H%mfff");
        }
        public static void UpdateDbInConfig(string dbpath)
        {
            var appconfigpath = UtilityStore.getAppConfig();
            var xmconfig = XElement.Load(appconfigpath);
            var appsetting = xmconfig.Element("appSettings");
            var saveele = from xitem in appsetting.Elements("add")
                          where xitem.Attribute("key").Value == "dbdll"
                          select xitem;
            // First throws if no add element has the key dbdll; RefreshSection makes
            // ConfigurationManager read the saved value on its next access.
            saveele.First().SetAttributeValue("value", dbpath);
            xmconfig.Save(appconfigpath);
            ConfigurationManager.RefreshSection("appSettings");
        }
    }
}
