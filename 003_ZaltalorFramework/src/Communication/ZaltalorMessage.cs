/*
 * Carries one controller message, serialized with the camelCase names from its JsonProperty
 * attributes; MatrixId picks the converter path, and SpecialData holds free text such as a
 * serialized shot.
 */
using Newtonsoft.Json;
using System;

namespace Zaltalor.Framework.Communication
{
    public class ZaltalorMessage
    {
        [JsonProperty("dartboardId")]
        public string DartboardId { get; set; }

        [JsonProperty("matrixId")]
        public string MatrixId { get; set; }

        [JsonProperty("type")]
        public ZaltalorMessageType Type { get; set; }

        [JsonProperty("x")]
        public int X { get; set; }

        [JsonProperty("y")]
        public int Y { get; set; }

        [JsonProperty("specialData")]
        public string SpecialData { get; set; }
    }
}
