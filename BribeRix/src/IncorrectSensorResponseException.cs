/*
 * Declares a serializable exception type that carries only what Exception already holds: an
 * optional message and inner exception.
 */
using System;

namespace BribeRix
{
    [Serializable]
    public class IncorrectSensorResponseException : Exception
    {
        public IncorrectSensorResponseException() { }
        public IncorrectSensorResponseException(string message) : base(message) { }
        public IncorrectSensorResponseException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Deserialization constructor used when a [Serializable] exception is rebuilt; the
        /// Exception base restores its state.
        /// </summary>
        protected IncorrectSensorResponseException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }
}
