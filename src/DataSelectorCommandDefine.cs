/*
 * Command IDs of the two panel buttons, one per source slot.
 */
namespace ParathyroidSubtractionDataSelector
{
    public class DataSelectorCommandDefine
    {
        public const string Command_Open1stDicomFile = "Open1stDicomFile";
        public const string Command_Open2ndDicomFile = "Open2ndDicomFile";
    }
}
