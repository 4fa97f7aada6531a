/*
 * Integer-backed enumerations shared across the application, several tagged with Ukrainian
 * Description texts. Some members are aliases sharing a value with another member, and several
 * types reserve -1 for Unknown while 0 is a real member.
 */
using DalvaTix.AppForestry.Helpers;

namespace DalvaTix.AppForestry.Objects.Enumerations
{
    /// <summary>
    /// Values 2 to 4 carry the same numbers as Appraiser, Planting and Inspector in wfEnumRoles.
    /// </summary>
    public enum wfApplicationType
    {
        [Description("Лicозаготiвля")]
        VallevelPro = 1,
        [Description("Облiк дерев")]
        Appraiser = 2,
        [Description("Садивний матерiал")]
        Planting = 3,
        [Description("Перевірка походження деревини")]
        Inspector = 4
    }

    /// <summary>
    /// default(wfCarType) is 0, so an unset value reads as Self, not Unknown.
    /// </summary>
    public enum wfCarType
    {
        Self = 0,
        Hired = 1,
        Unknown = -1
    }

    /// <summary>
    /// The default value 0 is the first member, not Unknown.
    /// </summary>
    public enum wfContractType
    {
        [Description("ФІЗИЧНІ ОСОБИ")]
        Іndividual = 0,
        [Description("ЮРИДИЧНІ ОСОБИ")]
        Legal = 1,
        [Description("")]
        Unknown = -1
    }

    /// <summary>
    /// No member has value 0, so default(wfCubatureSTD) matches no named standard, including
    /// STD_NONE.
    /// </summary>
    public enum wfCubatureSTD
    {
        STD_NONE = -1,
        STD_270875 = 1,
        STD_448083 = 2,
        STD_4020_2_2001 = 3,
        STD_EN = 4,
        STD_DSTU = 5
    }

    public enum wfEnumOperations
    {
        Accept = 1,
        Move = 2,
        Sale = 3,
        Sort = 4,
        Posting = 5,
        WriteOff = 6,
        MoveOut = 7
    }

    public enum wfEnumPlanFact
    {
        Plan = 1,
        Fact = 2
    }

    public enum wfEnumRoles
    {
        Master = 1,
        Appraiser = 2,
        Planting = 3,
        Inspector = 4
    }

    public enum wfGeneralAcceptType
    {
        Usual = 1,
        Batch = 2
    }

    public enum wfLabelType
    {
        Ordinary = 0,
        Tree = 1,
        Dissoluble = 2,
        Planting = 3,
        /// <summary>
        /// Classic shares 0 with Ordinary, so ToString on that value may yield either name and a
        /// switch cannot list both.
        /// </summary>
        Classic = Ordinary
    }

    /// <summary>
    /// Owner of a document line; wood ticket fields belong to the ticket document.
    /// </summary>
    public enum ParentType
    {
        DOC = 0
    }

    /// <summary>
    /// Quality grade of timber (the sort), printed in Roman numerals.
    /// </summary>
    public enum wfQualityCondition
    {
        I = 1,
        II = 2,
        III = 3,
        IV = 4
    }

    public enum wfPrint2DCode
    {
        Never = 1,
        AskUser = 2,
        Always = 3
    }

    public enum wfProductionStatus
    {
        Standart = 1,
        Violation = 2,
        Sale = 3,
        Saw = 4,
        NumberChange = 5,
        WriteOff = 6,
        /// <summary>
        /// Production and WithoutViolation alias Standart (1); as with any shared value, only one
        /// of them can appear as a switch case label.
        /// </summary>
        Production = Standart,
        WithoutViolation = Standart
    }

    public enum wfTTNType
    {
        Auto = 0,
        RailWay = 1,
        /// <summary>
        /// Forestry aliases Auto (0), so RailWay is the only other defined value besides Unknown.
        /// </summary>
        Forestry = Auto,
        Unknown = -1
    }

    public enum wfTrailerType
    {
        [Description("Причіп")]
        Trailer = 0,
        [Description("Напівпричіп")]
        Semitrailer = 1,
        [Description("")]
        Unknown = -1
    }

    public enum wfTypeAccept
    {
        CuttingArea = 1,
        StockRoom = 2,
        Saw = 3,
        Violator = 4,
        Other = 5
    }

    public enum wfTypeContract
    {
        [Description("Прямий договір")]
        DirectContract = 1,
        [Description("Аукціон загальний")]
        AuctionCommon = 2,
        [Description("Аукціон спеціальний")]
        AuctionSpecial = 3,
        /// <summary>
        /// ExportContract carries an empty Description, like the Unknown members of other enums.
        /// </summary>
        [Description("")]
        ExportContract = 4
    }

    public enum wfTypeInvent
    {
        BalanceInvent = 1,
        LabelExchange = 2,
        QualityChange = 3
    }

    public enum wfTypePartner
    {
        OwnTeam = 1,
        IndependentContractor = 2,
        Resident = 3,
        NonResident = 4,
        Institution = 5
    }

    /// <summary>
    /// ContractProductionService.GetProduction has cases for Assortment, Stack and Package only.
    /// </summary>
    public enum wfTypeProduction
    {
        Assortment = 1,
        Stack = 2,
        Whip = 3,
        Package = 4
    }

    public enum wfTypeStore
    {
        Trill = 1,
        Wood = 2,
        Medium = 3,
        Low = 4,
        Factory = 5,
        Unbark = 6,
        OwnNeeds = 7,
        /// <summary>
        /// Other is 99, leaving 8 to 98 unassigned.
        /// </summary>
        Other = 99
    }

    public enum wfTypeSubdivision
    {
        Forestry = 1,
        LowStore = 2,
        Manufactory = 3
    }
}
