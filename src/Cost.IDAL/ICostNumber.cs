using System;

namespace Cost.IDAL
{
    /// <summary>
    /// getNumberVal reads by type and property name. NumberGrow takes a type and a number.
    /// </summary>
    public interface ICostNumber
    {
        string getNumberVal(Type type, string propertyname);
        string NumberGrow(Type type, string number);
        string sVersion { get; }
    }
}
