/*
 * Drives Form1 through its internal controls and reads the results back from the output text
 * boxes. xUnit creates a new instance for each test, so every test takes its own snapshot of
 * Common_Para.ini and restores it in Dispose.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

namespace VelnoTo.Tests
{
    public class Form1Tests : IDisposable
    {
        // 窗体选择型号时写入Common_Para.ini，测试后恢复原来的文件（kernel32替身把路径中的\\当作/）
        static readonly string path = IniFile.CommonParaPath.Replace('\\', '/');
        /// <summary>
        /// Runs when each test instance is built, that is, before the form can change the file.
        /// </summary>
        readonly string saved = File.Exists(path) ? File.ReadAllText(path) : null;

        public void Dispose()
        {
            // If there was no file before the test, the one the form created is deleted instead.
            if (saved == null) File.Delete(path); else File.WriteAllText(path, saved);
        }

        // 结果框中每行冒号或等号后的数字
        static double[] Numbers(string text)
        {
            // Each line keeps the text after its last ':' or '='. Trim removes the '\r' left by
            // splitting on '\n', and the first space-separated token drops units. So "T = 2.5477
            // s" gives 2.5477 and "p(0.637) = 0.1234" gives 0.1234.
            return text.Split('\n').Select(l => double.Parse(l.Substring(l.LastIndexOfAny(new[] { ':', '=' }) + 1).Trim().Split(' ')[0], CultureInfo.InvariantCulture)).ToArray();
        }

        [Fact]
        public void TypePickedWithoutMouse_IsShownAtNextStart()
        {
            using (Form1 form = new Form1())
            {
                form.Show();
                // The handler writes the ini file before the form is disposed, and the second form
                // reads it back in its constructor.
                form.comboType.SelectedIndex = form.comboType.Items.IndexOf("I7");   //键盘选择只改变SelectedIndex
            }
            using (Form1 form = new Form1())
            {
                Assert.Equal("I7", form.comboType.SelectedItem);
            }
        }

        [Fact]
        public void Torque_ShowsGravityTorqueOfHorizontalUpperArm()
        {
            using (Form1 form = new Form1())
            {
                form.Show();
                form.comboType.SelectedItem = "I5";
                form.textQ.Text = "0,1.5708,0,0,0,0";
                form.textQd.Text = "0,0,0,0,0,0";
                form.textQdd.Text = "0, 0, 0, 0, 0, 0";
                form.buttonTorque.PerformClick();
                double[] torque = Numbers(form.textTorque.Text);
                Assert.Equal(6, torque.Length);
                // With q2 ≈ π/2 and no motion, joint 1 must carry no torque while joint 2 carries
                // a large gravity torque.
                Assert.Equal(0, torque[0], 6);
                Assert.True(Math.Abs(torque[1]) > 50);
            }
        }

        [Fact]
        public void Plan_ShowsTimeAndPositionsFromZeroToDistance()
        {
            using (Form1 form = new Form1())
            {
                form.Show();
                form.textDistance.Text = "1";
                form.textVm.Text = "0.5";
                form.textJm.Text = "10";
                form.buttonPlan.PerformClick();
                string[] lines = form.textPlan.Text.Split('\n');
                // 达到Vm时，总时间 = 距离/Vm + 加速时间 sqrt(6Vm/Jm)
                Assert.Equal(1 / 0.5 + Math.Sqrt(0.3), Numbers(lines[0])[0], 3);
                Assert.Contains("True", lines[1]);
                double[] p = Numbers(string.Join("\n", lines.Skip(2)));
                // The text has four decimals, so exact equality holds for the start, the midpoint
                // and the end.
                Assert.Equal(new[] { 0, 0.5, 1 }, new[] { p[0], p[2], p[4] });
                Assert.True(p[0] < p[1] && p[1] < p[2] && p[2] < p[3] && p[3] < p[4]);
            }
        }
    }
}
