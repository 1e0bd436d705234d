/*
 * Exception type the helpers throw for their own failed checks, carrying only a message.
 */
using System;

namespace OFV6_SP.Exceptions
{
    public class OfvException : Exception
    {
        public OfvException(string message) 
            : base(message)
        {
        }
    }
}
