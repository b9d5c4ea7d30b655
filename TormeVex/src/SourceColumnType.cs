namespace TormeVex
{
    /// <summary>
    /// The kind of value a source column holds. All stands for no column chosen yet; Code is a
    /// column with a code list, whatever it is stored as.
    /// </summary>
    public enum SourceColumnType
    {
        All,
        Code,
        DateTime,
        Decimal,
        Integer,
        String
    }
}
