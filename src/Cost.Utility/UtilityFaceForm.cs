/*
 * Holds process-wide UI state in static members. This covers the main form, a current control, a
 * lock flag, a list of menu names, a registry of button objects clicked by key through reflection,
 * and a counted "select new" flag.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

namespace Cost.Utility
{
    public class UtilityFaceForm
    {                        
        public static Form mainFrm
        {
            get;
            set;
        }
        public static Control controlfrm
        {
            get;
            set;
        }
        static Hashtable _btnhash = new Hashtable();

        public static bool locktab
        {
            get;
            set;
        }
        /// <summary>
        /// The first value registered for a key wins. Later adds with the same key are ignored.
        /// </summary>
        public static void btnAdd(string key, object value)
        {            
            if (!_btnhash.ContainsKey(key))
            {                
                _btnhash.Add(key, value);
            }
        }
        static List<string> _addMenuNameList = new List<string>();
        public static List<string> MenuNameList
        {
            get { return _addMenuNameList; }
        }
        public static void AddNameList(string name)
        {
            _addMenuNameList.Add(name);
        }
        public static void btnRaise(string key)
        {
            object obj = _btnhash[key];
            Type t = obj.GetType();
            // Calls a public parameterless RaiseClick on the registered object. For an
            // unregistered key, obj is null and GetType throws.
            t.InvokeMember("RaiseClick", System.Reflection.BindingFlags.InvokeMethod, null, obj, new object[]{});
        }
        public static void clear()
        {
            IsSelectNew = false;
            controlfrm = null;
        }
        private static bool _isselectnew = false;
        private static int newcount = 0;
        /// <summary>
        /// Works as a counter. Each true adds one, each false removes one down to zero, and the
        /// flag stays true while the count is above zero. For example, true, true, false leaves the
        /// count at 1 and the flag true. A second false makes it false.
        /// </summary>
        public static bool IsSelectNew
        {
            get { return _isselectnew; }
            set
            {
                if (value)
                {
                    newcount++;
                }
                else if (newcount > 0)
                {
                    newcount--;
                }
                if (newcount == 0) {
                    _isselectnew = false;
                    return;
                }
                _isselectnew = true;
            }
        }
    }
}
