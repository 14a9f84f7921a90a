/*
 * Converts controller messages into shots with a fixed table that maps (X, Y) positions to a value
 * and a multiplicator. The constructor fills 63 segments: rows 0 to 7 plus one extra cell (8, 8).
 * GetSegment accepts only messages whose MatrixId is "torbeza-default" or "Testmatrix". Real
 * messages are looked up by position, while test messages carry a serialized Shot in SpecialData
 * and are looked up by its score and modificator. GetShot wraps GetSegment and builds a Shot from
 * the segment it finds, rejecting a position with no entry.
 */
using Zaltalor.Api;
using Zaltalor.Framework.Communication;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zaltalor.Framework.Configuration
{
    public class TorbezaDefaultMatrixValueConverter : IMatrixValueConverter
    {
        private readonly List<MatrixSegment> _segments;
        public string MatrixId => "torbeza-default";

        public TorbezaDefaultMatrixValueConverter()
        {
            // Every (X, Y) pair and every (Value, Multiplicator) pair occurs once, so each lookup
            // finds at most one segment; cells (1, 1) and (2, 2) have no entry. For example, (3,
            // 7) maps to 20 with multiplicator 2, and (1, 2) maps to 25 with multiplicator 1.
            _segments = new List<MatrixSegment>();
            _segments.Add(new MatrixSegment(0, 0, 15, 1));
            _segments.Add(new MatrixSegment(0, 1, 17, 1));
            _segments.Add(new MatrixSegment(0, 2, 19, 1));
            _segments.Add(new MatrixSegment(0, 3, 16, 1));
            _segments.Add(new MatrixSegment(0, 4, 11, 1));
            _segments.Add(new MatrixSegment(0, 5, 9, 1));
            _segments.Add(new MatrixSegment(0, 6, 5, 1));
            _segments.Add(new MatrixSegment(0, 7, 1, 1));
            _segments.Add(new MatrixSegment(1, 0, 13, 2));
            _segments.Add(new MatrixSegment(1, 2, 25, 1));
            _segments.Add(new MatrixSegment(1, 3, 13, 1));
            _segments.Add(new MatrixSegment(1, 4, 13, 3));
            _segments.Add(new MatrixSegment(1, 5, 4, 1));
            _segments.Add(new MatrixSegment(1, 6, 4, 3));
            _segments.Add(new MatrixSegment(1, 7, 4, 2));
            _segments.Add(new MatrixSegment(2, 0, 6, 2));
            _segments.Add(new MatrixSegment(2, 1, 25, 2));
            _segments.Add(new MatrixSegment(2, 3, 6, 1));
            _segments.Add(new MatrixSegment(2, 4, 6, 3));
            _segments.Add(new MatrixSegment(2, 5, 18, 1));
            _segments.Add(new MatrixSegment(2, 6, 18, 3));
            _segments.Add(new MatrixSegment(2, 7, 18, 2));
            _segments.Add(new MatrixSegment(3, 0, 10, 2));
            _segments.Add(new MatrixSegment(3, 1, 2, 2));
            _segments.Add(new MatrixSegment(3, 2, 3, 2));
            _segments.Add(new MatrixSegment(3, 3, 7, 2));
            _segments.Add(new MatrixSegment(3, 4, 8, 2));
            _segments.Add(new MatrixSegment(3, 5, 14, 2));
            _segments.Add(new MatrixSegment(3, 6, 12, 2));
            _segments.Add(new MatrixSegment(3, 7, 20, 2));
            _segments.Add(new MatrixSegment(4, 0, 15, 2));
            _segments.Add(new MatrixSegment(4, 1, 17, 2));
            _segments.Add(new MatrixSegment(4, 2, 19, 2));
            _segments.Add(new MatrixSegment(4, 3, 16, 2));
            _segments.Add(new MatrixSegment(4, 4, 11, 2));
            _segments.Add(new MatrixSegment(4, 5, 9, 2));
            _segments.Add(new MatrixSegment(4, 6, 5, 2));
            _segments.Add(new MatrixSegment(4, 7, 1, 2));
            _segments.Add(new MatrixSegment(5, 0, 10, 1));
            _segments.Add(new MatrixSegment(5, 1, 2, 1));
            _segments.Add(new MatrixSegment(5, 2, 3, 1));
            _segments.Add(new MatrixSegment(5, 3, 7, 1));
            _segments.Add(new MatrixSegment(5, 4, 8, 1));
            _segments.Add(new MatrixSegment(5, 5, 14, 1));
            _segments.Add(new MatrixSegment(5, 6, 12, 1));
            _segments.Add(new MatrixSegment(5, 7, 20, 1));
            _segments.Add(new MatrixSegment(6, 0, 10, 3));
            _segments.Add(new MatrixSegment(6, 1, 2, 3));
            _segments.Add(new MatrixSegment(6, 2, 3, 3));
            _segments.Add(new MatrixSegment(6, 3, 7, 3));
            _segments.Add(new MatrixSegment(6, 4, 8, 3));
            _segments.Add(new MatrixSegment(6, 5, 14, 3));
            _segments.Add(new MatrixSegment(6, 6, 12, 3));
            _segments.Add(new MatrixSegment(6, 7, 20, 3));
            _segments.Add(new MatrixSegment(7, 0, 15, 3));
            _segments.Add(new MatrixSegment(7, 1, 17, 3));
            _segments.Add(new MatrixSegment(7, 2, 19, 3));
            _segments.Add(new MatrixSegment(7, 3, 16, 3));
            _segments.Add(new MatrixSegment(7, 4, 11, 3));
            _segments.Add(new MatrixSegment(7, 5, 9, 3));
            _segments.Add(new MatrixSegment(7, 6, 5, 3));
            _segments.Add(new MatrixSegment(7, 7, 1, 3));
            _segments.Add(new MatrixSegment(8, 8, 0, 1));
        }

        public MatrixSegment GetSegment(ZaltalorMessage message)
        {
            // Both comparisons are exact and case-sensitive; a null MatrixId matches neither and
            // is rejected.
            if (message.MatrixId != MatrixId && message.MatrixId != "Testmatrix")
            {
                throw new ArgumentException("Matrix not allowed");
            }

            if (message.MatrixId == "Testmatrix")
            {
                // This path ignores X, Y and Type; the shot JSON is what DartPublisher.PublishShot
                // puts in SpecialData.
                Shot shot = JsonConvert.DeserializeObject<Shot>(message.SpecialData);
                // First throws InvalidOperationException for a score and modificator pair not in
                // the table, such as 25 with 3, rather than returning null.
                return _segments.First(s => s.Multiplicator == shot.Modificator && s.Value == shot.Score);
            }
            else
            {
                // Only the position path requires a Shot type; a MenuEvent or NewPlayer message is
                // rejected here.
                if (message.Type != ZaltalorMessageType.Shot)
                {
                    throw new ArgumentException("Message type invalid");
                }
                // An unmapped position yields null, which GetShot rejects.
                return _segments.FirstOrDefault(s => s.X == message.X && s.Y == message.Y);
            }
        }

        public Shot GetShot(ZaltalorMessage message)
        {
            // Example: MatrixId "torbeza-default", Type Shot, X 5 and Y 0 find segment (5, 0, 10,
            // 1), so the Shot is built from 10 and 1.
            MatrixSegment segment = GetSegment(message);
            // Only the position lookup can give null here, since the test path throws instead.
            if (segment == null)
            {
                throw new ArgumentException("Position not in matrix");
            }
            return new Shot(segment.Value, segment.Multiplicator);
        }
    }
}
