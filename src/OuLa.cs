/*
 * A mutable holder for three angles rx, ry and rz, set by the only constructor and writable
 * afterwards.
 */
using System.Windows.Forms;

namespace VelnoTo
{
    /// <summary>
    /// 记录欧拉角的类（rx,ry,rz）
    /// </summary>
    public class OuLa
    {
        public double rx = 0.0;
        public double ry = 0.0;
        public double rz = 0.0;
        public OuLa(double mX, double mY, double mZ)
        {
            this.rx = mX;
            this.ry = mY;
            this.rz = mZ;
        }
    }
}
