/*
 * Integer counterpart of RDoubleVector, holding an int array and its length with copying
 * constructors, a dot product and scalar multiplication. Both operators build their results from a
 * new zeroed vector and leave their operands untouched.
 */
namespace VelnoTo
{
    public class RIntVector
    {
        public int size;  //Vector维度
        public int[] value; //Vector的值
        //构造函数
        public RIntVector(int m)
        {
            this.size = m;
            this.value = new int[m];
            for (int i = 0; i < m; i++)
            {
                this.value[i] = 0;  //初始值设为0
            }

        }

        public RIntVector(int[] m)
        {
            this.size = m.GetLength(0);
            this.value = new int[this.size];
            for (int i = 0; i < this.size; i++)
            {
                this.value[i] = m[i];
            }
        }

        /// <summary>
        /// 向量点乘
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static int operator *(RIntVector a, RIntVector b)
        {
            int c = 0;
            // Loops over a's length only, so b needs at least a.size elements; large products can
            // wrap around in C#'s default unchecked context.
            for (int i = 0; i < a.size; i++)
            {
                c = c + a.value[i] * b.value[i];
            }
            return c;
        }

        public static RIntVector operator *(RIntVector a, int b)
        {
            RIntVector c = new RIntVector(a.size);
            for (int i = 0; i < a.size; i++)
            {
                c.value[i] = a.value[i] * b;
            }
            return c;
        }

    }
}
