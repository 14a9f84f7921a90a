/*
 * Holds a JSON-serializable list of matrix segments; AddValue appends one without checking for a
 * repeated position.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Zaltalor.Framework.Configuration
{
    public class DartMatrix
    {
        [JsonProperty("segments")]
        public List<MatrixSegment> Segments = new List<MatrixSegment>();

        public void AddValue(short x, short y, short value, short multiplicator)
        {
            Segments.Add(new MatrixSegment(x, y, value, multiplicator));
        }
    }
}
