namespace DalvaTix.AppForestry.Systems.Printer
{
    partial class wfPrinterManager
    {
    }
}
