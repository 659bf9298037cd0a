/*
 * Record for one debug entry: its address, raw bytes with their count, a display name and
 * formatted text.
 */
namespace BribeRix
{
    public class SensorDebugParameter
    {
        public ushort address;

        /// <summary>
        /// Supplied by the caller and not checked against rawBytes. The shown getters always pass
        /// 2.
        /// </summary>
        public int numberOfBytes;

        public byte[] rawBytes;

        public string nameOfParameter;

        public string valueOfParameter;

        public SensorDebugParameter(ushort address, int numberOfBytes, byte[] rawBytes, string nameOfParameter, string valueOfParameter)
        {
            this.address = address;
            this.numberOfBytes = numberOfBytes;
            this.rawBytes = rawBytes;
            this.nameOfParameter = nameOfParameter;
            this.valueOfParameter = valueOfParameter;
        }
    }
}
