/*
 * Error raised by LocalUserService when a user operation lacks a loaded user.
 */
using System;

namespace BravoNor.Identity
{
    public class UserServiceException : Exception
    {
        public UserServiceException(string message) : base(message)
        {
        }
    }
}
