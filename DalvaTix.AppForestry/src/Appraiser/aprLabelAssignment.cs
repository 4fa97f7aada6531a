/*
 * Tests whether a number lies inside any free label range of type Tree, both ends inclusive.
 */
namespace DalvaTix.AppForestry.Appraiser
{
    using System.CodeDom.Compiler;
    using System.Linq;
    using DalvaTix.AppForestry.DataObjects;
    using DalvaTix.AppForestry.Objects.Enumerations;
    using DalvaTix.AppForestry.Systems;

    public static class aprLabelAssignment
    {
        /// <summary>
        /// Returns false when no such range exists, including when free_labels is empty.
        /// </summary>
        public static bool CheckLabel(int num) => 
            (wfSystem.myPDA.free_labels.FirstOrDefault<wfPDAFreeLabels>(fl => ((fl.label_type == wfLabelType.Tree) && ((fl.label_from <= num) && (num <= fl.label_to)))) != null);
    }
}
