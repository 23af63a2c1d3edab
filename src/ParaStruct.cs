/*
 * Plain data holders. ParaStruct groups inverse-kinematics inputs and results (solution vectors, a
 * reference angle vector, the pose matrix), all null until set. ParaWeave groups weave parameters
 * filled by its constructor.
 */
using System.Windows.Forms;

namespace VelnoTo
{
    /// <summary>
    /// Inverse solution structure
    /// </summary>
    /// <notate>
    /// 记录逆解结果的类
    /// </notate>
    public class ParaStruct
    {
        /// <summary>
        /// Each element is one candidate solution, so the array length is the number of solutions
        /// found.
        /// </summary>
        public RDoubleVector[] OutPutAngles = null;             //每个row记录一个解
        public RDoubleVector ReferAngle = null;                 //记录给定的输入值
        public RMatrix OrientationMatrix = null;                //记录输入的位姿矩阵
    }
    /// <summary>
    /// 记录焊接相关的参数的类
    /// </summary>
    public class ParaWeave
    {
        public double frequency;
        public double amplitude;
        public double pitch;
        public double stayTime;
        public WeaveType type;
        /// <summary>
        /// Copies each argument into its field, with no range checks.
        /// </summary>
        public ParaWeave(double f, double a, double p, double st, WeaveType t)
        {
            frequency = f;
            amplitude = a;
            pitch = p;
            type = t;
            stayTime = st;
                
        }

    }
}
