/*
 * Exception subclass that only hands its message to System.Exception.
 */
using System;

namespace BravoNor.Application {
    public class CardDataException : Exception {
        public CardDataException(string message) : base(message) {
        }
    }
}
