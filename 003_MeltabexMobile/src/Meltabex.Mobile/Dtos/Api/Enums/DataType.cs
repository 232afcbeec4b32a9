/*
 * Value kinds a field may hold, from text through dates to files.
 */
using System;

namespace Meltabex.Mobile.Dtos.Api.Enums
{
    public enum DataType
    {
        Text,
        Numeric,
        Boolean,
        DateTime,
        Date,
        Time,
        LargeText,
        File,
    }
}
