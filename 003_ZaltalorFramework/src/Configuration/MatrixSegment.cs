/*
 * Maps one matrix position (X, Y) to a Value and a Multiplicator, written to JSON under lowercase
 * names; a parameterless constructor sits beside the full one.
 */
using Newtonsoft.Json;

namespace Zaltalor.Framework.Configuration
{
    public class MatrixSegment
    {
        [JsonProperty("x")]
        public short X;

        [JsonProperty("y")]
        public short Y;

        [JsonProperty("value")]
        public short Value;

        [JsonProperty("multiplicator")]
        public short Multiplicator;

        public MatrixSegment() { }

        public MatrixSegment(short x, short y, short value, short multiplicator)
        {
            Value = value;
            Multiplicator = multiplicator;
            X = x;
            Y = y;
        }
    }
}
