/*
 * Caption, integer value and text for progress, each readable and writable.
 */
namespace DalvaTix.AppForestry.Objects.DataProcessors
{
    public interface IProgress
    {
        string ProgressCaption { get; set; }
        int ProgressValue { get; set; }
        string ProgressText { get; set; }
    }
}
