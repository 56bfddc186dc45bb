/*
 * Pairs a string of log data with a file length value.
 */
namespace Quesadilla.Classes
{
    public class LogfileData
    {
        public string Data { get; set; }
        public long FileLength { get; set; }
    }
}
