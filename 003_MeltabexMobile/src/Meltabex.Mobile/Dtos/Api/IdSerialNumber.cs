/*
 * Pairs an optional id with a serial number string.
 */
using System;

namespace Meltabex.Mobile.Dtos.Api
{
    public class IdSerialNumber
    {
        public Guid? Id { get; set; }
        public string SerialNumber { get; set; }
    }
}
