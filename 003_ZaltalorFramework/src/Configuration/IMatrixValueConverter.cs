/*
 * Defines a converter, named by MatrixId, that turns a ZaltalorMessage into its matrix segment or
 * a Shot.
 */
using Zaltalor.Api;
using Zaltalor.Framework.Communication;

namespace Zaltalor.Framework.Configuration
{
    public interface IMatrixValueConverter
    {
        string MatrixId { get; }

        MatrixSegment GetSegment(ZaltalorMessage message);

        Shot GetShot(ZaltalorMessage message);
    }
}
