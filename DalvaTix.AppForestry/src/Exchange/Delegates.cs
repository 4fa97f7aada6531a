/*
 * Callback signatures for log messages, object handoff, and progress as max, value, text.
 */
namespace DalvaTix.AppForestry.Exchange
{
    public delegate void LogOperation(string logMessage);

    public delegate void ObjectConstructor(object obj);

    public delegate void SetProgressValue(int max, int value, string text);
}
