/*
 * Wraps a double array with its length and provides the vector arithmetic used alongside RMatrix
 * and XYZ. Constructors copy their input, and every operator and helper returns a new vector, so
 * no operand is ever changed. Size mismatches give null in the cross product and in addition and
 * subtraction. Other loops take their bounds from one operand and expect the other to be at least
 * as long. Interpolation overloads share one formula, start plus (end minus start) times ratio,
 * applied per component.
 */
using System;
using System.Collections.Generic;

namespace VelnoTo
{
    public class RDoubleVector
    {
        /// <summary>
        /// Each loop in this class is bounded by size rather than value.Length, so the two must
        /// stay equal if either field is set directly.
        /// </summary>
        public int size;  //Vector维度
        public double[] value; //Vector的值
        //构造函数
        public RDoubleVector(int m)
        {
            this.size = m;
            this.value = new double[m];
            for (int i = 0; i < m; i++)
            {
                this.value[i] = 0;  //初始值设为0
            }

        }

        /// <summary>
        /// Copies element by element, so later changes to the source array do not reach this
        /// vector.
        /// </summary>
        public RDoubleVector(double[] m)
        {
            this.size = m.GetLength(0);
            this.value = new double[this.size];
            for (int i = 0; i < this.size; i++)
            {
                this.value[i] = m[i];
            }
        }

        /// <summary>
        /// Gives an independent copy: the new vector gets its own array with the same length and
        /// values as rd.
        /// </summary>
        public RDoubleVector(RDoubleVector rd)
        {
            this.size = rd.size;
            this.value = new double[this.size];
            for (int i = 0; i < this.size; i++)
            {
                this.value[i] = rd.value[i];
            }

        }
        /// <summary>
        /// 向量点乘
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static double operator *(RDoubleVector a, RDoubleVector b)
        {
            double c = 0;
            // Runs over a's length only, so b needs at least a.size elements; (1,2,3)·(4,5,6)
            // gives 4+10+18 = 32.
            for (int i = 0; i < a.size; i++)
            {
                c = c + a.value[i] * b.value[i];
            }
            return c;
        }

        public static RDoubleVector operator *(RDoubleVector a, double b)
        {
            // Scales into a fresh vector, leaving a unchanged; (1,-2) times 3 gives (3,-6).
            RDoubleVector c = new RDoubleVector(a.size);
            for (int i = 0; i < a.size; i++)
            {
                c.value[i] = a.value[i] * b;
            }
            return c;
        }

        /// <summary>
        /// 向量叉乘
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static RDoubleVector RCross3(RDoubleVector a, RDoubleVector b)
        {
            // Null rather than an exception, so callers must check the result before using it.
            if (a.size != 3 || b.size != 3)
            {
                return null;
            }
            RDoubleVector r = new RDoubleVector(b.size);
            // Tracing (1,0,0)×(0,1,0): r0 = 0·0−0·1 = 0, r1 = −(1·0−0·0) = 0, r2 = 1·1−0·0 = 1,
            // giving (0,0,1).
            r.value[0] = a.value[1] * b.value[2] - a.value[2] * b.value[1];
            r.value[1] = -(a.value[0] * b.value[2] - a.value[2] * b.value[0]);
            r.value[2] = a.value[0] * b.value[1] - a.value[1] * b.value[0];

            return r;
        }

        public double RNorm()
        {
            double r = 0;
            for (int i = 0; i < this.size; i++)
            {
                r = r + value[i] * value[i];
            }
            // Euclidean length; (3,4) gives √25 = 5, and a zero-length vector gives 0.
            return Math.Sqrt(r);

        }

        /// <summary>
        /// Matrix * Vector
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static RDoubleVector operator *(RMatrix a, RDoubleVector b)
        {
            // Result has one entry per matrix row, each summing iCol products, so a 2×3 matrix
            // times a 3-element vector gives 2 elements.
            RDoubleVector c = new RDoubleVector(a.iRow);
            for (int i = 0; i < c.size; i++)
            {
                for (int j = 0; j < a.iCol; j++)
                {
                    c.value[i] = c.value[i] + a.value[i, j] * b.value[j];
                }
            }
            return c;

        }
        /// <summary>
        /// 获取矩阵的一排或者一列
        /// </summary>
        /// <param name="a"></param>
        /// <param name="k"></param>
        /// <param name="Index"></param>
        /// <returns></returns>
        public RDoubleVector GetRVectorFromRMatrix(RMatrix a, int k, int Index)
        {
            // Index 1 copies row k (length iCol), Index 2 copies column k (length iRow); the
            // vector's own contents are not used.
            RDoubleVector rd = new RDoubleVector(Index == 2 ? a.iRow : a.iCol);
            for (int i = 0; i < rd.size; i++)
            {
                if (Index == 1)
                {
                    rd.value[i] = a.value[k, i];
                }
                else if (Index == 2)
                {
                    rd.value[i] = a.value[i, k];
                }
                else
                {
                    // Reached for any other Index, but only when the result has at least one
                    // element, since the check sits inside the loop.
                    throw new Exception();
                }
            }
            return rd;
        }

        public static RDoubleVector catVector(params RDoubleVector[] vector)
        {
            // A null argument array returns null, while an empty argument list gives a vector of
            // size 0.
            if (vector != null)
            {
                int size = 0;
                List<double> tempData = new List<double>();
                for (int i = 0; i < vector.Length; i++)
                {
                    size = size + vector[i].size;

                    for (int j = 0; j < vector[i].size; j++)
                    {
                        tempData.Add(vector[i].value[j]);
                    }
                }

                // Elements keep argument order: catVector((1,2),(3)) gives (1,2,3).
                RDoubleVector res = new RDoubleVector(size);
                for (int i = 0; i < size; i++)
                {
                    res.value[i] = tempData[i];
                }
                return res;
            }
            else
            {
                return null;
            }

        }


        /// <summary>
        /// m and n are inclusive start and end indices; on (5,6,7,8,9), SplitVector(1,3) gives
        /// (6,7,8).
        /// </summary>
        public RDoubleVector SplitVector(int m, int n)
        {
            RDoubleVector r = new RDoubleVector(n - m + 1);
            for (int i = 0; i <= n - m; i++)
            {
                r.value[i] = this.value[m + i];
            }
            return r;
        }


        public static RDoubleVector operator -(RDoubleVector a, RDoubleVector b)
        {
            // Unequal lengths return null instead of throwing, as in the addition operator below.
            if (a.size != b.size) { return null; }

            RDoubleVector ra = new RDoubleVector(a.size);
            for (int i = 0; i < ra.size; i++)
            {
                ra.value[i] = a.value[i] - b.value[i];
            }

            return ra;
        }

        public static RDoubleVector operator +(RDoubleVector a, RDoubleVector b)
        {
            if (a.size != b.size) { return null; }

            RDoubleVector ra = new RDoubleVector(a.size);
            for (int i = 0; i < ra.size; i++)
            {
                ra.value[i] = a.value[i] + b.value[i];
            }

            return ra;
        }

        public RDoubleVector RMtoBili(RMatrix StartMatrix, RMatrix EndMatrix, double ratio)
        {
            RDoubleVector rd = new RDoubleVector(3);
            for (int i = 0; i < rd.size; i++)
            {
                // Reads column 3 of rows 0 to 2 from each matrix and blends them; ratio 0 yields
                // the start values and 1 the end values.
                rd.value[i] = (EndMatrix.value[i, 3] - StartMatrix.value[i, 3]) * ratio + StartMatrix.value[i, 3];
            }

            return rd;
        }

        public RDoubleVector RMtoBili(RDoubleVector a, RDoubleVector b, double bili)
        {
            RDoubleVector c = new RDoubleVector(a.size);
            for (int i = 0; i < a.size; i++)
            {
                // With a = 2, b = 6 and bili = 0.25: (6−2)·0.25+2 = 3; values outside 0 to 1
                // extrapolate past the endpoints.
                c.value[i] = (b.value[i] - a.value[i]) * bili + a.value[i];
            }
            return c;
        }

        public XYZ RMtoBili(XYZ a, XYZ b, double bili)
        {
            XYZ xyz = new XYZ(0, 0, 0);
            xyz.X = (b.X - a.X) * bili + a.X;
            xyz.Y = (b.Y - a.Y) * bili + a.Y;
            xyz.Z = (b.Z - a.Z) * bili + a.Z;

            return xyz;

        }
    }

}
