using System;

namespace VelnoTo
{
    public class MyRobot
    {

        public string name;
        public int m_iDof;
        public int[] MaxLimit;
        public int[] MinLimit;
        public double[] d;
        public double[] a;
        public double[] alpha;
        public double[] theta;
        /// <summary>
        /// Six rows, one per link, each laid out as Ixx, Ixy, Ixz, Iyy, Iyz, Izz in the order
        /// kaneSim unpacks them. The static DOF is already 6 here because static initializers
        /// finish before any instance is created. The rows themselves stay null until the string
        /// constructor assigns them.
        /// </summary>
        public double[][] I = new double[DOF][];
        public char[] cType;
        /// <summary>
        /// a2, a3, d2, d5 and d6 are the lengths and offsets kaneSim uses as lever arms; l1 and l2
        /// are copied into the tool centroid tcy and tcz.
        /// </summary>
        public double a1, a2, a3, d1, d2, d5, d6, l1, l2;
        /// <summary>
        /// Mt is the tool mass and tcx, tcy, tcz its centroid; the string constructor adds Mt into
        /// M6 and uses the centroid for cX6, cY6 and the Mt·tcz term of cZ6.
        /// </summary>
        public double Mt, tcx, tcy, tcz;
        /// <summary>
        /// Each Mi is paired with cXi, cYi, cZi as a link's mass and centroid offsets, which
        /// kaneSim combines with that link's angular rates inside the Mi·(…) force terms.
        /// </summary>
        public double M1, cX1, cY1, cZ1;
        public double M2, cX2, cY2, cZ2;
        public double M3, cX3, cY3, cZ3;
        public double M4, cX4, cY4, cZ4;
        public double M5, cX5, cY5, cZ5;
        public double M6, cX6, cY6, cZ6;
        public double Ratio1, Ratio2, Ratio3, Ratio4, Ratio5, Ratio6;
        public static int DOF = 6;
        /// <summary>
        /// Static, so all instances share one status string, starting as "Stop".
        /// </summary>
        public static string RobotStatus = "Stop";
        /// <summary>
        /// Sizes the per-joint DH, limit and type arrays by iDof, all left at their default zero
        /// values. No masses, lengths or inertia rows are set, so kaneSim can't use an instance
        /// built this way.
        /// </summary>
        public MyRobot(int iDof)
        {
            m_iDof = iDof;
            MaxLimit = new int[iDof];
            MinLimit = new int[iDof];
            d = new double[iDof];
            a = new double[iDof];
            alpha = new double[iDof];
            theta = new double[iDof];
            cType = new char[iDof];
        }
        public MyRobot(string Type)
        {
            if (Type == "I3")
            {
                a2 = 0.252; a3 = 0.246; d1 = 0.1375; d2 = 0.112; d5 = 0.1025; d6 = 0.094; l1 = 0.1; l2 = 0.05;
                // The tool centroid sits at tcy = l1 = 0.1 and tcz = l2 = 0.05 in every model.
                Mt = 3; tcx = 0; tcy = l1; tcz = l2;
                M1 = 3.9000; cX1 = 0; cY1 = 0.006; cZ1 = 0.004;
                M2 = 6.9736; cX2 = 0.125; cY2 = 0; cZ2 = 0.027;
                M3 = 2.504; cX3 = 0.173; cY3 = 0; cZ3 = 0.095;
                M4 = 1.62; cX4 = 0; cY4 = 0.0025; cZ4 = 0;
                M5 = 1.62; cX5 = 0; cY5 = 0.0025; cZ5 = 0;
                // M6 adds 0.4 to the tool mass, and cZ6 is a fixed term plus Mt·tcz, divided by
                // M6. For I3: −(0.094 − 0.025)·(0.4·0.4/0.5) = −0.02208, plus 3·0.05 = 0.15, gives
                // 0.12792; divided by M6 = 3.4, cZ6 ≈ 0.0376.
                M6 = 0.4 + Mt; cX6 = tcx; cY6 = tcy; cZ6 = (-(d6 - 0.025) * (0.4 * 0.4 / 0.5) + Mt * tcz) / M6;
                // Each row holds Ixx, Ixy, Ixz, Iyy, Iyz, Izz for one link, the order kaneSim
                // reads, and is newly allocated per instance.
                I[0] = new double[] { 0.007, 0, 0, 0.007, 0.0036, 0.0040 };
                I[1] = new double[] { 0.011, 0, 0.0036, 0.107, 0.0036, 0.099 };
                I[2] = new double[] { 0.025, 0, 0.041, 0.100, 0.002, 0.076 };
                I[3] = new double[] { 0.0031, 0, 0, 0.0012, 0.001, 0.003 };
                I[4] = new double[] { 0.0031, 0, 0, 0.0012, 0.001, 0.003 };
                I[5] = new double[] { 0.0121, 0.0001, 0, 0.0259, -0.0019, 0.0271 };
                Ratio1 = 81; Ratio2 = 81; Ratio3 = 81; Ratio4 = 101; Ratio5 = 101; Ratio6 = 101;
            }
            else if (Type == "I5")
            {
                a2 = 0.408; a3 = 0.376; d1 = 0.0985; d2 = 0.1215; d5 = 0.1025; d6 = 0.094; l1 = 0.1; l2 = 0.05;
                Mt = 5; tcx = 0; tcy = l1; tcz = l2;
                M1 = 5.05; cX1 = 0.0; cY1 = 0.0038; cZ1 = 0.0006;
                M2 = 11.28; cX2 = 0.204; cY2 = 0; cZ2 = 0.0196;
                M3 = 2.88; cX3 = 0.2699; cY3 = 0; cZ3 = 0.0992;
                M4 = 1.62; cX4 = 0; cY4 = -0.0997; cZ4 = -0.0780;
                M5 = 1.62; cX5 = 0; cY5 = -0.0028; cZ5 = -0.0030;
                // Here M6 adds 0.5 to Mt, so M6 = 5.5 and cZ6 = (−0.02208 + 5·0.05)/5.5 ≈ 0.0414.
                M6 = 0.5 + Mt; cX6 = tcx; cY6 = tcy; cZ6 = (-(d6 - 0.025) * (0.4 * 0.4 / 0.5) + Mt * tcz) / M6;
                I[0] = new double[] { 0.0148, 0, 0, 0.0143, 0, 0.0095 };
                I[1] = new double[] { 0.0305, 0, 0, 0.4505, 0, 0.4400 };
                I[2] = new double[] { 0.0033, 0, 0, 0.0575, 0, 0.0565 };
                I[3] = new double[] { 0.0023, 0, 0, 0.0013, 0, 0.0022 };
                I[4] = new double[] { 0.0023, 0, 0, 0.0013, 0, 0.0022 };
                I[5] = new double[] { 0.0190, 0.0002, 0, 0.0408, 0.0030, 0.0427 };
                Ratio1 = 121; Ratio2 = 121; Ratio3 = 121; Ratio4 = 101; Ratio5 = 101; Ratio6 = 101;
            }
            else if (Type == "I7")
            {
                a2 = 0.495; a3 = 0.375; d1 = 0.1500; d2 = 0.166; d5 = 0.1025; d6 = 0.094; l1 = 0.1; l2 = 0.05;
                Mt = 7; tcx = 0; tcy = l1; tcz = l2;
                M1 = 8.8480; cX1 = 0; cY1 = 0.0176; cZ1 = -0.0259;
                M2 = 17.197; cX2 = 0.1953; cY2 = 0.0001; cZ2 = 0.0752;
                M3 = 2.9000; cX3 = 0.2649; cY3 = 0; cZ3 = 0.0992;
                M4 = 1.6200; cX4 = 0; cY4 = 0.0250; cZ4 = 0;
                M5 = 1.6200; cX5 = 0; cY5 = -0.0250; cZ5 = 0;
                M6 = 0.5 + Mt; cX6 = tcx; cY6 = tcy; cZ6 = (-(d6 - 0.025) * (0.4 * 0.4 / 0.5) + Mt * tcz) / M6;
                I[0] = new double[] { 0.0446, 0, 0, 0.0419, 0.0036, 0.0398 };
                I[1] = new double[] { 0.0428, 0, 0.0037, 0.0456, 0, 0.0407 };
                I[2] = new double[] { 0.0008, 0, 0.0001, 0.0009, 0, 0.0012 };
                I[3] = new double[] { 0.0030, 0, 0, 0.0012, 0.0001, 0.0029 };
                I[4] = new double[] { 0.0030, 0, 0, 0.0012, 0.0001, 0.0029 };
                I[5] = new double[] { 0.0260, 0.0002, 0, 0.0556, -0.0041, 0.0582 };
                Ratio1 = 81; Ratio2 = 81; Ratio3 = 81; Ratio4 = 101; Ratio5 = 101; Ratio6 = 101;
            }
            else if (Type == "I0_1")
            {
                a2 = 0.595; a3 = 0.48; d1 = 0.1500; d2 = 0.1885; d5 = 0.125; d6 = 0.1015; l1 = 0.1; l2 = 0.05;
                Mt = 10; tcx = 0; tcy = l1; tcz = l2;
                M1 = 8.8480; cX1 = 0; cY1 = 0.0176; cZ1 = -0.0259;
                M2 = 17.9860; cX2 = 0.2422; cY2 = 0.0001; cZ2 = -0.0211;
                M3 = 4.4560; cX3 = 0.3655; cY3 = 0; cZ3 = 0.1177;
                M4 = 2.8820; cX4 = 0; cY4 = 0.0090; cZ4 = -0.0078;
                M5 = 2.8820; cX5 = 0; cY5 = 0.0090; cZ5 = -0.0078;
                M6 = 0.45 + Mt; cX6 = tcx; cY6 = tcy; cZ6 = (-(d6 - 0.025) * (0.4 * 0.4 / 0.5) + Mt * tcz) / M6;
                I[0] = new double[] { 0.0446, 0, 0, 0.0419, 0.0036, 0.0398 };
                I[1] = new double[] { 0.0419, 0, 0.0036, 0.0446, 0, 0.0398 };
                I[2] = new double[] { 0.0008, 0, 0.0001, 0.0010, 0, 0.0012 };
                I[3] = new double[] { 0.0075, 0, 0, 0.0052, 0.0002, 0.0071 };
                I[4] = new double[] { 0.0075, 0, 0, 0.0052, -0.0002, 0.0071 };
                I[5] = new double[] { 0.0363, 0.0003, 0, 0.0778, 0.0057, 0.0814 };
                Ratio1 = 101; Ratio2 = 101; Ratio3 = 101; Ratio4 = 81; Ratio5 = 81; Ratio6 = 81;
            }
            else if (Type == "I0_2")
            {
                // Assigns exactly the same values as the I0_1 branch, so both strings yield
                // identical parameters.
                a2 = 0.595; a3 = 0.48; d1 = 0.1500; d2 = 0.1885; d5 = 0.125; d6 = 0.1015; l1 = 0.1; l2 = 0.05;
                Mt = 10; tcx = 0; tcy = l1; tcz = l2;
                M1 = 8.8480; cX1 = 0; cY1 = 0.0176; cZ1 = -0.0259;
                M2 = 17.9860; cX2 = 0.2422; cY2 = 0.0001; cZ2 = -0.0211;
                M3 = 4.4560; cX3 = 0.3655; cY3 = 0; cZ3 = 0.1177;
                M4 = 2.8820; cX4 = 0; cY4 = 0.0090; cZ4 = -0.0078;
                M5 = 2.8820; cX5 = 0; cY5 = 0.0090; cZ5 = -0.0078;
                M6 = 0.45 + Mt; cX6 = tcx; cY6 = tcy; cZ6 = (-(d6 - 0.025) * (0.4 * 0.4 / 0.5) + Mt * tcz) / M6;
                I[0] = new double[] { 0.0446, 0, 0, 0.0419, 0.0036, 0.0398 };
                I[1] = new double[] { 0.0419, 0, 0.0036, 0.0446, 0, 0.0398 };
                I[2] = new double[] { 0.0008, 0, 0.0001, 0.0010, 0, 0.0012 };
                I[3] = new double[] { 0.0075, 0, 0, 0.0052, 0.0002, 0.0071 };
                I[4] = new double[] { 0.0075, 0, 0, 0.0052, -0.0002, 0.0071 };
                I[5] = new double[] { 0.0363, 0.0003, 0, 0.0778, 0.0057, 0.0814 };
                Ratio1 = 101; Ratio2 = 101; Ratio3 = 101; Ratio4 = 81; Ratio5 = 81; Ratio6 = 81;
            }
        }
        public MyRobot()
        {
            m_iDof = 0;
            d = a = alpha = theta = null;
            MaxLimit = MinLimit = null;
        }
        /// <summary>
        /// Decomposes a rotation matrix into roll, pitch and yaw in degrees, inverting RPY2TR while
        /// pitch stays strictly between −90° and 90°. Only the first column and the last row of
        /// RotN are read.
        /// </summary>
        public static RDoubleVector TR2RPY(RMatrix RotN)
        {
            double alfa;
            double beta;
            double yta;
            // Yaw comes from the first column: a 90° turn about z has r00 = 0 and r10 = 1, so alfa
            // = Atan2(1, 0) = 90°.
            alfa = Math.Atan2(RotN.value[1, 0], RotN.value[0, 0]);
            // The second argument is a square root and never negative, so beta stays within −90°
            // to 90°; when r00 and r10 are both 0, alfa falls back to Atan2(0, 0) = 0.
            beta = Math.Atan2(-RotN.value[2, 0], Math.Sqrt(RotN.value[0, 0] * RotN.value[0, 0] + RotN.value[1, 0] * RotN.value[1, 0]));
            yta = Math.Atan2(RotN.value[2, 1], RotN.value[2, 2]);
            // Returned as roll, pitch, yaw, the same order RPY2TR reads.
            return new RDoubleVector(new double[] { yta * 180.0 / Math.PI, beta * 180.0 / Math.PI, alfa * 180.0 / Math.PI });
        }
        /// <summary>
        /// Builds Rz(yaw)·Ry(pitch)·Rx(roll) from degrees given as roll, pitch, yaw. Passing the
        /// result to TR2RPY gives the angles back while pitch lies strictly within ±90° and roll
        /// and yaw within ±180°.
        /// </summary>
        public static RMatrix RPY2TR(RDoubleVector RPY)
        {
            RMatrix ResultMatrix = new RMatrix(3, 3);
            double yta = RPY.value[0] * Math.PI / 180.0;
            double beta = RPY.value[1] * Math.PI / 180.0;
            double alfa = RPY.value[2] * Math.PI / 180.0;
            ResultMatrix.value[0, 0] = Math.Cos(alfa) * Math.Cos(beta);
            ResultMatrix.value[0, 1] = Math.Cos(alfa) * Math.Sin(beta) * Math.Sin(yta) - Math.Sin(alfa) * Math.Cos(yta);
            ResultMatrix.value[0, 2] = Math.Cos(alfa) * Math.Sin(beta) * Math.Cos(yta) + Math.Sin(alfa) * Math.Sin(yta);
            ResultMatrix.value[1, 0] = Math.Sin(alfa) * Math.Cos(beta);
            ResultMatrix.value[1, 1] = Math.Sin(alfa) * Math.Sin(beta) * Math.Sin(yta) + Math.Cos(alfa) * Math.Cos(yta);
            ResultMatrix.value[1, 2] = Math.Sin(alfa) * Math.Sin(beta) * Math.Cos(yta) - Math.Cos(alfa) * Math.Sin(yta);
            ResultMatrix.value[2, 0] = -Math.Sin(beta);
            ResultMatrix.value[2, 1] = Math.Cos(beta) * Math.Sin(yta);
            ResultMatrix.value[2, 2] = Math.Cos(beta) * Math.Cos(yta);
            return ResultMatrix;
        }
        static double d4 = 0;
        /// <summary>
        /// Extracts Z-Y-Z Euler angles from the rotation part of T and returns them in degrees.
        /// </summary>
        public static RDoubleVector TR2ZYZ(RMatrix T)
        {
            RDoubleVector v = new RDoubleVector(3);
            // Below this tolerance r02 and r12 count as zero, meaning the third column lies almost
            // along ±z.
            double error = 1e-8;
            double s1 = 0;
            double c1 = 1;
            // In this case the first angle is undefined, so it is fixed at 0 with s1 = 0 and c1 =
            // 1, and the whole turn about z lands in the third angle. For a pure 30° turn about z,
            // r10 = 0.5 and r11 ≈ 0.866 give 30°, and the middle angle is Atan2(0, 1) = 0.
            if (Math.Abs(T.value[0, 2]) < error && Math.Abs(T.value[1, 2]) < error)
            {
                v.value[0] = 0.0;
                v.value[1] = Math.Atan2(c1 * T.value[0, 2] + s1 * T.value[1, 2], T.value[2, 2]);
                v.value[2] = Math.Atan2(-s1 * T.value[0, 0] + c1 * T.value[1, 0], -s1 * T.value[0, 1] + c1 * T.value[1, 1]);
            }
            else
            {
                // With phi = Atan2(r12, r02), cos(phi)·r02 + sin(phi)·r12 equals √(r02² + r12²),
                // so the middle angle below is never negative and lies within 0° to 180°.
                v.value[0] = Math.Atan2(T.value[1, 2], T.value[0, 2]);
                s1 = Math.Sin(v.value[0]);
                c1 = Math.Cos(v.value[0]);
                v.value[1] = Math.Atan2(c1 * T.value[0, 2] + s1 * T.value[1, 2], T.value[2, 2]);
                v.value[2] = Math.Atan2(-s1 * T.value[0, 0] + c1 * T.value[1, 0], -s1 * T.value[0, 1] + c1 * T.value[1, 1]);
            }
            // Conversion from radians happens only after all three angles are found, because s1
            // and c1 need the first angle in radians.
            v.value[0] = v.value[0] * 180.0 / Math.PI;
            v.value[1] = v.value[1] * 180.0 / Math.PI;
            v.value[2] = v.value[2] * 180.0 / Math.PI;
            return v;
        }
        /// <summary>
        /// Returns a newly constructed 7-by-4 RMatrix without assigning any entry, so its contents
        /// are whatever the RMatrix constructor leaves.
        /// </summary>
        public static RMatrix GetDH()
        {
            RMatrix ResultMatrix = new RMatrix(7, 4);
            return ResultMatrix;
        }
        public double[] kaneSim(double[] q, double[] qd, double[] qdd, bool Gravity)
        {
            double g;
            // g appears only in t47 and t49, so with Gravity false the result keeps just the
            // inertial and velocity-dependent terms.
            if (Gravity)
                g = 9.81;
            else
                g = 0;
            double q1d = qd[0];
            double q2d = qd[1];
            double q3d = qd[2];
            double q4d = qd[3];
            double q5d = qd[4];
            double q6d = qd[5];
            double q1dd = qdd[0];
            double q2dd = qdd[1];
            double q3dd = qdd[2];
            double q4dd = qdd[3];
            double q5dd = qdd[4];
            double q6dd = qdd[5];
            double Ixx1 = I[0][0],
    Ixy1 = I[0][1],
    Ixz1 = I[0][2],
    Iyy1 = I[0][3],
    Iyz1 = I[0][4],
    Izz1 = I[0][5],
    Ixx2 = I[1][0],
    Ixy2 = I[1][1],
    Ixz2 = I[1][2],
    Iyy2 = I[1][3],
    Iyz2 = I[1][4],
    Izz2 = I[1][5],
    Ixx3 = I[2][0],
    Ixy3 = I[2][1],
    Ixz3 = I[2][2],
    Iyy3 = I[2][3],
    Iyz3 = I[2][4],
    Izz3 = I[2][5],
    Ixx4 = I[3][0],
    Ixy4 = I[3][1],
    Ixz4 = I[3][2],
    Iyy4 = I[3][3],
    Iyz4 = I[3][4],
    Izz4 = I[3][5],
    Ixx5 = I[4][0],
    Ixy5 = I[4][1],
    Ixz5 = I[4][2],
    Iyy5 = I[4][3],
    Iyz5 = I[4][4],
    Izz5 = I[4][5],
    Ixx6 = I[5][0],
    Ixy6 = I[5][1],
    Ixz6 = I[5][2],
    Iyy6 = I[5][3],
    Iyz6 = I[5][4],
    Izz6 = I[5][5];
            // Joint 1 is shifted by π and joints 2 and 4 by −π/2 before the trig, so q[1] = 0
            // gives c2 ≈ 0 and s2 = −1. Joints 3, 5 and 6 are used as given.
            double c1 = Math.Cos(q[0] + Math.PI), s1 = Math.Sin(q[0] + Math.PI);
            double c2 = Math.Cos(q[1] - Math.PI / 2), s2 = Math.Sin(q[1] - Math.PI / 2);
            double c3 = Math.Cos(q[2]), s3 = Math.Sin(q[2]);
            double c4 = Math.Cos(q[3] - Math.PI / 2), s4 = Math.Sin(q[3] - Math.PI / 2);
            double c5 = Math.Cos(q[4]), s5 = Math.Sin(q[4]);
            double c6 = Math.Cos(q[5]), s6 = Math.Sin(q[5]);

            // The t terms run outward from link 2. They first build each link's body rates and
            // accelerations (t12, t14, t13, t16 for link 3; t15, t18, t19 for link 4). Then come
            // centroid accelerations scaled by mass (t31, t34, t61, t69, t78) and inertia-row
            // products (t95, t96, t100). These are folded back inward through c4/s4, c5/s5, c6/s6
            // and the a2, a3, d5, d6 lever arms. t19 and t44 sum joints 2, 3 and 4 with joint 3
            // negated; t27 and t53 are the link-3 counterparts.
            double t4 = q1dd * s2, t5 = c2 * q1d, t6 = -q2d * t5 - t4, t7 = c2 * q1dd, t8 = q1d * s2, t9 = q2d * t8, t10 = -t7 + t9,
                t11 = -Ixx2 * t8 - Ixy2 * t5 + Ixz2 * q2d, t12 = c3 * t5 + s3 * t8, t13 = c3 * t6 + q3d * t12 - s3 * t10, t14 = -c3 * t8 + s3 * t5,
                t15 = -c4 * t12 - s4 * t14, t16 = -c3 * t10 - q3d * t14 - s3 * t6, t17 = c4 * t13 + q4d * t15 - s4 * t16, t18 = c4 * t14 - s4 * t12,
                t19 = q2d - q3d + q4d, t20 = cX4 * t19 - cZ4 * t18, t21 = -c4 * t16 - q4d * t18 - s4 * t13, t22 = -cY4 * t19 + cZ4 * t15,
                t23 = a2 * t10, t24 = q1d * q1d, t25 = d2 * t24, t26 = -t25, t27 = -q2d + q3d, t28 = a3 * t14, t29 = a2 * t9,
                t30 = a3 * t16 - t23 + t26 - t27 * t28 - t29, t31 = M4 * (-cX4 * t21 + cY4 * t17 - t15 * t22 + t18 * t20 + t30),
                t32 = cX3 * t27 - cZ3 * t14, t33 = -cY3 * t27 + cZ3 * t12, t34 = M3 * (-cX3 * t16 + cY3 * t13 - t12 * t33 + t14 * t32 + t23 + t25 + t29),
                t35 = q5dd + t21, t36 = c5 * t19, t37 = s5 * t18, t38 = -t36 - t37, t39 = q5d + t15, t40 = -cY5 * t39 + cZ5 * t38,
                t41 = d5 * t15, t42 = d5 * t17 + t19 * t41 + t30, t43 = c5 * t42, t44 = q2dd - q3dd + q4dd, t45 = c5 * t17 + q5d * t38 - s5 * t44,
                t46 = a2 * t24, t47 = -d2 * t7 - g * s2, t48 = -a2 * q2d * q2d - c2 * c2 * t46 + t47, t49 = -c2 * g + d2 * t4,
                t50 = a2 * q2dd + c2 * s2 * t46 + t49, t51 = c3 * t48 - s3 * t50, t52 = -a3 * t12 * t12 - a3 * t27 * t27 + t51, t53 = -q2dd + q3dd,
                t54 = -c3 * t50 - s3 * t48, t55 = a3 * t53 + t12 * t28 + t54, t56 = c4 * t52 - s4 * t55, t57 = -d5 * t44 + t18 * t41 + t56,
                t58 = s5 * t57, t59 = c5 * t18 - s5 * t19, t60 = -cX5 * t38 + cY5 * t59,
                t61 = M5 * (cX5 * t35 - cZ5 * t45 + t39 * t40 - t43 - t58 - t59 * t60), t62 = c6 * t39 - s6 * t59, t63 = c6 * t45 + q6d * t62 + s6 * t35,
                t64 = c6 * t59 + s6 * t39, t65 = q6d + t36 + t37, t66 = cX6 * t65 - cZ6 * t64, t67 = c6 * t35 - q6d * t64 - s6 * t45,
                t68 = -cY6 * t65 + cZ6 * t62, t69 = M6 * (-cX6 * t67 + cY6 * t63 - d6 * t39 * t39 - d6 * t59 * t59 + t43 + t58 - t62 * t68 + t64 * t66),
                t70 = t61 - t69, t71 = c5 * t70, t72 = c5 * t44, t73 = q5d * t59, t74 = s5 * t17, t75 = -t72 - t73 - t74, t76 = cX5 * t39 - cZ5 * t59,
                t77 = c5 * t57 - s5 * t42, t78 = M5 * (-cY5 * t35 + cZ5 * t75 + t38 * t60 - t39 * t76 + t77), t79 = d6 * t38, t80 = d6 * t35 - t59 * t79 + t77,
                t81 = -c4 * t55, t82 = -s4 * t52, t83 = -d5 * t18 * t18 - d5 * t19 * t19 + t81 + t82, t84 = -d6 * t45 - t39 * t79 + t83,
                t85 = -cX6 * t62 + cY6 * t64, t86 = q6dd + t72 + t73 + t74, t87 = c6 * t80 - cY6 * t86 + cZ6 * t67 + s6 * t84 + t62 * t85 - t65 * t66,
                t88 = M6 * c6, t89 = c6 * t84 + cX6 * t86 - cZ6 * t63 - s6 * t80 - t64 * t85 + t65 * t68, t90 = M6 * t89, t91 = -s6 * t90 + t87 * t88,
                t92 = t78 + t91, t93 = s5 * t92, t94 = -t71 - t93,
                t95 = Ixx3 * t14 + Ixy3 * t12 + Ixz3 * t27, t96 = Ixx4 * t18 + Ixy4 * t15 + Ixz4 * t19, t97 = Ixz4 * t18 + Iyz4 * t15 + Izz4 * t19,
                t98 = -cX4 * t15 + cY4 * t18, t99 = M4 * (-cY4 * t44 + cZ4 * t21 + t15 * t98 - t19 * t20 + t56),
                t100 = Ixx6 * t64 + Ixy6 * t62 + Ixz6 * t65, t101 = Ixz6 * t64 + Iyz6 * t62 + Izz6 * t65, t102 = M6 * t87,
                t103 = Ixy6 * t63 + Iyy6 * t67 + Iyz6 * t86 - cX6 * t69 + cZ6 * t102 - t64 * t101 + t65 * t100,
                t104 = Ixy6 * t64 + Iyy6 * t62 + Iyz6 * t65,
                t105 = Ixx6 * t63 + Ixy6 * t67 + Ixz6 * t86 + cY6 * t69 - cZ6 * t90 + t62 * t101 - t65 * t104,
                t106 = Ixy5 * t59 + Iyy5 * t38 + Iyz5 * t39, t107 = Ixx5 * t59 + Ixy5 * t38 + Ixz5 * t39,
                t108 = Ixz5 * t45 + Iyz5 * t75 + Izz5 * t35 + c6 * t103 + cX5 * t61 - cY5 * t78 + d6 * t91 + s6 * t105 - t38 * t107 + t59 * t106,
                t109 = Ixy4 * t17 + Iyy4 * t21 + Iyz4 * t44 - cX4 * t31 + cZ4 * t99 - t18 * t97 + t19 * t96 + t108,
                t110 = Ixz5 * t59 + Iyz5 * t38 + Izz5 * t39, t111 = s6 * t102 + t88 * t89,
                t112 = M5 * (-cX5 * t75 + cY5 * t45 - t38 * t40 + t59 * t76 + t83),
                t113 = Ixx5 * t45 + Ixy5 * t75 + Ixz5 * t35 + c6 * t105 + cY5 * t112 - cZ5 * t61 - d6 * t111 - s6 * t103 + t38 * t110 - t39 * t106,
                t114 = t62 * t100, t115 = Ixz6 * t63, t116 = Iyz6 * t67, t117 = Izz6 * t86, t118 = t64 * t104, t119 = cY6 * t102, t120 = cX6 * t90,
                t121 = Ixy5 * t45 + Iyy5 * t75 + Iyz5 * t35 - cX5 * t112 + cZ5 * t78 + t39 * t107 - t59 * t110 + t114 - t115 - t116 - t117 - t118 + t119 - t120,
                t122 = Ixy4 * t18 + Iyy4 * t15 + Iyz4 * t19, t123 = M4 * (cX4 * t44 - cZ4 * t17 - t18 * t98 + t19 * t22 + t81 + t82),
                t124 = Ixx4 * t17 + Ixy4 * t21 + Ixz4 * t44 + c5 * t113 + cY4 * t31 - cZ4 * t123 + d5 * t94 - s5 * t121 + t15 * t97 - t19 * t122,
                t125 = Ixz3 * t14 + Iyz3 * t12 + Izz3 * t27, t126 = -cX3 * t12 + cY3 * t14,
                t127 = M3 * (-cY3 * t53 + cZ3 * t16 + t12 * t126 - t27 * t32 + t51),
                t128 = Ixy3 * t13 + Iyy3 * t16 + Iyz3 * t53 - a3 * (-t31 + t71 + t93) - c4 * t109 - cX3 * t34 + cZ3 * t127 - s4 * t124 - t14 * t125 + t27 * t95,
                t129 = Ixy3 * t14 + Iyy3 * t12 + Iyz3 * t27, t130 = M3 * (cX3 * t53 - cZ3 * t13 - t14 * t126 + t27 * t33 + t54),
                t131 = Ixx3 * t13 + Ixy3 * t16 + Ixz3 * t53 + c4 * t124 + cY3 * t34 - cZ3 * t130 - s4 * t109 + t12 * t125 - t27 * t129,
                t132 = cX2 * q2d + cZ2 * t8, t133 = cX2 * t5 - cY2 * t8, t134 = M2 * (-cY2 * q2dd + cZ2 * t10 - q2d * t132 - t5 * t133 + t47),
                t135 = -Ixz2 * t8 - Iyz2 * t5 + Izz2 * q2d, t136 = -cY2 * q2d - cZ2 * t5,
                t137 = M2 * (-cX2 * t10 + cY2 * t6 + t5 * t136 - t8 * t132 + t26),
                t138 = c5 * t92 - s5 * t70, t139 = t99 + t138, t140 = t111 + t112 + t123, t141 = c4 * t139 - s4 * t140 + t127,
                t142 = -c4 * t140 - s4 * t139, t143 = t130 + t142, t144 = M2 * (cX2 * q2dd - cZ2 * t6 + q2d * t136 + t8 * t133 + t49),
                t145 = -c3 * t143 - s3 * t141, t146 = -Ixy2 * t8 - Iyy2 * t5 + Iyz2 * q2d,
                t147 = t12 * t95, t148 = Ixz3 * t13, t149 = Iyz3 * t16, t150 = Izz3 * t53, t151 = a3 * t142, t152 = t14 * t129,
                t153 = cY3 * t127, t154 = cX3 * t130, t155 = Ixz4 * t17, t156 = Iyz4 * t21, t157 = Izz4 * t44, t158 = t18 * t122,
                t159 = c5 * t121, t160 = d5 * t138, t161 = s5 * t113, t162 = t15 * t96, t163 = cX4 * t123, t164 = cY4 * t99,
                t165 = t155 + t156 + t157 + t158 - t159 - t160 - t161 - t162 + t163 - t164;
            double[] result = new double[6] ;
            // Joint 1 adds link 1's own terms (its mass at the centroid and Izz1·q1dd) to link 2's
            // moments and forces, projected back through c2, s2 and the d2 offset.
            result[0] = M1 * cX1 * (cX1 * q1dd - cY1 * t24) - M1 * cY1 * (-cX1 * t24 - cY1 * q1dd) + Izz1 * q1dd
                - c2 * (Ixy2 * t6 + Iyy2 * t10 + Iyz2 * q2dd - a2 * (t31 - t34 + t94) - c3 * t128 - cX2 * t137 + cZ2 * t134 + q2d * t11 - s3 * t131 + t8 * t135)
                - d2 * (c2 * (c3 * t141 - s3 * t143 + t134) - s2 * (t144 + t145))
                - s2 * (Ixx2 * t6 + Ixy2 * t10 + Ixz2 * q2dd + c3 * t131 + cY2 * t137 - cZ2 * t144 - q2d * t146 - s3 * t128 - t5 * t135);
            // Joint 2 takes link 2's moment about its own axis, plus a2 times the inward force
            // t145, plus the grouped terms t147 to t165.
            result[1] = Ixz2 * t6 + Iyz2 * t10 + Izz2 * q2dd + a2 * t145 + cX2 * t144 - cY2 * t134 + t5 * t11 - t8 * t146
                + t147 - t148 - t149 - t150 - t151 - t152 + t153 - t154 + t165;
            // Joint 3 is exactly the negation of the terms joint 2 adds after its link-2 part, so
            // result[1] equals that link-2 part minus result[2].
            result[2] = -t147 + t148 + t149 + t150 + t151 + t152 - t153 + t154 - t155 - t156 - t157 - t158 + t159 + t160 + t161 + t162 - t163 + t164;
            // Joint 4 is t165, which joint 2 contains with the same sign and joint 3 with the
            // opposite sign.
            result[3] = t165;
            // Joint 5 is t108: link 5's moment about its axis, plus link 6's moments rotated
            // through c6 and s6, plus its force t91 times d6.
            result[4] = t108;
            // Joint 6 is the negated link-6 tail of t121, built from Izz6·t86 and the other moment
            // terms about the last axis.
            result[5] = -t114 + t115 + t116 + t117 + t118 - t119 + t120;
            return result;
        }
    }
}
