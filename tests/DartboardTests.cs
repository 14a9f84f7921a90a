/*
 * Checks how board messages become shots and how a Shot scores and names itself. The torbeza
 * converter maps grid positions, reads Testmatrix shots from JSON in SpecialData, and rejects
 * other matrices and message types. Shot keeps its score and multiplier within the board.
 */
using System;
using Newtonsoft.Json;
using Xunit;
using Zaltalor.Api;
using Zaltalor.Framework.Communication;
using Zaltalor.Framework.Configuration;

namespace Zaltalor.Tests
{
    public class DartboardTests
    {
        private readonly TorbezaDefaultMatrixValueConverter _converter = new TorbezaDefaultMatrixValueConverter();

        /// <summary>
        /// Every message comes from the same board id; only matrix, type and grid position vary.
        /// </summary>
        private static ZaltalorMessage BoardMessage(string matrixId, ZaltalorMessageType type, int x, int y)
        {
            return new ZaltalorMessage { DartboardId = "board-1", MatrixId = matrixId, Type = type, X = x, Y = y };
        }

        [Fact]
        public void TorbezaLayoutMapsGridPositionsToShots()
        {
            Assert.Equal("Triple 20", _converter.GetShot(BoardMessage("torbeza-default", ZaltalorMessageType.Shot, 6, 7)).Text);
            Assert.Equal("Double 13", _converter.GetShot(BoardMessage("torbeza-default", ZaltalorMessageType.Shot, 1, 0)).Text);
            // Position 1, 2 is a single bull, and 8, 8 is a miss whose text is just 0.
            Assert.Equal("Bull's Eye", _converter.GetShot(BoardMessage("torbeza-default", ZaltalorMessageType.Shot, 1, 2)).Text);
            Assert.Equal("0", _converter.GetShot(BoardMessage("torbeza-default", ZaltalorMessageType.Shot, 8, 8)).Text);
        }

        [Fact]
        public void TestmatrixMessagesCarryTheShotInSpecialData()
        {
            var message = BoardMessage("Testmatrix", ZaltalorMessageType.Shot, 0, 0);
            message.SpecialData = JsonConvert.SerializeObject(new Shot(19, 2));

            Assert.Equal("Double 19", _converter.GetShot(message).Text);
        }

        [Fact]
        public void TorbezaLayoutRejectsForeignMatricesAndOtherMessageTypes()
        {
            // A foreign matrix id and a menu event both throw ArgumentException instead of giving
            // a shot.
            Assert.Throws<ArgumentException>(() => _converter.GetShot(BoardMessage("other-board", ZaltalorMessageType.Shot, 6, 7)));
            Assert.Throws<ArgumentException>(() => _converter.GetShot(BoardMessage("torbeza-default", ZaltalorMessageType.MenuEvent, 6, 7)));
        }

        [Fact]
        public void ShotIgnoresScoresAndMultipliersOutsideTheBoard()
        {
            // Score 21 and multiplier 4 lie outside the board and become score 0 and multiplier 1.
            var shot = new Shot(21, 4);
            Assert.Equal(0, shot.Score);
            Assert.Equal(1, shot.Modificator);

            shot = new Shot(25, 3);
            // Setting score -1 and multiplier 0 afterwards changes nothing, so 25 times 3 keeps
            // TotalScore at 75.
            shot.Score = -1;
            shot.Modificator = 0;
            Assert.Equal(75, shot.TotalScore);
        }

        [Fact]
        public void ShotTextNamesDoublesAndTriples()
        {
            Assert.Equal("Bull's Eye", new Shot(25, 1).Text);
            Assert.Equal("Double Bull's Eye", new Shot(25, 2).Text);
            Assert.Equal("Double 16", new Shot(16, 2).Text);
            Assert.Equal("Triple 7", new Shot(7, 3).Text);
            Assert.Equal("7", new Shot(7, 1).Text);
        }
    }
}
