/*
 * Maps a control-type keyword to an IHtmlInit implementation. It creates that implementation by
 * reflection from the assembly named by the "htmlinitdal" setting, giving a new object on each
 * call.
 */
using System.Reflection;
using Cost.IDAL;
using Cost.Utility;
using Cost.Model;
namespace Cost.Factory
{
	public class HtmlInitFactory
	{
		static readonly string hidalstr = UtilityMySetting.GetSettings("htmlinitdal");
		public static IHtmlInit CreateHtmlInit(string mType)
		{
			string ClassNamespace=hidalstr;
   			// Matching is exact and case-sensitive. For example, with the setting "H", "fkform"
   			// yields the type "H.FkFormInit", while "FkForm" or any unlisted keyword falls through
   			// to the default branch.
   			switch(mType)
   			{
   				case "select":
   					ClassNamespace+=".HtmlSelectInit";
					IHtmlInit hi=(IHtmlInit)Assembly.Load(hidalstr).CreateInstance(ClassNamespace);
   					return hi;
   				case "fkform":
   					ClassNamespace+=".FkFormInit";
					IHtmlInit hiform=(IHtmlInit)Assembly.Load(hidalstr).CreateInstance(ClassNamespace);
   					return hiform;
   				case "dateform":
   					ClassNamespace+=".DataFormInit";
					IHtmlInit hdform=(IHtmlInit)Assembly.Load(hidalstr).CreateInstance(ClassNamespace);
   					return hdform;
   				case "burnnum":
   					ClassNamespace+=".BurnNumInit";
					IHtmlInit bn=(IHtmlInit)Assembly.Load(hidalstr).CreateInstance(ClassNamespace);
   					return bn;
   				case "subtracter":
   					ClassNamespace+=".SubTracterInit";
					IHtmlInit js=(IHtmlInit)Assembly.Load(hidalstr).CreateInstance(ClassNamespace);
   					return js;
   				case "fkmultform":
   					ClassNamespace+=".FkMultFormInit";
					IHtmlInit bjform=(IHtmlInit)Assembly.Load(hidalstr).CreateInstance(ClassNamespace);
   					return bjform;  
   				case "oneitem":
   					ClassNamespace+=".OneItemInit";
					IHtmlInit oneitem=(IHtmlInit)Assembly.Load(hidalstr).CreateInstance(ClassNamespace);
   					return oneitem; 
   				// An unknown keyword gives null, so callers must check the result before use.
   				default:
   					return null;
   			}
   		
		
		}
	}
}
