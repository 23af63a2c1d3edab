/*
 * Enumerates three curve shapes: straight line, sine wave and circular arc.
 */
namespace VelnoTo
{
    public enum WeaveType
    {
        LinearFunction,        //直线
        TrigonometricFunction, //sin函数
        CircularFunction       //圆弧
    }
}
