/*
 * Returns one shared validator per ValidateEnum value. The validator is created by reflection on
 * the first request and then cached in a static Hashtable.
 */
using System;
using System.Reflection;
using Cost.IDAL;
using Cost.Utility;
using Cost.Enum;
using System.Collections;
namespace Cost.Factory
{
	public class ValidateFactory
	{
        static readonly string vldstr = UtilityMySetting.GetSettings("validatedal");
		public static IValidate CreateVaildate(ValidateEnum vldenum)
		{
			string ClassNamespace=vldenum.ToString();
            // The Hashtable indexer yields null for an absent key, which marks a first request.
            Object validator = validatehash[ClassNamespace];
            if (validator == null)
			{
				validator=Assembly.Load(vldstr).CreateInstance(vldstr+"."+ClassNamespace);
                validatehash.Add(ClassNamespace, validator);
            }
    		return (IValidate)validator;
		}
        
        private static Hashtable validatehash=new Hashtable();
	}
}
