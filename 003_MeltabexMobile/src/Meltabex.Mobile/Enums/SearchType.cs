/*
 * Six keys a search can use, from identifiers to barcode and RFID scans.
 */
namespace Meltabex.Mobile.Enums
{
    public enum SearchType
    {
        BCM,
        LegacyNo,
        ManufacturingSerial1,
        ManufacturingSerial2,
        Barcode,
        RFID
    }
}
