/*
 * Locates HTML files and turns stored HTML text into self-contained pages by swapping fixed link
 * and script tags for inline style and script blocks. GetHtml finds a file by name in a configured
 * folder. GetHtmlContent and GetHtmlModelContent read text by key through UtilityHtmlOrXmlFace and
 * pass it to dueConten or dueModelConten.
 */
using System;
using System.Linq;
using System.IO;
using Cost.Utility;
using Cost.IDAL;
using System.Windows.Forms;

namespace Cost.BsnsDAL
{
    public class HtmlFace: IHtmlFace
    {
        public string GetHtml(string htmlName)
        {
            string path = UtilityStore.getApplicationPath();
            string htmlpth=UtilityMySetting.GetSettings("htmlface");
            // Searches the folder given by the "htmlface" setting under the application path.
            // First throws InvalidOperationException when no file name without its extension
            // equals htmlName.
            string[] files = Directory.GetFiles(Path.Combine(path, htmlpth));
            var htmls = from html in files where htmlName == Path.GetFileNameWithoutExtension(html) select html;
            return htmls.First();
        }

        public string GetHtmlContent(string keyname)
        {
            string html = UtilityHtmlOrXmlFace.GetSysreadStr(keyname);
            return dueConten(html);
        }

        public string GetHtmlModelContent(string keyname)
        {
            string html = UtilityHtmlOrXmlFace.GetSysreadStr(keyname);
            return dueModelConten(html);
        }

        private string dueConten(string content)
       {
            string path = UtilityStore.getApplicationPath();
            // Backslashes become forward slashes so the path can replace ".." inside the CSS and
            // script text.
            path = path.Replace("\\","/");
            string css = UtilityHtmlOrXmlFace.GetjsCss("css");
            css = css.Replace("..",path);
            string nicejs = UtilityHtmlOrXmlFace.GetjsCss("nicejs");
            nicejs = nicejs.Replace("..", path);
            string scriptjs = UtilityHtmlOrXmlFace.GetjsCss("jsme");

            string linkrel = "<link rel=\"stylesheet\" type=\"text/css\" href=\"css/niceforms-default.css\" />";
            string stylefmt = "<style type=\"text/css\">{0}</style>";
            // Replace matches only the exact tag text, so a tag written any other way stays as it
            // is.
            content = content.Replace(linkrel, String.Format(stylefmt, css));

            string scriptjs1 = "<script language=\"javascript\" type=\"text/javascript\" src=\"js/script.js\"></script>";
            string scriptjs2 = "<script language=\"javascript\" type=\"text/javascript\" src=\"js/niceforms.js\"></script>";
            string scriptfmt = "<script type=\"text/javascript\">{0}</script>";
            // The inlined scripts are fixed by exact tag text too; the "jsme" script gets no path
            // substitution.
            content = content.Replace(scriptjs1, String.Format(scriptfmt, scriptjs));
            content = content.Replace(scriptjs2, String.Format(scriptfmt, nicejs));

            return content;
        }

        private string dueModelConten(string content)
        {
            string path = UtilityStore.getApplicationPath();
            path = path.Replace("\\", "/");

            string linkrel = "<link href=\"../images/rc.css\" rel=\"stylesheet\" type=\"text/css\" />";
            string stylefmt = "<style type=\"text/css\">{0}</style>";
            string css = UtilityHtmlOrXmlFace.GetjsCss("modelcss");
            content = content.Replace(linkrel, String.Format(stylefmt, css));

            // Every ".." in the page, including those in the inlined CSS, becomes the application
            // path. With a path such as C:/App, "../images/a.png" becomes "C:/App/images/a.png".
            return content.Replace("..",path);
        }
    }
}
