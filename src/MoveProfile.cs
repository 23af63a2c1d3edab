/*
 * Stores speed and acceleration limits, sets jerk to the acceleration limit times ratio, and
 * allocates N-sample acceleration, velocity and position arrays.
 */
namespace VelnoTo
{ 
    public class MoveProfile
    {
        public int Count;
        public double[] a;
        public double[] v;
        public double[] p;
        public double Vm = 0, Am = 0, J = 0;
        public MoveProfile(double vv, double aa, double ratio, int N)
        {
            Am = aa;
            Vm = vv;
            J = Am * ratio;
            Count = N;
            a = new double[N];
            v = new double[N];
            p = new double[N];
        }
    }
}
