/*
 * Three-state result: Unknown (2) is a third value beside No and Yes.
 */
namespace DalvaTix.AppForestry.Inspector
{
    public enum chkStatus
    {
        No = 0,
        Yes = 1,
        Unknown = 2
    }
}
