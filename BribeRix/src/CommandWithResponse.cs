/*
 * Holds a command string, the reply expected for it and a pause time as one unit. Length adds the
 * character counts of the command and the expected reply.
 */
using System;

namespace BribeRix
{
    public class CommandWithResponse
    {
        private string commandToSend;

        private string expectedResponse;

        private TimeSpan _PauseTime;

        public string CommandToSend
        {
            get
            {
                return commandToSend;
            }
            set
            {
                commandToSend = value;
            }
        }

        public string ExpectedResponse
        {
            get
            {
                return expectedResponse;
            }
            set
            {
                expectedResponse = value;
            }
        }

        public TimeSpan PauseTime
        {
            get
            {
                return _PauseTime;
            }
            set
            {
                _PauseTime = value;
            }
        }

        /// <summary>
        /// A 5-character command with a 3-character expected reply gives 8. If either string is
        /// null, reading Length throws NullReferenceException.
        /// </summary>
        public int Length
        {
            get
            {
                return commandToSend.Length + expectedResponse.Length;
            }
        }

        public CommandWithResponse(string commandToSend, string expectedResponse, TimeSpan PauseTime)
        {
            this.commandToSend = commandToSend;
            this.expectedResponse = expectedResponse;
            _PauseTime = PauseTime;
        }
    }
}
