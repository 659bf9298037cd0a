/*
 * Declares a serializable exception type that adds nothing to Exception beyond an optional message
 * and inner exception.
 */
using System;

namespace BribeRix
{
    [Serializable]
    public class SensorModeChangeFailException : Exception
    {
        public SensorModeChangeFailException() { }
        public SensorModeChangeFailException(string message) : base(message) { }
        public SensorModeChangeFailException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Deserialization constructor used when a [Serializable] exception is rebuilt; the
        /// Exception base restores its state.
        /// </summary>
        protected SensorModeChangeFailException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }
}
