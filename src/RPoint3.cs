/*
 * Plain holder for three double coordinates, stored exactly as passed to the constructor.
 */
namespace VelnoTo
{
    public class RPoint3
    {
        public double pX;
        public double pY;
        public double pZ;

        public RPoint3(double mX, double mY, double mZ)
        {
            this.pX = mX;
            this.pY = mY;
            this.pZ = mZ;
        }
    }
}
