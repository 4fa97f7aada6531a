/*
 * Three quality grades numbered 1 to 3; default value 0 matches none.
 */
namespace DalvaTix.AppForestry.Appraiser
{
    public enum aprQuality
    {
        Business = 1,
        Medium = 2,
        FireWood = 3
    }
}
