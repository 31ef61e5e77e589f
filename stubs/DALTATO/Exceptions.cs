// Stand-in for the maker's DALTATO.Exceptions library: the exceptions the services throw with a
// message for the caller.
using System;

namespace DALTATO.Exceptions
{
    public class CustomException : Exception
    {
        public CustomException(string message) : base(message)
        {
        }
    }

    public class NotExistException : Exception
    {
        public NotExistException(string message) : base(message)
        {
        }
    }
}
