namespace Cost.IDAL
{
    /// <summary>
    /// Asc carries the sort direction as a bool.
    /// </summary>
    public interface IGridCompare
    {
        bool Asc { get; set; }
    }
}
