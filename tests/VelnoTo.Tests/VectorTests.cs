/*
 * Tests RDoubleVector and RIntVector. Between two vectors '*' is the dot product, while with a
 * scalar it returns a new scaled vector and leaves the original unchanged. Sum, difference and
 * cross product give null when the sizes do not fit. The matrix helpers take rows or columns out
 * of an RMatrix and interpolate poses, vectors and XYZ points. The receiver of those helpers is a
 * one-element vector whose contents do not enter the expected results.
 */
using System;
using Xunit;

namespace VelnoTo.Tests
{
    public class VectorTests
    {
        static RDoubleVector V(params double[] v)
        {
            return new RDoubleVector(v);
        }

        [Fact]
        public void DotCrossAndNorm()
        {
            // 1·4 + 2·5 + 3·6 = 32.
            Assert.Equal(32, V(1, 2, 3) * V(4, 5, 6));
            Assert.Equal(new double[] { 0, 0, 1 }, RDoubleVector.RCross3(V(1, 0, 0), V(0, 1, 0)).value);
            // (2·6 − 3·5, 3·4 − 1·6, 1·5 − 2·4) = (−3, 6, −3).
            Assert.Equal(new double[] { -3, 6, -3 }, RDoubleVector.RCross3(V(1, 2, 3), V(4, 5, 6)).value);
            Assert.Null(RDoubleVector.RCross3(V(1, 2), V(3, 4)));
            Assert.Equal(5, V(3, 4).RNorm());
            RDoubleVector v = V(1, 2);
            Assert.Equal(new double[] { 2, 4 }, (v * 2).value);
            Assert.Equal(new double[] { 1, 2 }, v.value);
        }

        [Fact]
        public void CatAndSplit()
        {
            RDoubleVector joined = RDoubleVector.catVector(V(1, 2), V(3), V(4, 5));
            Assert.Equal(new double[] { 1, 2, 3, 4, 5 }, joined.value);
            Assert.Equal(new double[] { 2, 3, 4 }, joined.SplitVector(1, 3).value);
            // A null argument gives null rather than an exception.
            Assert.Null(RDoubleVector.catVector(null));
        }

        [Fact]
        public void MatrixTimesVector_AndRowsOrColumnsOfAMatrix()
        {
            RMatrix A = new RMatrix(new double[,] { { 1, 2 }, { 3, 4 } });
            // (1·1 + 2·2, 3·1 + 4·2) = (5, 11).
            Assert.Equal(new double[] { 5, 11 }, (A * V(1, 2)).value);
            RDoubleVector any = V(0);
            // The second argument is a 0-based index. The third selects a row (1) or a column (2);
            // any other value throws.
            Assert.Equal(new double[] { 3, 4 }, any.GetRVectorFromRMatrix(A, 1, 1).value);
            Assert.Equal(new double[] { 2, 4 }, any.GetRVectorFromRMatrix(A, 1, 2).value);
            Assert.Throws<Exception>(() => any.GetRVectorFromRMatrix(A, 1, 3));
            RMatrix B = new RMatrix(new double[,] { { 1, 2, 3 }, { 4, 5, 6 } });
            Assert.Equal(new double[] { 6, 15 }, (B * V(1, 1, 1)).value);
            Assert.Equal(new double[] { 3, 6 }, any.GetRVectorFromRMatrix(B, 2, 2).value);
        }

        [Fact]
        public void RMtoBili_InterpolatesPosesVectorsAndPoints()
        {
            RMatrix start = new RMatrix(4), end = new RMatrix(4);
            end.value[0, 3] = 4; end.value[1, 3] = -2; end.value[2, 3] = 8;
            RDoubleVector any = V(0);
            // Only the translation column is interpolated: 0.25·(4, −2, 8) = (1, −0.5, 2).
            Assert.Equal(new double[] { 1, -0.5, 2 }, any.RMtoBili(start, end, 0.25).value);
            Assert.Equal(new double[] { 1.5, 3 }, any.RMtoBili(V(1, 2), V(3, 6), 0.25).value);
            // At 0.75 each coordinate moves three quarters of the way: (0+3, 2, 4−3).
            XYZ p = any.RMtoBili(new XYZ(0, 2, 4), new XYZ(4, 2, 0), 0.75);
            Assert.Equal(new double[] { 3, 2, 1 }, new[] { p.X, p.Y, p.Z });
        }

        [Fact]
        public void AddSubtract_AndMismatchedSizesGiveNull()
        {
            Assert.Equal(new double[] { 4, 6 }, (V(1, 2) + V(3, 4)).value);
            Assert.Equal(new double[] { -2, -2 }, (V(1, 2) - V(3, 4)).value);
            // Vectors of different lengths give null for + and −.
            Assert.Null(V(1, 2) + V(3));
            Assert.Null(V(1, 2) - V(3));
        }

        [Fact]
        public void IntVector_DotAndScale()
        {
            // 1·3 + 2·4 = 11.
            Assert.Equal(11, new RIntVector(new[] { 1, 2 }) * new RIntVector(new[] { 3, 4 }));
            RIntVector v = new RIntVector(new[] { 1, -2 });
            Assert.Equal(new[] { -3, 6 }, (v * -3).value);
            Assert.Equal(new[] { 1, -2 }, v.value);
        }
    }
}
