/*
 * Checks the kaneSim dynamics of all five robot types and the RPY and ZYZ angle conversions. The
 * mass-matrix test uses the robot at rest with gravity off, so each torque vector comes only from
 * the commanded acceleration. The gravity test compares an upright arm with a horizontal upper
 * arm. Angles passed to RPY2TR and expected from TR2ZYZ are in degrees.
 */
using System;
using Xunit;

namespace VelnoTo.Tests
{
    public class MyRobotTests
    {
        static readonly string[] Types = { "I3", "I5", "I7", "I0_1", "I0_2" };
        static readonly double[] Zero = new double[6];
        static readonly double[] Pose = { 0.3, 0.8, -0.5, 0.7, 1.1, -0.4 };

        [Fact]
        public void MassMatrix_IsSymmetricWithPositiveDiagonal()
        {
            foreach (string type in Types)
            {
                MyRobot robot = new MyRobot(type);
                double[] bias = robot.kaneSim(Pose, Zero, Zero, false);
                double[][] M = new double[6][];
                for (int j = 0; j < 6; j++)
                {
                    double[] e = new double[6];
                    e[j] = 1;
                    // With zero velocity and no gravity, a unit acceleration of joint j gives
                    // column j of the mass matrix. The checks below require that matrix to be
                    // symmetric with a positive diagonal.
                    M[j] = robot.kaneSim(Pose, Zero, e, false);
                    M[j][j] -= bias[j];
                }
                for (int i = 0; i < 6; i++)
                {
                    Assert.True(M[i][i] > 0, type + " M" + i + i + " = " + M[i][i]);
                    for (int j = 0; j < i; j++)
                    {
                        // The message names the robot type and both indices, so a failure shows
                        // which element disagrees.
                        Assert.True(Math.Abs(M[i][j] - M[j][i]) < 1e-9, type + " M" + i + j + " = " + M[i][j] + ", M" + j + i + " = " + M[j][i]);
                    }
                }
            }
        }

        [Fact]
        public void AtRestWithoutGravity_EveryTorqueIsZero()
        {
            foreach (double torque in new MyRobot("I7").kaneSim(Pose, Zero, Zero, false))
            {
                Assert.Equal(0, torque, 12);
            }
        }

        [Fact]
        public void Gravity_LoadsJoint2OfAHorizontalUpperArmOnly()
        {
            foreach (string type in Types)
            {
                MyRobot robot = new MyRobot(type);
                // q2 = π/2 puts the upper arm horizontal; the all-zero pose is the upright
                // reference.
                double[] horizontal = robot.kaneSim(new[] { 0, Math.PI / 2, 0, 0, 0, 0 }, Zero, Zero, true);
                double[] upright = robot.kaneSim(Zero, Zero, Zero, true);
                Assert.Equal(0, horizontal[0], 9);
                // Joint 1 must get no gravity torque, either with the upper arm horizontal or at a
                // general pose.
                Assert.Equal(0, robot.kaneSim(Pose, Zero, Zero, true)[0], 9);
                // The ratio of 20 allows a small torque in the upright pose but requires a clear
                // gravity load once the arm is horizontal.
                Assert.True(Math.Abs(horizontal[1]) > 20 * Math.Abs(upright[1]), type + ": " + horizontal[1] + " vs " + upright[1]);
            }
        }
        /// <summary>
        /// Rotation about z by an angle in degrees. It is internal so that RMatrixTests can reuse
        /// it.
        /// </summary>
        internal static RMatrix Rz(double deg)
        {
            double c = Math.Cos(deg * Math.PI / 180), s = Math.Sin(deg * Math.PI / 180);
            return new RMatrix(new[,] { { c, -s, 0 }, { s, c, 0 }, { 0, 0, 1 } });
        }

        static RMatrix Ry(double deg)
        {
            double c = Math.Cos(deg * Math.PI / 180), s = Math.Sin(deg * Math.PI / 180);
            return new RMatrix(new[,] { { c, 0, s }, { 0, 1, 0 }, { -s, 0, c } });
        }

        [Fact]
        public void RPY_RoundTripGivesTheAnglesBack()
        {
            // The vector is (rx, ry, rz). With ry = -35, the -sin ry in the existing comment
            // becomes sin 35.
            RMatrix R = MyRobot.RPY2TR(new RDoubleVector(new[] { 20.0, -35.0, 120.0 }));
            // RPY = Rz(rz)·Ry(ry)·Rx(rx)：第三行为 (-sin ry, cos ry sin rx, cos ry cos rx)
            Assert.Equal(Math.Sin(35 * Math.PI / 180), R.value[2, 0], 12);
            Assert.Equal(Math.Cos(35 * Math.PI / 180) * Math.Cos(20 * Math.PI / 180), R.value[2, 2], 12);
            AssertNear(new[] { 20.0, -35.0, 120.0 }, MyRobot.TR2RPY(R).value);
        }

        [Fact]
        public void TR2ZYZ_GivesTheZYZAngles_AndTheirSumWhenZStaysVertical()
        {
            AssertNear(new[] { 30.0, 50.0, -70.0 }, MyRobot.TR2ZYZ(Rz(30) * Ry(50) * Rz(-70)).value);
            // Rz(10)·Rz(30) is Rz(40). With the Y angle at zero only the sum of the two z angles
            // is defined, and the test expects the first angle to be 0 and the third to be 40.
            AssertNear(new[] { 0.0, 0.0, 40.0 }, MyRobot.TR2ZYZ(Rz(10) * Rz(30)).value);
        }

        /// <summary>
        /// Compares element by element to 9 decimal places after checking the lengths. It is
        /// internal for reuse in RMatrixTests.
        /// </summary>
        internal static void AssertNear(double[] expected, double[] actual)
        {
            Assert.Equal(expected.Length, actual.Length);
            for (int i = 0; i < expected.Length; i++)
            {
                Assert.Equal(expected[i], actual[i], 9);
            }
        }
    }
}
