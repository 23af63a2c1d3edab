/*
 * A dense double matrix that tracks its own row and column counts and an IsEmpty flag. Arithmetic
 * operators and most helpers allocate a new result, while the MatrixReplace and RVectorReplace
 * helpers write into an existing matrix. Inversion uses Gauss-Jordan elimination with row
 * pivoting, and the determinant uses recursive cofactor expansion. The rotation helpers take the
 * 3x3 part of two orientations, turn their relative rotation into a unit axis and an angle, and
 * can rebuild a rotation from such an axis and angle. warnMessage has an empty body, so failing
 * helpers report only through a null or empty return value.
 */
using System;
using System.Windows.Forms;

namespace VelnoTo
{
	/// <summary>
	/// 矩阵类
	/// </summary>
	public class RMatrix
	{
		public int iRow;
		public int iCol;
		/// <summary>
		/// True when either dimension is zero or less, as set by the constructors.
		/// </summary>
		public bool IsEmpty;
		public double[,] value;
		public void warnMessage(string str)
		{
		}
		/// <summary>
		/// Allocates an m-by-n matrix filled with zeros.
		/// </summary>
		public RMatrix(int m,int n)    //构造一个空矩阵，行列数为m，n
		{
			iRow=m;
			iCol=n;
			if(iRow>0&&iCol>0)
				IsEmpty=false;           //0行0列的为空矩阵
			else                         //非0行列的都不为空矩阵，但不保证是没有0元素数组
				IsEmpty=true;
			value=new double[iRow,iCol];
			for(int i=0;i<iRow;i++)
				for(int j=0;j<iCol;j++)
					value[i,j] = 0;

		}
		/// <summary>
		/// Copies element by element, so later changes to the source array do not reach this
		/// matrix.
		/// </summary>
		public RMatrix(double[,] m)  //有参构造函数，被赋值的双精度数组将成为其属性Value中的block值
		{
			iRow = m.GetLength(0);
			iCol = m.GetLength(1);
			if (iRow > 0 && iCol > 0)
				IsEmpty = false;           //0行0列的为空矩阵
			else                         //非0行列的都不为空矩阵，但不保证是没有0元素数组
				IsEmpty = true;
			value = new double[iRow, iCol];
			for (int i = 0; i < iRow; i++)
				for (int j = 0; j < iCol; j++)
					value[i, j] = m[i, j];
		}

		/// <summary>
		/// Builds the m-by-m identity matrix.
		/// </summary>
		public RMatrix(int m)  //构造为R的n*n单位方阵
		{
			IsEmpty = false;
			iRow = m;
			iCol = m;
			value = new double[m, m];
			for (int i = 0; i < m; i++)
				for (int j = 0; j < m; j++)
					if (i == j)
						value[i, j] = 1;
					else
						value[i, j] = 0;
		}
		/// <summary>
		/// value is left null, so indexing an empty matrix throws.
		/// </summary>
		public RMatrix() //空构造函数，构造一个空矩阵
		{
			iRow = 0;
			iCol = 0;
			IsEmpty = true;
		}
		public int getiRow//提取矩阵行数
		{
			get { return iRow; }
		}
		public int getiCol//提取矩阵列数
		{
			get { return iCol; }
		}
		/// <summary>
		/// Works on a clone of value while building the inverse in R starting from identity, so
		/// this matrix is not modified. Example: [[0,2],[1,0]] swaps rows at j=0 and halves row 1
		/// at j=1, giving [[0,1],[0.5,0]].
		/// </summary>
		public RMatrix MatrixInv( )//通过高斯若尔当消去法矩阵求逆 
		{
			int m = iRow, n = iCol;

			if (m != n)
			{
				throw new Exception("数组维数不匹配");
			}
			RMatrix R = new RMatrix(m, n);
			double[,] Ma = value;
			double[,] MaT = (double[,])Ma.Clone();//中间矩阵中间矩阵
			double[,] Mr=R.value;   			   //得到的逆矩阵
			//对得到的矩阵赋初值单位矩阵
			for (int k = 0; k < n; k++ )
			{
				Mr[k, k] = 1;
			}
			int rowMax, rowCH;    //迭代标识与矩阵变换标识
			for (int j = 0; j < n; j++ )
			{
				double Dv = 0;
				rowCH = rowMax = j;
				// Partial pivoting: picks the row at or below j with the largest |entry| in column
				// j.
				for (int i = j; i < n; i++)
				{
					double cDv = Math.Abs(MaT[i, j]);
					if (Dv < cDv)
					{
						Dv = cDv;
						rowMax = i;
					}
				}
				// A column with no nonzero pivot means the matrix is singular.
				if (Dv == 0)
				{
					throw new Exception("没有逆矩阵");
				}
				if (rowMax != j)  //矩阵变换
				{
					for (int k = 0; k < n; k++)
					{
						double ch = MaT[rowMax, k];
						MaT[rowMax, k] = MaT[rowCH, k];
						MaT[rowCH, k] = ch;
						ch = Mr[rowMax, k];
						Mr[rowMax, k] = Mr[rowCH, k];
						Mr[rowCH, k] = ch;
					}
				}
				for (int k = j + 1; k < n; k++) //使中间矩阵的除最开始构造的单位矩阵以外的主对角元素为‘1’，第一次为MaT[1,1]的情况。
					MaT[j, k] /= MaT[j, j];
				for (int k = 0; k < n; k++) //使得到的逆矩阵的除最开始构造的单位矩阵以外的主对角元素为‘1’，第一次为MaT[1,1]的情况。
					Mr[j, k] /= MaT[j, j];   		
				MaT[j,j] = 1;
				// Eliminates column j from every other row. MaT[i,j] is still needed as the
				// multiplier, so zeroing the column has to wait until after the Mr update.
				for (int k = j + 1; k < n; k++)
				{
					for (int i = 0; i < j; i++)
					{
						MaT[i,k] -= MaT[i,j] * MaT[j,k];
					}
					for (int i = j + 1; i < n; i++)
					{
						MaT[i,k] -= MaT[i,j] * MaT[j,k];
					}
				}
				for (int k = 0; k < n; k++)
				{
					for (int i = 0; i < j; i++)
					{
						Mr[i,k] -= MaT[i,j] * Mr[j,k];
					}
					for (int i = j + 1; i < n; i++)
					{
						Mr[i,k] -= MaT[i,j] * Mr[j,k];
					}
				}
				for (int i = 0; i < n; i++)
					MaT[i,j]=0;
				MaT[j,j]=1;
			}
			return R;
		}
		/// <summary>
		/// Rewrites this matrix in place, putting ones on the main diagonal even when it is not
		/// square.
		/// </summary>
		public void MakeIdentity( )
		{
			for (int i = 0; i < iRow ;i++)
				for (int j = 0 ;j < iCol ;j++)
					if (i==j)
						value[i,j] = 1;
					else
						value[i,j] = 0;
		}
		public static RMatrix operator *(RMatrix a,RMatrix b)//类的乘法,结果不改变传进来的变量
		{
			// Expects a.iCol == b.iRow, and the result is a.iRow by b.iCol.
			RMatrix c=new RMatrix(a.iRow,b.iCol);
			double sum=0;
			for(int i=0;i<a.iRow;i++)
			{
				for(int j=0;j<b.iCol;j++)
				{
					for(int k=0;k<a.iCol;k++)
					{
						sum+=a.value[i,k]*b.value[k,j];
					}
					c.value[i,j]=sum;
					sum=0;
				}
			}
			return c;
		}
		public static RMatrix operator *(RMatrix a, double b)
		{
			RMatrix R = new RMatrix(a.iRow, a.iCol);
			for (int i = 0; i < a.iRow; i++)
			{
				for (int j = 0; j < a.iCol; j++)
				{
					R.value[i, j] = a.value[i, j] * b;

				}
			}
			return R;
		}
		public static RMatrix operator -(RMatrix a,RMatrix b)//类的减法,结果不改变传进来的变量
		{
			// Size mismatches return an empty matrix instead of throwing, so callers must check
			// IsEmpty.
			if (a.iRow != b.iRow || a.iCol != b.iCol)
			{
				return new RMatrix();
			}
			RMatrix R = new RMatrix(a.iRow, a.iCol);
			for (int i = 0;i<R.iRow;i++)
			{
				for (int j = 0; j < R.iCol; j++)
				{
					R.value[i, j] = a.value[i, j] - b.value[i, j];
				}
			}
			return R;
		}
		public static RMatrix operator +(RMatrix a, RMatrix b)//类的加法,结果不改变传进来的变量
		{
			// As with subtraction, mismatched sizes give an empty matrix.
			if (a.iRow != b.iRow || a.iCol != b.iCol)
			{
				return new RMatrix();
			}
			RMatrix R = new RMatrix(a.iRow, a.iCol);
			for (int i = 0; i < R.iRow; i++)
			{
				for (int j = 0; j < R.iCol; j++)
				{
					R.value[i, j] = a.value[i, j] + b.value[i, j];
					
				}
			}
			return R;
		}
		public static RMatrix MatrixSpa(RMatrix Ma,int ai,int aj)//数组去行列式函数
		{
			// Builds the (n-1)x(n-1) minor without row ai and column aj (both 0-based) by copying
			// the four blocks around them.
			int m = Ma.iRow, n = Ma.iCol;

			if(m!=n)
			{
				throw new Exception("数组维数不匹配");
			}
			int kw = n - 1;
			RMatrix R = new RMatrix(kw, kw);
			double[,] Mb=Ma.value;
			double[,] Mr=R.value;
			for(int i=0;i<ai;i++)
				for (int j=0;j<aj;j++)
					Mr[i, j] = Mb[i, j];
			for(int i = ai; i < kw; i++)
				for (int j = aj; j < kw; j++)
					Mr[i, j] = Mb[i + 1, j + 1];
			for (int i = 0; i < ai; i++)
				for (int j = aj; j < kw; j++)
					Mr[i, j] = Mb[i, j + 1];
			for (int i = ai; i < kw; i++)
				for (int j = 0; j < aj; j++)
					Mr[i, j] = Mb[i + 1, j];
			// Negating one column negates the minor's determinant, which folds the cofactor sign
			// (-1)^(ai+aj) into the returned matrix.
			if((ai+aj)%2!=0)
				for(int i=0;i<kw;i++)
					Mr[i, 0] = -Mr[i, 0];
			return R;
		}
		public double MatrixDet(RMatrix Ma)//矩阵行列式
		{
			// Expands along row 1 (the second row) recursively. For [[a,b],[c,d]] this gives
			// c*(-b) + d*a = ad - bc.
			int m = Ma.iRow, n = Ma.iCol;
			if (m != n)
			{
				throw new Exception("数组维数不匹配");
			}
			double [,]Mb=Ma.value;
			if(n==1)
				return Mb[0,0];
			double sum=0;
			for (int i=0;i<n;i++)
			{
				sum+=(Mb[1, i] * MatrixDet(MatrixSpa(Ma,1,i)));
			}
			return sum;
		}
		public RMatrix MTranspose()            //矩阵转置（不改变传进来的变量）
		{
			int m = iRow, n = iCol;
			RMatrix R = new RMatrix(n, m);
			for (int i = 0; i < n; i++)
			{
				for (int j = 0; j < m; j++)
				{
					R.value[i, j] = value[j, i];
				}
			}
			return R;
		}
		public RMatrix subMatrix(int m,int n,int s,int t)    //提取块矩阵函数
		{
			// The bounds are 1-based and inclusive: rows m..s and columns n..t. subMatrix(1,1,3,3)
			// on a 4x4 returns the top-left 3x3.
			int sr = s - m + 1, sw = t - n + 1;
			RMatrix R = new RMatrix(sr, sw);
			for (int i = 0; i < sr; i++)
			{
				for (int j = 0; j < sw; j++)
				{
					R.value[i, j] = value[m - 1 + i, n - 1 + j];
					
				}
			}
			return R;
		}
		public RMatrix MatrixReplace(RMatrix a, RMatrix b)    //数组放置函数，用a替换b
		{
			// Writes a into the top-left of b in place and returns b. It returns null if a does
			// not fit.
			if (a.iCol > b.iCol || a.iRow > b.iRow)
			{
				warnMessage("高维数组无法替换低维数组。");
				return null;
			}
			for (int i = 0; i < a.iRow; i++)
			{
				for (int j = 0; j < a.iCol; j++)
				{
					b.value[i, j] = a.value[i, j];
				}
			}
			return b;
		}
		public RMatrix MatrixReplace(RMatrix a, RMatrix b,int m,int n)//数组放置函数，用a替换b，其中a矩阵从b的第m行n列开始放在b中
		{
			// m and n are 1-based start positions in b. A bad size or position returns an empty
			// matrix and leaves b unchanged.
			if (a.iCol > b.iCol || a.iRow > b.iRow)
			{
				warnMessage("高维数组无法替换低维数组。");
				return new RMatrix();

			}
			if (m + a.iRow > b.iRow + 1 || n + a.iCol > b.iCol + 1 || m < 1 || n < 1)
			{
				warnMessage("位置无效，请重新考虑。");
				return new RMatrix();
			}
			for (int i = 0; i < a.iRow; i++)
			{
				for (int j = 0; j < a.iCol; j++)
				{
					b.value[ i+m-1,j+n-1 ] = a.value[ i,j ];
				}
			}
			return b;
		}
		public RMatrix RVectorReplace(RDoubleVector a,RType type,int Index)      //向量放置函数，用在根据数据块构造矩阵时
		{
			// Writes the vector into row or column Index (0-based) of this matrix in place and
			// returns this. A length mismatch returns null.
			if (type == RType.Row)
			{
				if (iCol != a.size)
				{
					warnMessage("大小不匹配！");
					return null;
				}
				for (int i = 0; i < a.size; i++)
				{
					value[Index, i] = a.value[i];
				}
			}
			else if (type == RType.Col)
			{
				if (iRow != a.size)
				{
					warnMessage("大小不匹配！");
					return null;
				}
				for (int i = 0; i < a.size; i++)
				{
					value[i, Index] = a.value[i];
				}
			}
			else
			{
				warnMessage("请输入合适的位置！");
				return null;
			}
			return this;
		}
		public RMatrix RVectorReplace(RDoubleVector a ,int m)    //用向量的值替换矩阵对应行的值行替换
		{
			// Overwrites row m (0-based) in place.
			if (iCol != a.size)
			{
				warnMessage("大小不匹配！");
				return null;
			}
			for (int i = 0; i < iCol; i++)
			{
				value[m, i] = a.value[i];
			}
			return this;
		}
		/// <summary>
        /// 矩阵拼接函数
        /// </summary>
        /// <param name="n"> n=1时列拼接，n=2时行拼接</param>
        /// <param name="a">被操作的数值</param>
        /// <returns>返回一个含新矩阵的矩阵类</returns>
		public RMatrix catMatrix (int n,RMatrix a)    //矩阵拼接函数
		{
			// n=1 puts a to the right of this matrix and n=2 puts it below. Each case needs the
			// matching dimension to agree, and otherwise an empty matrix is returned.
			int m,i,j,k;
			if (n == 1)
			{         //如果是最初的构造的单位矩阵，第一步由于没有初值所以m，n很大为0，就会出现两个矩阵行数不相等而导致程序报错的情况
				m = a.iRow;
				if (m != iRow)
				{
					warnMessage("两矩阵行数不一致，不能横向拼接！");
					return new RMatrix();
				}
				int w = a.iCol + iCol;
				RMatrix R = new RMatrix(m, w);
				for (i = 0; i < iRow; i++)
				{
					for(j = 0; j < iCol; j++)
					{
						R.value[i, j] = value[i, j];  
					}
					for (k = iCol; k < w;k++)
					{
						R.value[i,k]=a.value[i,k-iCol];
					}
				}
				return R;
			}
			else if (n == 2)
			{
				int w = a.iCol;
				if (w != iCol)
				{
					warnMessage("两矩阵列数不一致，不能纵向拼接！");
					return new RMatrix();
				}
				m = a.iRow + iRow;
				RMatrix R = new RMatrix(m, w);
				for (i = 0; i < iRow; i++ )
				{
					for (j = 0; j < iCol; j++ )
					{
						R.value[i, j] = value[i, j];
					}
				}
				for (i = iRow; i < m; i++ )
				{
					for (j = 0; j < w;j++)
					{
						R.value[i, j] =a.value[ i-iRow,j ];
					}
				}
				return R;
			}
			else
			{
				warnMessage("没指定拼接方式，两矩阵不能拼接！");
				return new RMatrix();
			}
		}
		public double[] RQuaternions(RMatrix a, RMatrix b)//求四元数
		{
			double[] Q = new double[4];
			// Accepts only 3x3 or 4x4 square inputs. Other sizes return four zeros.
			if (a.iRow != a.iCol || b.iRow != b.iCol || a.iRow > 4 || a.iRow < 3 || b.iRow > 4 || b.iRow < 3)
			{
				warnMessage("传入的参数格式不正确！");
				return Q;
			}
			RMatrix C1, C2;
			if (a.iRow == 4 && b.iRow == 4)
			{
				C1 = a.subMatrix(1, 1, 3, 3);
				C2 = b.subMatrix(1, 1, 3, 3);
			}
			else
			{
				C1 = a;
				C2 = b;
			}
			// The rotation from a to b, expressed in a's frame.
			RMatrix C = C1.MatrixInv() * C2;
			// Half of the Z-Y-X Euler angles of C, for the standard half-angle quaternion formulas
			// below.
			double lau = Math.Atan2(C.value[1, 0], C.value[0, 0]) / 2;
			double mou = Math.Atan2(-C.value[2, 0], Math.Sqrt(C.value[0, 0] * C.value[0, 0] + C.value[1, 0] * C.value[1, 0])) / 2;
			double yu = Math.Atan2(C.value[2, 1], C.value[2, 2]) / 2;
			// t is the quaternion's scalar part, cos(angle/2), and c is sin(angle/2), used to
			// scale the vector part to a unit axis.
			double t = Math.Cos(lau) * Math.Cos(mou) * Math.Cos(yu) + Math.Sin(lau) * Math.Sin(mou) * Math.Sin(yu);
			double c = Math.Sqrt(1 - t * t);
			// Equal orientations give t=1. Forcing c to 1 makes the result [0,0,0,0] instead of a
			// division by zero.
			if (c == 0)
				c = 1;          //两姿态相同：转角为0，转轴为零向量
			Q[0] = (Math.Cos(lau) * Math.Cos(mou) * Math.Sin(yu) - Math.Sin(lau) * Math.Sin(mou) * Math.Cos(yu)) / c;
			Q[1] = (Math.Cos(lau) * Math.Sin(mou) * Math.Cos(yu) + Math.Sin(lau) * Math.Cos(mou) * Math.Sin(yu)) / c;
			Q[2] = (Math.Sin(lau) * Math.Cos(mou) * Math.Cos(yu) - Math.Cos(lau) * Math.Sin(mou) * Math.Sin(yu)) / c;
			// Returns [axis x, axis y, axis z, rotation angle].
			Q[3] = (Math.Acos(t)) * 2;
			return Q;
		}
		public double[] RQuaternionsCir(RMatrix a, RMatrix b, RMatrix c)   //圆弧
		{
			// Builds axis-angle pairs for a to b, b to c and a to c.
			double[] N1T1 = RQuaternions(a, b);           //获得绕当前矩阵轴的转动，点1
			double[] N2T2 = RQuaternions(b, c);      // 获得绕终点矩阵轴的转动，点3
			double[] N3T3 = RQuaternions(a, c);      // 获得绕当前矩阵到终点矩阵轴的转动，点1⇒点3
			// When the two legs through b together turn more than pi, the direct a-to-c result is
			// replaced by the reversed axis with the summed angle, so the returned turn covers the
			// angle of both legs.
			if (N1T1[3] + N2T2[3] > Math.PI)
			{
				N3T3[0] = -N3T3[0];
				N3T3[1] = -N3T3[1];
				N3T3[2] = -N3T3[2];
				N3T3[3] = N1T1[3] + N2T2[3];
			}
			return N3T3;
		}
		public RMatrix RQPos(RMatrix R1, double[] NT)   //获得通过四元数归算的位置矩阵
		{
			RMatrix Q = new RMatrix(3, 3);
			// Only the 3x3 rotation part is used, so the result is always 3x3 and carries no
			// translation.
			if (R1.iRow == 4 || R1.iCol == 4)
			{
				R1 = R1.subMatrix(1, 1, 3, 3);
			}
			double cosT = Math.Cos(NT[3]);
			double sinT= Math.Sin(NT[3]);
			// The standard axis-angle (Rodrigues) rotation matrix for unit axis NT[0..2] and angle
			// NT[3].
			Q.value[0, 0] = NT[0] * NT[0] * (1 - cosT) + cosT;
			Q.value[0, 1] = NT[1] * NT[0] * (1 - cosT) - NT[2] * sinT;
			Q.value[0, 2] = NT[2] * NT[0] * (1 - cosT) + NT[1] * sinT;
			Q.value[1, 0] = NT[0] * NT[1] * (1 - cosT) + NT[2] * sinT;
			Q.value[1, 1] = NT[1] * NT[1] * (1 - cosT) + cosT;
			Q.value[1, 2] = NT[2] * NT[1] * (1 - cosT) - NT[0] * sinT;
			Q.value[2, 0] = NT[0] * NT[2] * (1 - cosT) - NT[1] * sinT;
			Q.value[2, 1] = NT[1] * NT[2] * (1 - cosT) + NT[0] * sinT;
			Q.value[2, 2] = NT[2] * NT[2] * (1 - cosT) + cosT;
			// Applying the turn in R1's own frame undoes RQuaternions: RQPos(a, RQuaternions(a,b))
			// gives b's rotation, and smaller angles give intermediate orientations.
			return R1*Q;
		}
	}

}
