/*
 * Tests MyTrajectory with Vm = 0.5 and Jm = 10 throughout. The profiles checked are zero to Vm, Vm
 * to zero, and zero to zero. For the first two the switch distance is Vm·sqrt(1.5·Vm/Jm) ≈ 0.137,
 * where both branches take sqrt(6·Vm/Jm) ≈ 0.548 s. Also covered are the straight-line distance
 * between two 4×4 poses and the arrays filled by getAVP.
 */
using System;
using System.Linq;
using Xunit;

namespace VelnoTo.Tests
{
    public class MyTrajectoryTests
    {
        readonly MyTrajectory trajectory = new MyTrajectory();

        [Theory]
        [InlineData(0.05)]   //不能达到Vm
        [InlineData(2.0)]    //能达到Vm
        public void ZeroToVmAndVmToZero_RunFromZeroToDistance(double distance)
        {
            double up = trajectory.GetTime_VelZeroToVm(distance, 0.5, 10);
            Assert.Equal(0, trajectory.GetPos_VelZeroToVm(0, distance, 0.5, 10), 9);
            Assert.Equal(distance, trajectory.GetPos_VelZeroToVm(up, distance, 0.5, 10), 9);
            double down = trajectory.GetTime_VelVmToZero(distance, 0.5, 10);
            Assert.Equal(0, trajectory.GetPos_VelVmToZero(0, distance, 0.5, 10), 9);
            Assert.Equal(distance, trajectory.GetPos_VelVmToZero(down, distance, 0.5, 10), 9);
        }

        [Fact]
        public void ZeroToVm_BothBranchesTakeTheSameTimeAtTheSwitchDistance()
        {
            double switchDistance = 0.5 * Math.Sqrt(1.5 * 0.5 / 10);
            // The distance is nudged by 1e-12 to either side of the switch point, and the times
            // must agree to 6 decimals, so no jump occurs where the branch changes.
            Assert.Equal(Math.Sqrt(6 * 0.5 / 10), trajectory.GetTime_VelZeroToVm(switchDistance * (1 - 1e-12), 0.5, 10), 6);
            Assert.Equal(Math.Sqrt(6 * 0.5 / 10), trajectory.GetTime_VelVmToZero(switchDistance * (1 + 1e-12), 0.5, 10), 6);
        }

        [Theory]
        [InlineData(1.0, true)]
        [InlineData(0.1, false)]
        public void ZeroToZero_RunsSymmetricallyFromZeroToDistance(double distance, bool reachesVm)
        {
            Assert.Equal(reachesVm, trajectory.IsAchieveSetSpeed(distance, 0.5, 10));
            double T = trajectory.GetTime_VelZeroToZero(distance, 0.5, 10);
            if (reachesVm)
            {
                // For d = 1: 1/0.5 + sqrt(0.3) = 2 + 0.5477 = 2.5477 s.
                Assert.Equal(distance / 0.5 + Math.Sqrt(6 * 0.5 / 10), T, 9);
            }
            Assert.Equal(0, trajectory.GetPos_VelZeroToZero(0, distance, 0.5, 10), 9);
            // The profile is symmetric, so at T/2 the position is exactly half the distance.
            Assert.Equal(distance / 2, trajectory.GetPos_VelZeroToZero(T / 2, distance, 0.5, 10), 9);
            Assert.Equal(distance, trajectory.GetPos_VelZeroToZero(T, distance, 0.5, 10), 9);
        }

        [Fact]
        public void GetDistance_OfTwoPoses()
        {
            // RMatrix(4) is the 4×4 identity, and column 3 holds the translation. Here the offsets
            // are (3, 4, 0), giving a distance of 5.
            RMatrix start = new RMatrix(4), end = new RMatrix(4);
            start.value[0, 3] = 1; start.value[1, 3] = 1; start.value[2, 3] = 1;
            end.value[0, 3] = 4; end.value[1, 3] = 5; end.value[2, 3] = 1;
            Assert.Equal(5, trajectory.GetDistance(start, end), 12);
        }

        [Fact]
        public void GetAVP_TrapezoidProfile()
        {
            // Vm=1, Am=2, 加加速度a=20: t1=0.1, t2=0.4, 加速段 2t1+t2=0.6 s 走 Vm*0.6/2
            MoveProfile profile = trajectory.getAVP(1, 2, 10, 0.5, 0);
            // The p, v and a arrays must each hold exactly Count samples.
            Assert.Equal(profile.Count, profile.p.Length);
            Assert.Equal(profile.Count, profile.v.Length);
            Assert.Equal(profile.Count, profile.a.Length);
            // Two ramps, each moving Vm·0.6/2 = 0.3, plus 1·0.5, give an end position of 1.1.
            Assert.Equal(2 * 0.3 + 1 * 0.5, profile.p[profile.Count - 1], 6);
            Assert.Equal(0, profile.v[profile.Count - 1], 9);
            Assert.Equal(1, profile.v.Max(), 9);
            Assert.Equal(2, profile.a.Max(), 9);
            // Vm=0.05 < Am*Am/a=0.2: 加速度只到 sqrt(Vm*a)=1, t1=0.05
            MoveProfile low = trajectory.getAVP(0.05, 2, 10, 0.5, 0);
            // Each ramp lasts 2·t1 = 0.1 s and moves 0.05·0.1/2, so the two ramps together move
            // 0.005. Adding 0.05·0.5 gives 0.03.
            Assert.Equal(0.05 * 0.1 + 0.05 * 0.5, low.p[low.Count - 1], 6);
            Assert.Equal(0.05, low.v.Max(), 9);
            Assert.Equal(1, low.a.Max(), 9);
        }
    }
}
