/*
 * Holds the string keys of asset attribute properties as constants, so every caller uses one exact
 * spelling of each key.
 */
namespace Meltabex.Mobile.Dtos.Api.Common
{
    public static class AttributePropertyNames
    {
        public const string AssetLegacyId = "legacyId";
        public const string AssetManufacturerSerial1 = "manufacturerSerial1";
        public const string AssetManufacturerSerial2 = "manufacturerSerial2";
        public const string Cost = "cost";
        public const string YearOfManufacture = "yearOfManuf";
        public const string DateFirstInService = "dateFirstInService";
        public const string LifeExpectancy = "lifeExpentancy";
        public const string ExpiryDate = "expiryDate";
    }
}
