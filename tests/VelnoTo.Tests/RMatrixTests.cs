/*
 * Checks RMatrix arithmetic, inverse, determinant, and slicing, joining and replacing of blocks,
 * plus the quaternion helpers. RMatrix(n) is the n×n identity and RMatrix(r, c) is an r×c zero
 * matrix. Positions for subMatrix and MatrixReplace count from 1, while the row or column index of
 * RVectorReplace counts from 0. Refused inputs give null in some cases and an empty matrix in
 * others, as each assertion shows.
 */
using System;
using Xunit;

namespace VelnoTo.Tests
{
    public class RMatrixTests
    {
        static void AssertMatrix(double[,] expected, RMatrix actual)
        {
            // Checks the shape through iRow and iCol first, then every element to 9 decimal
            // places.
            Assert.Equal(expected.GetLength(0), actual.iRow);
            Assert.Equal(expected.GetLength(1), actual.iCol);
            for (int i = 0; i < actual.iRow; i++)
                for (int j = 0; j < actual.iCol; j++)
                    Assert.Equal(expected[i, j], actual.value[i, j], 9);
        }

        [Fact]
        public void MatrixInv_GivesTheInverse_AndThrowsForSingularOrNonSquare()
        {
            // The determinant of A is -43, so A has an inverse and A·A⁻¹ must be the 3×3 identity.
            RMatrix A = new RMatrix(new double[,] { { 0, 7, 2 }, { 3, 6, 1 }, { 2, 5, 3 } });
            AssertMatrix(new RMatrix(3).value, A * A.MatrixInv());
            // Assert.Throws matches the exact type, so both failures must throw Exception itself.
            Assert.Throws<Exception>(() => new RMatrix(new double[,] { { 1, 2 }, { 2, 4 } }).MatrixInv());
            Assert.Throws<Exception>(() => new RMatrix(2, 3).MatrixInv());
        }

        [Fact]
        public void MatrixDet_Of3x3And4x4()
        {
            RMatrix A = new RMatrix(new double[,] { { 2, -3, 1 }, { 2, 0, -1 }, { 1, 4, 5 } });
            // Expanding along the first row: 2·4 + 3·11 + 1·8 = 49. The determinant taken is that
            // of the argument; the receiver is not used, as the 2×3 argument below shows.
            Assert.Equal(49, A.MatrixDet(A), 9);
            RMatrix B = new RMatrix(new double[,] { { 1, 0, 2, -1 }, { 3, 0, 0, 5 }, { 2, 1, 4, -3 }, { 1, 0, 5, 0 } });
            Assert.Equal(30, B.MatrixDet(B), 9);
            Assert.Throws<Exception>(() => A.MatrixDet(new RMatrix(2, 3)));
        }

        [Fact]
        public void MTransposeAndSubMatrix()
        {
            RMatrix A = new RMatrix(new double[,] { { 1, 2, 3 }, { 4, 5, 6 } });
            AssertMatrix(new double[,] { { 1, 4 }, { 2, 5 }, { 3, 6 } }, A.MTranspose());
            // Rows 1–2 and columns 2–3, counted from 1 and inclusive.
            AssertMatrix(new double[,] { { 2, 3 }, { 5, 6 } }, A.subMatrix(1, 2, 2, 3));
        }

        [Fact]
        public void MatrixReplace_PlacesAMatrix_AndRefusesOneTooLargeOrOutOfPlace()
        {
            RMatrix small = new RMatrix(new double[,] { { 7, 8 } });
            AssertMatrix(new double[,] { { 7, 8, 0 }, { 0, 0, 0 } }, small.MatrixReplace(small, new RMatrix(2, 3)));
            // Position (2, 2) counts from 1, so 7 lands in the last row, middle column.
            AssertMatrix(new double[,] { { 0, 0, 0 }, { 0, 7, 8 } }, small.MatrixReplace(small, new RMatrix(2, 3), 2, 2));
            // A source larger than the target gives null without a position and an empty matrix
            // with one.
            Assert.Null(small.MatrixReplace(new RMatrix(3, 3), new RMatrix(2, 3)));
            Assert.True(small.MatrixReplace(new RMatrix(3, 3), new RMatrix(2, 3), 1, 1).IsEmpty);
            // At (2, 3) the 1×2 block would run past the last column. At (0, 1) the row is out of
            // range, because positions start at 1.
            Assert.True(small.MatrixReplace(small, new RMatrix(2, 3), 2, 3).IsEmpty);
            Assert.True(small.MatrixReplace(small, new RMatrix(2, 3), 0, 1).IsEmpty);
        }

        [Fact]
        public void CatMatrix_JoinsSideBySideOrStacked_AndRefusesMismatchedSizes()
        {
            RMatrix A = new RMatrix(new double[,] { { 1, 2 }, { 3, 4 } });
            RMatrix B = new RMatrix(new double[,] { { 5 }, { 6 } });
            // Mode 1 joins side by side and needs equal row counts. Mode 2 stacks and needs equal
            // column counts. Any other mode gives an empty matrix.
            AssertMatrix(new double[,] { { 1, 2, 5 }, { 3, 4, 6 } }, A.catMatrix(1, B));
            AssertMatrix(new double[,] { { 1, 2 }, { 3, 4 }, { 1, 2 }, { 3, 4 } }, A.catMatrix(2, A));
            Assert.True(A.catMatrix(2, B).IsEmpty);
            Assert.True(A.catMatrix(1, B.MTranspose()).IsEmpty);
            Assert.True(A.catMatrix(3, A).IsEmpty);
        }

        [Fact]
        public void RVectorReplace_SetsARowOrAColumn_AndRefusesAWrongSize()
        {
            RDoubleVector v = new RDoubleVector(new double[] { 1, 2 });
            // Here the row or column index counts from 0, so 1 is the second row or column.
            AssertMatrix(new double[,] { { 0, 0 }, { 1, 2 } }, new RMatrix(2, 2).RVectorReplace(v, RType.Row, 1));
            AssertMatrix(new double[,] { { 0, 1 }, { 0, 2 } }, new RMatrix(2, 2).RVectorReplace(v, RType.Col, 1));
            // Without an RType the vector replaces a row.
            AssertMatrix(new double[,] { { 1, 2 }, { 0, 0 } }, new RMatrix(2, 2).RVectorReplace(v, 0));
            // A vector of length 2 cannot fill a row of 3 or a column of 3, so the result is null.
            Assert.Null(new RMatrix(2, 3).RVectorReplace(v, RType.Row, 0));
            Assert.Null(new RMatrix(3, 2).RVectorReplace(v, RType.Col, 0));
            Assert.Null(new RMatrix(2, 3).RVectorReplace(v, 0));
        }

        [Fact]
        public void AddSubtractMultiply_AndMismatchedSizesGiveAnEmptyMatrix()
        {
            RMatrix A = new RMatrix(new double[,] { { 1, 2 }, { 3, 4 } });
            RMatrix B = new RMatrix(new double[,] { { 0, 1 }, { 1, 0 } });
            AssertMatrix(new double[,] { { 1, 3 }, { 4, 4 } }, A + B);
            AssertMatrix(new double[,] { { 1, 1 }, { 2, 4 } }, A - B);
            // A·B swaps A's columns, because B is the 2×2 swap matrix.
            AssertMatrix(new double[,] { { 2, 1 }, { 4, 3 } }, A * B);
            AssertMatrix(new double[,] { { 3 }, { 7 } }, A * new RMatrix(new double[,] { { 1 }, { 1 } }));
            AssertMatrix(new double[,] { { 2, 4 }, { 6, 8 } }, A * 2);
            // The operators above return new matrices and leave A unchanged.
            AssertMatrix(new double[,] { { 1, 2 }, { 3, 4 } }, A);
            Assert.True((A + new RMatrix(2, 3)).IsEmpty);
            Assert.True((A - new RMatrix(3, 2)).IsEmpty);
        }

        [Fact]
        public void Quaternions_AxisAndAngleOfARotation_AndBack()
        {
            // The end pose is a 4×4 identity with Rz(90) written into its top-left corner. The
            // result is the axis (x, y, z) followed by the angle in radians.
            double[] q = new RMatrix(3).RQuaternions(new RMatrix(4), new RMatrix(4).MatrixReplace(MyRobotTests.Rz(90), new RMatrix(4)));
            MyRobotTests.AssertNear(new[] { 0, 0, 1, Math.PI / 2 }, q);
            // RQPos turns the start rotation through the quaternion and must rebuild Rz(90).
            AssertMatrix(MyRobotTests.Rz(90).value, new RMatrix(3).RQPos(new RMatrix(4), q));
            // 3×3 rotations are accepted too. Equal start and end give an angle of 0, and RQPos
            // then returns the start rotation.
            double[] none = new RMatrix(3).RQuaternions(MyRobotTests.Rz(30), MyRobotTests.Rz(30));
            Assert.Equal(0, none[3], 9);
            AssertMatrix(MyRobotTests.Rz(30).value, new RMatrix(3).RQPos(MyRobotTests.Rz(30), none));
        }

        [Fact]
        public void QuaternionsCir_TurnsThroughTheMiddlePoseWhenTheHalvesPassPi()
        {
            // 0° → 100° → 200°：两段之和超过π，整段绕+z转200°而不是绕-z转160°
            double[] q = new RMatrix(3).RQuaternionsCir(new RMatrix(3), MyRobotTests.Rz(100), MyRobotTests.Rz(200));
            // The expected result is the +z axis with 200° in radians, not -z with 160°.
            MyRobotTests.AssertNear(new[] { 0, 0, 1, 200 * Math.PI / 180 }, q);
        }
    }
}
