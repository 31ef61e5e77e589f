/*
 * Declares a contract for types carrying a readable, writable LogData value.
 */
namespace SharedKernel.Global.Log
{
    public interface ILogData
    {
        LogData LogData { get; set; }
    }
}
