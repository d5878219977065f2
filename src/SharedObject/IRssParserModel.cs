namespace Common.SharedObject
{
    /// <summary>
    /// An item read from an RSS feed.
    /// </summary>
    public interface IRssParserModel
    {
    }
}
