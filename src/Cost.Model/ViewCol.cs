using System.Xml.Linq;

namespace Cost.Model
{
    /// <summary>
    /// Every reference field stays null until assigned. Nothing here ties gdcolumn to colxele.
    /// </summary>
    public class ViewCol
    {
        public string name;
        public string coloum;
        public XElement colxele;
        public SourceGrid.ColumnInfo gdcolumn;
        public string coltype;
        public string distype;
        public bool smpsearchcolname;
    }
}
