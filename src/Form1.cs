/*
 * Runs the main window. At start it restores the robot type saved in Common_Para.ini, and each
 * later selection is written back to that file. The Torque button reads six joint positions,
 * velocities and accelerations and passes them, with the gravity flag, to MyRobot.kaneSim. The
 * Plan button reads a distance, Vm and Jm, asks MyTrajectory for the total time of a zero-to-zero
 * move, and shows positions at five evenly spaced times. Both handlers parse their boxes through
 * ReadNumbers, which shows a message and returns null when the input is bad.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace VelnoTo
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            // comboType is created here, so this call must come before the line below. Setting
            // SelectedIndex raises SelectedIndexChanged, which writes the chosen type back to the
            // ini file even at start-up; when the stored type is not in the list, IndexOf gives -1
            // and Math.Max turns it into 0.
            InitializeComponent();
            //选中Common_Para.ini中记录的机器人型号，没有则选第一个
            comboType.SelectedIndex = Math.Max(comboType.Items.IndexOf(IniFile.ContentValue("Robot", "Type", IniFile.CommonParaPath)), 0);
        }

        /// <summary>
        /// 记录用户选择的机器人型号
        /// </summary>
        private void comboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            IniFile.WritePrivateProfileString("Robot", "Type", comboType.SelectedItem.ToString(), IniFile.CommonParaPath);
        }

        /// <summary>
        /// 逆动力学：求六个关节的力矩
        /// </summary>
        private void buttonTorque_Click(object sender, EventArgs e)
        {
            double[] q = ReadNumbers(textQ, "q", 6), qd, qdd;
            // The || chain stops at the first box that fails, so one click shows at most one
            // message box and later boxes are not parsed.
            if (q == null || (qd = ReadNumbers(textQd, "qd", 6)) == null || (qdd = ReadNumbers(textQdd, "qdd", 6)) == null)
            {
                return;
            }
            // A new MyRobot is built on every click from the type selected at that moment, so a
            // change of type takes effect on the next click.
            double[] torque = new MyRobot(comboType.SelectedItem.ToString()).kaneSim(q, qd, qdd, checkGravity.Checked);
            // Joints are numbered from 1. The invariant culture keeps '.' as the decimal mark,
            // whatever the user's locale.
            textTorque.Text = string.Join(Environment.NewLine, torque.Select((x, i) => "Joint " + (i + 1) + ": " + x.ToString("F4", CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// 速度由零变为零的轨迹规划
        /// </summary>
        private void buttonPlan_Click(object sender, EventArgs e)
        {
            double[] distance = ReadNumbers(textDistance, "Distance", 1), vm, jm;
            if (distance == null || (vm = ReadNumbers(textVm, "Vm", 1)) == null || (jm = ReadNumbers(textJm, "Jm", 1)) == null)
            {
                return;
            }
            MyTrajectory trajectory = new MyTrajectory();
            double time = trajectory.GetTime_VelZeroToZero(distance[0], vm[0], jm[0]);
            // The samples are taken at t = 0, T/4, T/2, 3T/4 and T. For T = 2.5477 they fall at
            // 0.000, 0.637, 1.274, 1.911 and 2.548.
            textPlan.Text = "T = " + time.ToString("F4", CultureInfo.InvariantCulture) + " s" + Environment.NewLine
                + "Reaches Vm: " + trajectory.IsAchieveSetSpeed(distance[0], vm[0], jm[0]) + Environment.NewLine
                + string.Join(Environment.NewLine, Enumerable.Range(0, 5).Select(i => time * i / 4).Select(t => "p(" + t.ToString("F3", CultureInfo.InvariantCulture) + ") = "
                    + trajectory.GetPos_VelZeroToZero(t, distance[0], vm[0], jm[0]).ToString("F4", CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// 读取文本框中以逗号分隔的count个数字，格式不对时提示并返回null
        /// </summary>
        private static double[] ReadNumbers(TextBox box, string name, int count)
        {
            string[] parts = box.Text.Split(',');
            double[] numbers = new double[count];
            // The number of parts must match exactly, so "1,2," gives three parts and fails for
            // count 2. Empty text gives one empty part, which fails TryParse.
            bool valid = parts.Length == count;
            for (int i = 0; valid && i < count; i++)
            {
                // NumberStyles.Float accepts leading and trailing spaces, so "0, 0" parses. It
                // rejects thousands separators. The loop stops at the first bad part.
                valid = double.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[i]);
            }
            if (!valid)
            {
                MessageBox.Show(name + (count == 1 ? ": a number is needed" : ": " + count + " comma-separated numbers are needed"), "VelnoTo");
                return null;
            }
            return numbers;
        }
    }
}
