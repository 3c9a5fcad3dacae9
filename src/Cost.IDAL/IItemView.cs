using System.Collections;
using System.Data;
using System.Xml.Linq;
using Cost.Model;
using SourceGrid.Cells.Controllers;

namespace Cost.IDAL
{
    /// <summary>
    /// Builds tables and SourceGrid views from an item XElement and a MenuItemcfg. Filter and
    /// ViewType are settable state.
    /// </summary>
    public interface IItemView
    {
        string Filter { get; set; }
        string ViewType { get; set; }
        DataTable CreateDataTable(XElement itemxele, MenuItemcfg menucfg);
        SortedList BingSourceGrid(XElement itemxele, MenuItemcfg menucfg, SourceGrid.Grid gridx, ControllerBase dbclickController, SortedList objhash);
        void Initgridx(XElement itemxele, SourceGrid.Grid gridx, SortedList colData);
    }
}
