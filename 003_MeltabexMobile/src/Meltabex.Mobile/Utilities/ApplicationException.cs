/*
 * An Exception subclass built from a message only; its name matches System.ApplicationException.
 */
using System;

namespace Meltabex.Mobile.Utilities
{
    public class ApplicationException : Exception
    {
        public ApplicationException(string message) : base(message)
        {
        }
    }
}
