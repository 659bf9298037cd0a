/*
 * Collects SensorDebugParameter entries in the order added and presents them as a name/value table
 * or as text lines.
 */
using System.Collections.Generic;
using System.Linq;

namespace BribeRix
{
    public class SensorDebugResponse
    {
        private List<SensorDebugParameter> debugParameters = new List<SensorDebugParameter>();

        public void add(SensorDebugParameter parameter)
        {
            debugParameters.Add(parameter);
        }

        public string[,] listResults()
        {
            // The array has one row per entry and two columns, name then value. With no entries it
            // has 0 rows.
            string[,] results = new string[debugParameters.Count, 2];
            for (int i = 0; i < debugParameters.Count; i++)
            {
                results[i, 0] = debugParameters[i].nameOfParameter;
                results[i, 1] = debugParameters[i].valueOfParameter;
            }
            return results;
        }

        public override string ToString()
        {
            string rtn = "";
            foreach (SensorDebugParameter parameter in debugParameters)
            {
                // Each entry becomes "name: value" followed by "\n". With no entries the result is
                // an empty string.
                rtn = rtn + parameter.nameOfParameter + ": " + parameter.valueOfParameter + "\n";
            }
            return rtn;
        }
    }
}
