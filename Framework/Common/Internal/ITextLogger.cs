namespace Common.Internal
{
    /// <summary>
    /// Writes one line of text for each event; Error is for failures, Info for the rest.
    /// </summary>
    public interface ITextLogger
    {
        void Info(string message);
        void Error(string message);
    }
}
