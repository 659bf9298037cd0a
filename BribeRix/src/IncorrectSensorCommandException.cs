/*
 * Declares a serializable exception type that carries only what Exception already holds: an
 * optional message and inner exception.
 */
using System;

namespace BribeRix
{
    [Serializable]
    public class IncorrectSensorCommandException : Exception
    {
        public IncorrectSensorCommandException() { }
        public IncorrectSensorCommandException(string message) : base(message) { }
        public IncorrectSensorCommandException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Deserialization constructor used when a [Serializable] exception is rebuilt; the
        /// Exception base restores its state.
        /// </summary>
        protected IncorrectSensorCommandException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }
}
