/*
 * Picks the sub-contract production line, and from it a price, that fits a label-registry record
 * by breed, product, sort, length and diameter group. The four-argument constructor finds the
 * sub-contract by document number and copies the annex extra volume onto it. The one-argument
 * constructor sets only the strict flag, so such an instance suits only the two price methods.
 * Every lookup returns false or null unless the strict flag is set. GetProduction adds volume
 * checks against each line and the sub-contract's extra allowance, chosen by the record's
 * accounting type.
 */
using System.Linq;
using System.Collections.Generic;
using DalvaTix.AppForestry.DataObjects.Catalogs;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    /// <summary>
    /// Класс для заполнения сопоставления продукции контракту
    /// </summary>
    public class ContractProductionService
    {
        /// <summary>
        /// Gate for all lookups; when false, price methods return false and production lookups
        /// return null.
        /// </summary>
        private readonly bool _isStrictContract;
        /// <summary>
        /// First sub-contract whose DocNum equals the given number, or null; GetBatchProduction and
        /// GetProduction read its ProductionList and ExtraAvailable, so they need a match.
        /// </summary>
        private readonly SubContract _subContract;
        private readonly wfContract _contract;
        private readonly BreedService _breedService;

        #region ctors
        public ContractProductionService(bool isStrictContract)
        {
            _isStrictContract = isStrictContract;
        }

        public ContractProductionService(bool isStrictContract, wfContract contract, string subContract, BreedService breedService)
        {
            _isStrictContract = isStrictContract;

            _subContract = contract.SubContracts.FirstOrDefault(x => x.DocNum == subContract);
            if (_subContract != null)
            {
                // ExtraVolume comes from the first annex total with the same document number, and
                // is set to 0 when there is none.
                var anexTotal = contract.AnexTotals.FirstOrDefault(e => e.AnnexDocnum == subContract);
                if (anexTotal != null)
                {
                    _subContract.ExtraVolume = anexTotal.AnexExtraVolume;
                }
                else
                {
                    _subContract.ExtraVolume = 0;
                }
            }

            _contract = contract;
            _breedService = breedService;
        }
        #endregion

        /// <summary>
        /// Получить цену для последней записи в пачке с учетом контракта
        /// </summary>
        public bool GetPriceFromProduction(ContractProduction production, wfLabelRegistry labelRegistry, out decimal price)
        {
            // The out value is 0 on every false return.
            price = 0m;
            if (!_isStrictContract || production == null || labelRegistry == null)
                return false;

            var lastChild = labelRegistry.GetLastNotRemovedChild();

            // Diameter groups are compared as text: the child's id goes through ToString, so an id
            // of 5 matches "5" but not "05".
            var ok = production.Diameter_group_id == lastChild.diameter_group_id.ToString();
            if (ok)
            {
                price = production.Price;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Получить цену для последней записи в буфере с учетом контракта
        /// </summary>
        public bool GetPriceFromProduction(ContractProduction production, wfLabelRegistryChild lastChild, out decimal price)
        {
            // Same rule as the registry overload, but the caller supplies the child, so no
            // registry lookup is made.
            price = 0m;
            if (!_isStrictContract || production == null || lastChild == null)
                return false;

            var ok = production.Diameter_group_id == lastChild.diameter_group_id.ToString();
            if (ok)
            {
                price = production.Price;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Получить продукцию в контракте для последней записи в буфере для элемента пачки
        /// </summary>
        public ContractProduction GetBatchProduction(wfLabelRegistryChild lastChild, batchItem batch)
        {
            if (!_isStrictContract)
                return null;

            // Получаем породу записи
            var breed = _breedService.GetBreedById(lastChild.breed_id);

            // Wildcards sit on different sides: a child breed_id or production_id of -1 accepts
            // every line, while for sort a line with Sort_id "-1" accepts every child. A line also
            // matches when its breed is the parent of the child's breed; if GetBreedById yields
            // null, only exact or wildcard breeds pass.
            IEnumerable<ContractProduction> productions = _subContract.ProductionList
                .Where(x =>
                               (
                                   lastChild.breed_id == -1 ||
                                   x.Breed_id == lastChild.breed_id ||
                                   (breed != null && x.Breed_id == breed.parent_id)
                               ) &&
                               (
                                   x.Production_id == lastChild.production_id.ToString() ||
                                   lastChild.production_id == -1
                               ) &&
                               (
                                   x.Sort_id == lastChild.sort_id.ToString() ||
                                   x.Sort_id == "-1"
                               )
                ).ToList();

            // A line with Length_to or Length_from at 0 or below has no length limit; otherwise
            // Length_to plus 10% must reach the child's width, e.g. Length_to 4 accepts widths up
            // to 4.4. Length_from is never compared with the width.
            productions = productions.Where(x => x.Length_to <= 0 || x.Length_from <= 0 || (x.Length_to * 1.1m) >= lastChild.width);

            ContractProduction production = null;

            // A line in the batch item's diameter group wins; otherwise the first remaining line
            // in ProductionList order, or null if none is left.
            production = productions.FirstOrDefault(e => e.Diameter_group_id == batch.DiameterGroupId.ToString());

            if (production == null)
            {
                production = productions.FirstOrDefault();
            }

            return production;
        }

        /// <summary>
        /// Получить продукцию в контракте для последней записи в буфере
        /// </summary>
        public ContractProduction GetProduction(wfLabelRegistryChild lastChild, bool ignoreVolumeLimit)
        {
            if (!_isStrictContract)
                return null;

            // Получаем породу записи
            var breed = _breedService.GetBreedById(lastChild.breed_id);

            // Same breed, product and sort filter as GetBatchProduction.
            IEnumerable<ContractProduction> productions = _subContract.ProductionList
                .Where(x =>
                               (
                                   lastChild.breed_id == -1 ||
                                   x.Breed_id == lastChild.breed_id ||
                                   (breed != null && x.Breed_id == breed.parent_id)
                               ) &&
                               (
                                   x.Production_id == lastChild.production_id.ToString() ||
                                   lastChild.production_id == -1
                               ) &&
                               (
                                   x.Sort_id == lastChild.sort_id.ToString() ||
                                   x.Sort_id == "-1"
                               )
                ).ToList();

            // Strict comparison: a line whose VolumeAvailable equals the child's volume is
            // dropped.
            if (!ignoreVolumeLimit)
            {
                productions = productions.Where(x => x.VolumeAvailable > lastChild.volume).ToList();
            }

            ContractProduction production = null;

            // Whip and any unlisted accounting type reach the final return null.
            switch (lastChild.AccountingTypeEnum)
            {
                case Objects.Enumerations.wfTypeProduction.Package:
                    // Из имеющихся позиций выбираем те, для которых проходит по пачке
                    productions = productions.Where(x => x.Length_to <= 0 || x.Length_from <= 0 || (x.Length_to * 1.1m) >= lastChild.width).ToList();

                    // Из позиций выбираем так, чтобы каждый диаметр в пачке был обработан 
                    var productions1 = new List<ContractProduction>();
                    // Items are visited smallest TotalVolume first and production is overwritten
                    // each time, so after the loop it holds the match for the largest item, or
                    // null if that item had none; productions1 keeps at most one line per diameter
                    // group.
                    foreach (var batchItem in lastChild.batch.OrderBy(e => e.TotalVolume))
                    {
                        production = productions.FirstOrDefault(e => e.Diameter_group_id == batchItem.DiameterGroupId.ToString());
                        if (production != null)
                        {
                            if (productions1.FirstOrDefault(z => z.Diameter_group_id == batchItem.DiameterGroupId.ToString()) == null)
                                productions1.Add(production);
                        }
                    }

                    // If the largest item found no line, the first remaining line is used instead.
                    production = production ?? productions.FirstOrDefault();
                    if (production != null)
                    {
                        // Проверяем как по объему пачка проходит по контракту
                        var allProductionVolume = lastChild.batch.Where(e => productions1.Any(z => z.Diameter_group_id == e.DiameterGroupId.ToString())).Sum(e => (e.Volume * e.Quantity));
                        // Volume left uncovered by matched diameter groups, e.g. child volume 10
                        // with matched items 3×2 and 1×3 leaves 1, which passes only if
                        // ExtraAvailable is at least 1.
                        var volumeAvailable = lastChild.volume - allProductionVolume;
                        // A negative remainder passes whenever ExtraAvailable is not below it; a
                        // failing check breaks to the final return null.
                        if (volumeAvailable == 0 || volumeAvailable <= _subContract.ExtraAvailable)
                        {
                            return production;
                        }
                        break;
                    }
                    else
                    {
                        return null;
                    }

                case Objects.Enumerations.wfTypeProduction.Stack:
                    // Из имеющихся позиций выбираем те, для которых проходит по ширине пачки
                    productions = productions.Where(x => x.Length_to <= 0 || x.Length_from <= 0 || (x.Length_to * 1.1m) >= lastChild.width);
                    // Stacks take the first line passing the width rule, with no diameter or
                    // extra-volume check.
                    return productions.FirstOrDefault();

                case Objects.Enumerations.wfTypeProduction.Assortment:
                    // Assortments apply the same 10% rule to the child's length instead of its
                    // width.
                    productions = productions.Where(x => x.Length_to <= 0 || x.Length_from <= 0 || (x.Length_to * 1.1m) >= lastChild.length);
                    production = productions.FirstOrDefault(x => x.Diameter_group_id == lastChild.diameter_group_id.ToString());
                    if (production != null)
                    {
                        return production;
                    }

                    // Without a diameter-group match, the first line is returned only when
                    // ExtraAvailable exceeds the child's volume; it may still be null.
                    production = productions.FirstOrDefault();
                    if (_subContract.ExtraAvailable > lastChild.volume)
                    {
                        return production;
                    }
                    break;
            }

            return null;
        }

        public void RemoveFromSold(long labelNumber)
        {
            // Needs the four-argument constructor, since _contract is set only there.
            _contract.RemoveFromSold(labelNumber);
        }
    }
}
