/*
 * An exception with no message or data, recognised only by its type.
 */
using System;

namespace Meltabex.Mobile.Exceptions
{
    public class InvalidTokenException : Exception
    {
        public InvalidTokenException()
        {
        }
    }
}
