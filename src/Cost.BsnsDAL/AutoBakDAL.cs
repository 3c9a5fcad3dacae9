/*
 * Reads and writes the automatic-backup settings, kept as attributes of the cost/automatismbackup
 * element in the XML file whose path UtilityStore.getAppConfig returns. GetAmbu turns those
 * attributes into an AutoMatismBackUp model, and SaveAmbuSetting writes a model back into the same
 * element and saves the file.
 */
using System;
using System.Xml.Linq;
using System.IO;
using System.Configuration;
using Cost.Utility;

namespace Cost.BsnsDAL
{
  public  class AutoBakDAL:Cost.IDAL.IAutoBak
    {
        public Cost.Model.AutoMatismBackUp GetAmbu()
        {
            string url = Cost.Utility.UtilityStore.getAppConfig();
            // Both the cost and automatismbackup elements must exist; the attributes read below go
            // through bool.Parse and int.Parse, so a missing or malformed value throws instead of
            // falling back to a default.
            XElement element = XElement.Load(url).Element("cost").Element("automatismbackup");
            Cost.Model.AutoMatismBackUp model = new Cost.Model.AutoMatismBackUp();
            //是否锁定
            model.unlock = bool.Parse(element.Attribute("unlock").Value);
            //保存路径
            model.targetpath = element.Attribute("targetpath").Value;
            // The literal "default" is swapped for the backup folder under the application path. A
            // model read here and later saved writes that full path back, not "default".
            if (model.targetpath == "default")
            {
              

                model.targetpath = Path.Combine(Cost.Utility.UtilityStore.getApplicationPath(), "backup") ;
            }
            model.maxcount = int.Parse(element.Attribute("maxcount").Value);
            //每天备份次数
            model.daybak = int.Parse(element.Attribute("daybak").Value);
           

            return model;

        }
        public bool SaveAmbuSetting(Cost.Model.AutoMatismBackUp ambu)
        {
            string url =Cost.Utility.UtilityStore.getAppConfig();
            // Only the save and the refresh are inside the try below, so a failure to load or find
            // the elements still throws to the caller.
            XElement element = XElement.Load (url);
            XElement msetings = element.Element ( "cost" ).Element ( "automatismbackup" );
            msetings.SetAttributeValue ( "unlock" , ambu.unlock );
            msetings.SetAttributeValue ( "targetpath" , ambu.targetpath );
            msetings.SetAttributeValue ( "maxcount" , ambu.maxcount );
            msetings.SetAttributeValue ( "daybak" , ambu.daybak);
            try
            {
                element.Save ( url );
                // Makes ConfigurationManager reread the cost section, so later config reads see
                // the new values.
                ConfigurationManager.RefreshSection ( "cost" );
                return true;
            }
            catch
            {
                return false;
            }
        }



      
       
    }
}
