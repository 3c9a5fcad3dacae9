using System.Collections;
using System.Drawing;

namespace Cost.Utility
{
    /// <summary>
    /// Caches bitmaps from the assembly resources by name so that each resource is fetched only
    /// once; a missing name is cached and returned as null, and a resource that is not a bitmap
    /// throws on the cast.
    /// </summary>
    public class UtilityGetBitMap
    {
        static Hashtable bitmaphasht = new Hashtable();
        public static Bitmap GetBitmap(string keyname)
        {
            if (!bitmaphasht.ContainsKey(keyname))
            {
                var resource = (Bitmap)Properties.Resources.ResourceManager.GetObject(keyname);
                bitmaphasht.Add(keyname, resource);
                return resource;
            }
            return bitmaphasht[keyname] as Bitmap;

        }
    }
}
