/*
 * Reads breed records from the shared wfSqlManager.DataStore. It can return the root folders, one
 * breed by id, or the enabled children of a parent, and both list results are sorted by name.
 */
using System.Collections.Generic;
using System.Linq;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    public class BreedService
    {
        #region Catalogs
        public List<wfBreed> GetAllRootBreed()
        {
            // Only records whose IsFolder string equals "1" count as roots.
            var items = wfSqlManager.DataStore
                    .Select<wfBreed>(x => x.IsFolder == "1");
            return items.OrderBy(x => x.name).ToList();
        }

        public wfBreed GetBreedById(int id)
        {
            return wfSqlManager.DataStore
                    .Select<wfBreed>(id);
        }

        public List<wfBreed> GetBreedByParenId(int id)
        {
            // A child must point at id through parent_id and also have FlagEN set, so other
            // records are left out.
            var items = wfSqlManager.DataStore
                    .Select<wfBreed>()
                    .Where(x => x.parent_id == id && x.FlagEN)
                    .ToArray();
            return items.OrderBy(x => x.name).ToList();
        }
        #endregion
    }
}
