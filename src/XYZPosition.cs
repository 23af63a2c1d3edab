/*
 * A mutable holder for a three-coordinate position X, Y, Z, set by the only constructor.
 */
using System.Windows.Forms;

namespace VelnoTo
{
    /// <summary>
    /// 记录位置的类（xyz）
    /// </summary>
    public class XYZ
    {
        public double X = 0.0;
        public double Y = 0.0;
        public double Z = 0.0;
        public XYZ(double mX, double mY, double mZ)
        {
            this.X = mX;
            this.Y = mY;
            this.Z = mZ;
        }
    }
}
