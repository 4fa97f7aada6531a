/*
 * Two marking kinds numbered from 1; default value 0 matches neither.
 */
namespace DalvaTix.AppForestry.Planting
{
    public enum pmMarkingType
    {
        Accounting = 1,
        ChangeParams = 2
    }
}
