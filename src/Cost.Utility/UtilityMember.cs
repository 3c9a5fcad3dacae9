/*
 * Holds four shared values as static properties, with no logic and no defaults beyond the type
 * defaults.
 */
using Cost.Utility;
namespace Cost.Utility
{
    public class UtilityMember
    {

        public static string MultNum { get; set; }
        public static bool IsMultNum { get; set; }
        public static bool IsFirst { get; set; }
        public static bool AddOne { get; set; }
    }
}
