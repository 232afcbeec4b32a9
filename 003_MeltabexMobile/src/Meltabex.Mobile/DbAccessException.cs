/*
 * Adds an exception type separate from the base Exception, with the three standard constructors,
 * so callers can catch it on its own and keep a message and an inner cause.
 */
using System;

namespace Meltabex.Mobile
{
    public class DbAccessException : Exception
    {
        public DbAccessException()
        {

        }

        public DbAccessException(string message) : base(message)
        {

        }

        public DbAccessException(string message, Exception innerException) : base(message, innerException)
        {

        }
    }
}
