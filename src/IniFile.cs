using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VelnoTo
{
   /// <summary>
   /// All three paths sit next to the executable and are fixed when the class is first used.
   /// </summary>
   public class IniFile
    {

        /// <summary>
        /// 配置文件的路径
        /// </summary>
        public static string DHParaPath = Application.StartupPath + "\\DH_Para.ini";
        public static string DynamicsParaPath = Application.StartupPath + "\\Dynamics_Para.ini";
        public static string CommonParaPath = Application.StartupPath + "\\Common_Para.ini";

        /// <summary>
        /// 写入.ini文件
        /// </summary>
        /// <param name="section">分段落</param>
        /// <param name="key">键</param>
        /// <param name="val">值</param>
        /// <param name="filepath">ini文件的地址</param>
        /// <returns></returns>
        [DllImport("kernel32")]
        public static extern long WritePrivateProfileString(string section, string key, string val, string filepath);

        /// <summary>
        /// 读取.ini文件
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="def"></param>
        /// <param name="retval"></param>
        /// <param name="size"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        [DllImport("kernel32")]
        public static extern int GetPrivateProfileString(string section, string key,
            string def, StringBuilder retval, int size, string filePath);

        /// <summary>
        /// 读取
        /// </summary>
        /// <param name="Section">段落</param>
        /// <param name="key">键</param>
        /// <param name="path">地址</param>
        /// <returns>返回获取到的.ini值</returns>
        public static string ContentValue(string Section, string key, string path)
        {
            // Values longer than 1023 characters are cut to fit the buffer. A missing file,
            // section or key yields the empty default, which Form1 turns into the first model
            // because IndexOf returns -1.
            StringBuilder Temp = new StringBuilder(1024);
            GetPrivateProfileString(Section, key, "", Temp, 1024, path);
            return Temp.ToString();
        }



    }
}
