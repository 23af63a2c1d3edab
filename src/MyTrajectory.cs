/*
 * Computes position against time for point-to-point moves built from a smooth ramp whose position
 * over a ramp of length T is Jm*t^3/6 - Jm*t^4/(12*T), so acceleration starts and ends at zero.
 * Three families cover zero-to-zero, zero-to-Vm and Vm-to-zero moves. In each, an
 * IsAchieveSetSpeed* test compares Distance with the ramp distance, a GetTime_* call gives the
 * total duration, and a GetPos_* call gives the position at time t, picking either a variant that
 * cruises at Vm or a shorter one that never reaches Vm. getAVP separately samples a seven-segment
 * S-curve every 0.005 s into a MoveProfile. The static vectors at the end are shared process-wide.
 */
using System;
using System.Windows.Forms;

namespace VelnoTo
{
    /// <summary>
    /// 梯形运动规划类
    /// </summary>
    public class MyTrajectory
    {
        /// <summary>
        /// Names moves by their start and end speed: zero or the set speed Vm.
        /// </summary>
        public enum MoveType { VelZeroToZero, VelZeroToVmax, VelVmaxToZero, VelVmaxToVmax };
        /// <summary>
        /// 速度由零变为零的轨迹插补
        /// </summary>
        /// <param name="t">时间</param>
        /// <param name="Distance">总位移</param>
        /// <param name="Vm">最大速度</param>
        /// <param name="Jm">最大加速度</param>
        /// <returns></returns>
        public double GetPos_VelZeroToZero(double t, double Distance, double Vm, double Jm)
        {
            // Uses the same test as GetTime_VelZeroToZero, so for equal arguments the position
            // curve and the duration always come from the same branch.
            if (IsAchieveSetSpeed(Distance, Vm, Jm))
            {
                return GetPos_UniformSec(t, Distance, Vm, Jm);
            }
            else
            {
                return GetPos_NoUniformSec(t, Distance, Jm);
            }
        }

        /// <summary>
        /// 速度由零变为零的匀速正弦轨迹插补
        /// </summary>
        /// <param name="t">时间</param>
        /// <param name="Distance">总位移</param>
        /// <param name="Vm">最大速度</param>
        /// <param name="Jm">最大加速度</param>
        /// <returns></returns>
        public double GetPos_UniformSec(double t, double Distance, double Vm, double Jm)
        {
            // Splits the move into three phases: a ramp up of length tj, a cruise of length taz at
            // Vm, and a mirrored ramp down. With Vm=1 and Jm=6, tj=1, and Distance=3 gives a total
            // of 4 and taz=2.
            double Pos = 0.0;
            // The ramp time at which the quartic's velocity reaches exactly Vm.
            double tj = this.GetTime_at(Vm, Jm);
            // The cruise time is what is left of the total duration after both ramps.
            double taz = this.GetTime_UniformSec(Distance, Vm, Jm) - 2 * tj;
            if (t <= tj)
            {
                // The jerk here is Jm at t=0 and falls linearly, so acceleration peaks at Jm*tj/4
                // halfway through the ramp and is zero again at tj.
                Pos = -Jm * Math.Pow(t, 4) / tj / 12.0 + Jm * Math.Pow(t, 3) / 6.0;
                return Pos;
            }
            else if (tj < t && t <= taz + tj)
            {
                // Jm*tj^3/12 is the distance covered by one ramp, the same value that GetPos_aD
                // returns.
                Pos = Jm * Math.Pow(tj, 3) / 12.0 + (t - tj) * Vm;
                return Pos;
            }
            else if (taz + tj < t)
            {
                // The deceleration mirrors the ramp: Distance minus the ramp position at the time
                // still remaining. In the Vm=1, Jm=6, Distance=3 case, t=3.5 leaves 0.5 s,
                // GetPos_acc gives 0.09375, and Pos = 2 + 1 - 0.09375 = 2.90625.
                Pos = taz * Vm + 2.0 * this.GetPos_aD(Vm, Jm) - this.GetPos_acc(2.0 * tj - t + taz, Vm, Jm);
                return Pos;
            }
            else if (taz + 2 * tj == t)
            {
                return Distance;
            }
            return Pos;
        }

        /// <summary>
        /// 速度由零变为零的非匀速正弦轨迹插补
        /// </summary>
        /// <param name="t">输入时间</param>
        /// <param name="Distance">总位移</param>
        /// <param name="Jm">最大加速度</param>
        /// <returns></returns>
        public double GetPos_NoUniformSec(double t, double Distance, double Jm)
        {
            // Handles moves too short to reach Vm. The same quartic runs over a longer half-time
            // t1, whose end position is Jm*t1^3/12 = Distance/2, so the peak speed Jm*t1^2/6 stays
            // below Vm. Example: Jm=6 and Distance=0.125 give t1=0.5, a total of 1, and a position
            // of 0.0625 at t=0.5.
            double Pos = 0.0;
            double t1 = this.GetTime_NoUniformSec(Distance, Jm) / 2.0;
            if (t <= t1)
            {
                Pos = -Jm * Math.Pow(t, 4) / t1 / 12.0 + Jm * Math.Pow(t, 3) / 6.0;
            }
            else
            {
                // The second half mirrors the first. The time is reflected about t1, and Jm*t1^3/6
                // (the full Distance) minus the reflected ramp position gives the result.
                t = 2 * t1 - t;
                Pos = Jm * Math.Pow(t1, 3) / 6.0 - (-Jm * Math.Pow(t, 4) / t1 / 12.0 + Jm * Math.Pow(t, 3) / 6.0);
            }
            return Pos;
        }

        /// <summary>
        /// 求加加速度段的正弦函数终值
        /// </summary>
        /// <param name="Vm">最大速度</param>
        /// <param name="Jm">最大加速度</param>
        /// <returns></returns>
        public double GetTime_at(double Vm, double Jm)
        {
            // The ramp's end velocity is Jm*T^2/6, and setting that to Vm gives T = sqrt(6*Vm/Jm).
            // Vm=1 and Jm=6 give 1.
            return Math.Sqrt(6 * Vm / Jm);
        }

        /// <summary>
        /// T-ACC 曲线段的路程函数反正弦
        /// </summary>
        /// <param name="t">输入时间</param>
        /// <param name="Vm">最大速度</param>
        /// <param name="Jm">最大加速度</param>
        /// <returns></returns>
        public double GetPos_acc(double t, double Vm, double Jm)
        {

            // Evaluates the up-ramp position at t, with the ramp length fixed by Vm and Jm. It is
            // meaningful for t between 0 and GetTime_at.
            double Pos = 0.0;
            double tj = this.GetTime_at(Vm, Jm);
            Pos = -Jm * Math.Pow(t, 4) / tj / 12.0 + Jm * Math.Pow(t, 3) / 6.0;
            return Pos;

        }

        /// <summary>
        /// T-ACC 曲线段的路程
        /// </summary>
        /// <param name="Vm">最大速度</param>
        /// <param name="Jm">最大加速度</param>
        /// <returns></returns>
        public double GetPos_aD(double Vm, double Jm)
        {
            double Pos = 0.0;
            // The closed form of the ramp position at its end time tj, because
            // (6*Vm)^1.5/(12*sqrt(Jm)) equals Jm*tj^3/12. Vm=1 and Jm=6 give 0.5.
            Pos = Math.Pow(6 * Vm, 3.0 / 2.0) / 12.0 / Math.Sqrt(Jm);
            return Pos;
        }

         /// <summary>
        /// 求两个空间点之间的直线距离(两个笛卡尔位置的矩阵之间的距离)
        /// </summary>
        /// <param name="StartMatrix">起始位置矩阵</param>
        /// <param name="EndMatrix">终止位置矩阵</param>
        /// <returns></returns>
        public double GetDistance(RMatrix StartMatrix, RMatrix EndMatrix)
        {
            // Reads only entries [0..2, 3], the translation column of a 4x4 pose matrix, so
            // orientation does not affect the distance.
            double Dis = Math.Sqrt((StartMatrix.value[0, 3] - EndMatrix.value[0, 3]) * (StartMatrix.value[0, 3] - EndMatrix.value[0, 3])
                + (StartMatrix.value[1, 3] - EndMatrix.value[1, 3]) * (StartMatrix.value[1, 3] - EndMatrix.value[1, 3])
                + (StartMatrix.value[2, 3] - EndMatrix.value[2, 3]) * (StartMatrix.value[2, 3] - EndMatrix.value[2, 3]));
            return Dis;
        }

        /// <summary>
        /// 求速度由零变为零扥运动时间
        /// </summary>
        /// <param name="Distance">运动总距离</param>
        /// <param name="Vm">最大速度</param>
        /// <param name="Jm">最大加速度</param>
        /// <returns>运动时间</returns>
        public double GetTime_VelZeroToZero(double Distance, double Vm, double Jm)
        {
            // Returns the full duration for the branch that GetPos_VelZeroToZero takes with the
            // same arguments.
            if (IsAchieveSetSpeed(Distance, Vm, Jm))
            {
                return GetTime_UniformSec(Distance, Vm, Jm);
            }
            return GetTime_NoUniformSec(Distance, Jm);
        }

        /// <summary>
        /// 判断运动距离是否能达到设定速度
        /// </summary>
        /// <param name="Distance">运动总距离</param>
        /// <param name="Vm">最大速度</param>
        /// <param name="Jm">最大加速度</param>
        /// <returns></returns>
        public bool IsAchieveSetSpeed(double Distance, double Vm, double Jm)
        {
            // ah is the distance of one ramp, the same value as GetPos_aD. A cruise needs room for
            // both the up and the down ramp, hence 2*ah. The test uses |Distance|, so the sign
            // does not affect the choice.
            double ah = Math.Pow(6 * Vm, 3.0 / 2) / 12.0 / Math.Sqrt(Jm);
            if (2 * ah <= Math.Abs(Distance))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 求速度由零变为零扥匀速正弦函数的运动时间
        /// </summary>
        /// <param name="Distance">运动总距离</param>
        /// <param name="Vm">最大速度</param>
        /// <param name="Jm">最大加速度</param>
        /// <returns></returns>
        public double GetTime_UniformSec(double Distance, double Vm, double Jm)
        {
            // The total is the cruise time plus two ramps. With Vm=1 and Jm=6, ah=0.5, so
            // Distance=3 gives T1=2 and a total of 4.
            double ah = Math.Pow(6 * Vm, 3.0 / 2) / 12.0 / Math.Sqrt(Jm);
            double T1 = (Distance - 2 * ah) / Vm;
            double Ta = Math.Sqrt(6 * Vm / Jm);
            double T3 = T1 + 2 * Ta;
            return T3;
        }

        /// <summary>
        /// 求速度由零变为零扥非匀速正弦函数的运动时间
        /// </summary>
        /// <param name="Distance">运动总距离</param>
        /// <param name="Jm">最大加速度</param>
        /// <returns></returns>
        public double GetTime_NoUniformSec(double Distance, double Jm)
        {
            // Solves Distance/2 = Jm*t1^3/12 for the half-time t1 = (6*Distance/Jm)^(1/3) and
            // doubles it. Distance=0.125 and Jm=6 give 1.
            double t = 2 * Math.Pow(((Distance / 2) * 12 / Jm), 1.0 / 3);
            return t;
        }

        #region 梯形轨迹函数
        /// <summary>
        /// 获得各轨迹段的值
        /// </summary>
        /// <param name="Vm">最大速度</param>
        /// <param name="Am">最大加速度</param>
        /// <param name="ratio">比例系数</param>
        /// <param name="t4">匀速段时间</param>
        /// <param name="startPosition">初始位置</param>
        /// <returns></returns>
        public MoveProfile getAVP(double Vm,double Am,double ratio,double t4,double startPosition)  
        {  
              
            // The jerk is ratio times the acceleration limit, so ratio sets how steep each
            // acceleration ramp is.
            double jerk=ratio*Am; 
            // The time for the jerk to lift acceleration from 0 to Am.
            double t1=Am/jerk;
            // The velocity still needed after the two jerk ramps, which together add Am^2/jerk.
            // Vm=100, Am=500 and ratio=10 give jerk=5000, t1=0.1 and v1=50, so t2=0.1.
            double  v1=Vm-Am*Am/jerk;
            double t2;
            if(v1>0)
            {
                // The time spent at constant acceleration Am to gain the remaining v1.
                t2=v1/Am;
            }
            else
            {
                t2=0;
                // Without room for a constant-acceleration phase, t1 is chosen so that the two
                // ramps alone reach Vm, because jerk*t1^2 = Vm. Vm=10 with jerk=5000 gives t1 of
                // about 0.0447 and a peak of about 224 instead of 500.
                t1=Math.Sqrt(Vm/jerk);   //达不到Am：加速度峰值为jerk*t1
            }
            // The total is four jerk ramps, two constant-acceleration phases and the cruise time
            // t4. The first example with t4=0.2 gives 0.8.
            double t3=4*t1+2*t2+t4;
            // The fixed sample period in seconds.
            double ts=0.005;
            // Rounding up and adding one sample for t=0 makes the last sample land at or just past
            // t3.
            int k=(int)Math.Ceiling(t3/ts)+1;  

            // The loop below fills indices 0 to k-1 of profile.a, profile.v and profile.p.
            MoveProfile profile=new MoveProfile(Vm,Am,ratio,k);
            // After this line Am is the acceleration peak actually reached. It is unchanged when
            // v1>0, because then t1 = Am/jerk.
            Am=jerk*t1;   //以下Am为实际加速度峰值
            
      //以下用cal={t1,v1,ts}重新计算曲线
            double vEnd1=t1*Am/2; //只有求速度和路程用
            double pEnd1=jerk*t1*t1*t1/6;         
            double vEnd2=vEnd1+Am*t2; //只有求加速度，速度和路程用
            double pEnd2=pEnd1+vEnd1*t2+Am*t2*t2/2.0;
            // The position at the end of acceleration, where the velocity is exactly Vm.
            double pEnd3=pEnd2+vEnd2*t1+Am*t1*t1/2.0-jerk*t1*t1*t1/6;
            double pEnd4=pEnd3+Vm*t4;
            // The deceleration starts with a jerk ramp that mirrors the acceleration, so after it
            // the speed has dropped by t1*Am/2.
            double vEnd5=Vm-t1*Am/2;
            double pEnd5=pEnd4+Vm*t1-jerk*t1*t1*t1/6;
            double vEnd6=vEnd5-Am*t2;
            double pEnd6=pEnd5+vEnd5*t2-Am*t2*t2/2;
              
            // Each sample classifies its time into one of the seven segments and rebases t to that
            // segment's start before evaluating.
            for(int i=0;i<k;i++)  
            {  
                double t=i*ts; 
                if(t<=t1)  
                {  
                    profile.a[i]=t*jerk;  
                    profile.v[i]=0.5*jerk*t*t;  
                    profile.p[i]= jerk*t*t*t/6;  
                }  
                else if(t>t1 && t<=t1+t2)  
                {  
                    t=t-t1;  
                    profile.a[i]=Am;  
                    profile.v[i]=vEnd1+Am*t;  
                    profile.p[i]=pEnd1+vEnd1*t+0.5*Am*t*t;   
                }  
                else if(t>t1+t2  && t<=2*t1+t2)  
                {  
                    t=t-(t1+t2);  
                    profile.a[i]=Am-t*jerk;  
                    profile.v[i]=vEnd2+Am*t-0.5*jerk*t*t;  
                    profile.p[i]=pEnd2+vEnd2*t+0.5*Am*t*t-jerk*t*t*t/6;  
                }  
                else if(t>2*t1+t2 && t<=2*t1+t2+t4)  
                {  
                    t=t-(2*t1+t2);  
                    profile.a[i]=0;  
                    profile.v[i]=Vm;  
                    profile.p[i]=pEnd3+Vm*t;  
                }  
                else if(t>2*t1+t2+t4 && t<=3*t1+t2+t4)  
                {  
                    t=t-(2*t1+t2+t4);  
                    profile.a[i]= -jerk*t;  
                    profile.v[i]=Vm-0.5*jerk*t*t;  
                    profile.p[i]=pEnd4+Vm*t-jerk*t*t*t/6;  
                }  
                else if(t>3*t1+t2+t4 && t<=3*t1+2*t2+t4)  
                {  
                    t=t-(3*t1+t2+t4);  
                    profile.a[i] = -Am;  
                    profile.v[i] = vEnd5-Am*t;  
                    profile.p[i] = pEnd5+vEnd5*t-Am*t*t/2;  
                }  
                else if(t>3*t1+2*t2+t4  && t<=t3)  
                {  
                    t=t-(3*t1+2*t2+t4);  
                    profile.a[i] = -Am+t*jerk;  
                    profile.v[i] = vEnd6-Am*t+0.5*jerk*t*t;  
                    profile.p[i] = pEnd6+vEnd6*t-Am*t*t/2+jerk*t*t*t/6;   
                }  
                else  
                {  
                    // Reached only by samples after t3, which appear because of the rounding up in
                    // k. The last position is held. Index 0 is t=0, which falls in the first
                    // branch, so i-1 is valid here.
                    profile.a[i]=0; 
                    profile.v[i]=0; 
                    profile.p[i]=profile.p[i-1];   //最后值必须等于总行程
                }  
            }  
              
            return profile;  
        }  

        /// <summary>
        /// 工作空间速度由零变为设定速度的位置插补
        /// </summary>
        /// <param name="t">时间</param>
        /// <param name="Distance">总位移</param>
        /// <param name="Vm">最大速度</param>
        /// <param name="Jm">最大加速度</param>
        /// <returns></returns>
        public double GetPos_VelZeroToVm(double t, double Distance, double Vm, double Jm)
        {
            // Uses the same test as GetTime_VelZeroToVm, so the position and the duration come
            // from the same branch.
            if (IsAchieveSetSpeedZeroToVm(Distance, Vm, Jm))
            {
                return GetPos_UniformSecZeroToVm(t, Distance, Vm, Jm);
            }
            else
            {
                return GetPos_NoUniformSecZeroToVm(t, Distance, Jm);
            }
        }

        /// <summary>
        /// 从零匀速到Vm的位置插补
        /// </summary>
        /// <param name="t">时间</param>
        /// <param name="Distance">总位移</param>
        /// <param name="Vm">最大速度</param>
        /// <param name="Jm">最大加速度</param>
        /// <returns></returns>
        public double GetPos_UniformSecZeroToVm(double t, double Distance, double Vm, double Jm)
        {
            // Starts with one ramp up to Vm and then cruises, with no ramp down. The t<=t1 formula
            // is the same quartic as GetPos_acc, written in factored form.
            double Pos = 0.0;
            double t1 = Math.Sqrt(6 * Vm / Jm);
            double Ta = this.GetTime_UniformSecZeroToVm(Distance, Vm, Jm) - t1;
            if (t <= t1)
            {
                Pos = Jm * t * t * t * (2 * t1 - t) / (12.0 * t1);
                return Pos;
            }
            else if (t > t1)
            {
                // Vm*sqrt(1.5*Vm/Jm) equals Jm*t1^3/12, the ramp distance, and the cruise adds Vm
                // per second after it. With Vm=1 and Jm=6, t=3 gives 0.5 + 2 = 2.5.
                Pos = Vm * Math.Sqrt((Vm * 1.5) / Jm) + (t - t1) * Vm;
                return Pos;
            }
            else if (Ta + t1 == t)
            {
                return Distance;
            }
            return Pos;
        }

        /// <summary>
        /// 从零速度到Vm的非匀速阶段
        /// </summary>
        /// <param name="t">时间</param>
        /// <param name="Distance">总位移</param>
        /// <param name="Jm">最大加速度</param>
        /// <returns></returns>
        public double GetPos_NoUniformSecZeroToVm(double t, double Distance, double Jm)
        {
            double Pos = 0.0;
            // For short moves the single ramp covers the whole Distance: t1 solves Distance =
            // Jm*t1^3/12, and the end speed Jm*t1^2/6 is below Vm. Jm=6 and Distance=0.0625 give
            // t1=0.5 and an end speed of 0.25.
            double t1 = Math.Pow(Distance * 12 / Jm, 1.0 / 3.0);
            Pos = Jm * t * t * t * (2 * t1 - t) / (12.0 * t1);
            return Pos;
        }

        /// <summary>
        /// 工作空间速度由零变为设定速度的运动时间
        /// </summary>
        /// <param name="Distance">运动总距离</param>
        /// <param name="Vm">最大速度</param>
        /// <param name="Jm">最大加速度</param>
        /// <returns></returns>
        public double GetTime_VelZeroToVm(double Distance, double Vm, double Jm)
        {
            // Returns the duration of the branch that GetPos_VelZeroToVm picks with the same
            // arguments.
            if (IsAchieveSetSpeedZeroToVm(Distance, Vm, Jm))
            {
                return GetTime_UniformSecZeroToVm(Distance, Vm, Jm);
            }
            return GetTime_NoUniformSecZeroToVm(Distance, Jm);
        }

        /// <summary>
        /// 判断运动距离是否能达到设定速度
        /// </summary>
        /// <param name="Distance">运动总距离</param>
        /// <param name="Vm">最大速度</param>
        /// <param name="Jm">最大加速度</param>
        /// <returns></returns>
        public bool IsAchieveSetSpeedZeroToVm(double Distance, double Vm, double Jm)
        {
            // Only one ramp is needed here, so the ramp distance is not doubled. Vm=1 and Jm=6
            // give 0.5.
            double ah = Vm * Math.Sqrt((Vm * 1.5) / Jm);
            if (ah <= Math.Abs(Distance))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 求速度由零变为Vm的匀速正弦函数的运动时间
        /// </summary>
        /// <param name="Distance">运动总距离</param>
        /// <param name="Vm">最大速度</param>
        /// <param name="Jm">最大加速度</param>
        /// <returns></returns>
        public double GetTime_UniformSecZeroToVm(double Distance, double Vm, double Jm)
        {
            // The cruise time (Distance - ah)/Vm plus one ramp time. Distance=3 with Vm=1 and Jm=6
            // gives 2.5 + 1 = 3.5.
            double ah = Vm * Math.Sqrt((Vm * 1.5) / Jm);
            double T1 = (Distance - ah) / Vm;
            double Ta = Math.Sqrt(6 * Vm / Jm);
            double T3 = T1 + Ta;
            return T3;
        }

        /// <summary>
        /// 求速度由零变为Vm扥非匀速正弦函数的运动时间
        /// </summary>
        /// <param name="Distance">运动总距离</param>
        /// <param name="Jm">最大加速度</param>
        /// <returns></returns>
        public double GetTime_NoUniformSecZeroToVm(double Distance, double Jm)
        {
            // The time at which the single ramp alone covers Distance.
            double t = Math.Pow((Distance * 12 / Jm), 1.0 / 3);
            return t;
        }

        /// <summary>
        /// 工作空间速度由Vm变为零的位置插补
        /// </summary>
        /// <param name="t">时间</param>
        /// <param name="Distance">总位移</param>
        /// <param name="Vm">最大速度</param>
        /// <param name="Jm">最大加速度</param>
        /// <returns></returns>
        public double GetPos_VelVmToZero(double t, double Distance, double Vm, double Jm)
        {
            // Uses the same test as GetTime_VelVmToZero, so the position and the duration come
            // from the same branch.
            if (IsAchieveSetSpeedVmToZero(Distance, Vm, Jm))
            {
                return GetPos_UniformSecVmToZero(t, Distance, Vm, Jm);
            }
            else
            {
                return GetPos_NoUniformSecVmToZero(t, Distance, Vm, Jm);
            }
        }

        /// <summary>
        /// 从Vm匀速到零的位置插补
        /// </summary>
        /// <param name="t">时间</param>
        /// <param name="Distance">总位移</param>
        /// <param name="Vm">最大速度</param>
        /// <param name="Jm">最大加速度</param>
        /// <returns></returns>
        public double GetPos_UniformSecVmToZero(double t, double Distance, double Vm, double Jm)
        {
            // Cruises at Vm first and then ramps down over t1, the mirror of the zero-to-Vm case.
            // Ta is the cruise time. Times past Ta + t1 fall through all branches and return 0.0.
            double Pos = 0.0;
            double t1 = Math.Sqrt(6 * Vm / Jm);
            double ah = Vm * Math.Sqrt((Vm * 1.5) / Jm);
            double Ta = this.GetTime_UniformSecVmToZero(Distance, Vm, Jm) - t1;
            if (t <= Ta)
            {
                Pos = t * Vm;
                return Pos;
            }
            else if (t > Ta && t < Ta + t1)
            {
                // r = t1 - t + Ta is the time left. The position is the full Distance (Ta*Vm + ah)
                // minus the ramp quartic evaluated at r, so at r=0 it equals Distance.
                Pos = Ta * Vm + ah - Jm * (t1 - t + Ta) * (t1 - t + Ta) * (t1 - t + Ta) * (2 * t1 - (t1 - t + Ta)) / (12.0 * t1);
                return Pos;
            }
            else if (Ta + t1 == t)
            {
                return Distance;
            }
            return Pos;
        }

        /// <summary>
        /// 从Vm非匀速到零的位置插补
        /// </summary>
        /// <param name="t">时间</param>
        /// <param name="Distance">总位移</param>
        /// <param name="Jm">最大加速度</param>
        /// <returns></returns>
        public double GetPos_NoUniformSecVmToZero(double t, double Distance, double Vm, double Jm)
        {
            // Starts at the speed Jm*t1^2/6 set by Distance, not at Vm. At t=0 the subtracted term
            // is Jm*t1^3/12 = Distance, so the position is 0, and at t=t1 it is Distance.
            double t1 = Math.Pow(Distance * 12 / Jm, 1.0 / 3.0);
            double Pos = Distance - Jm * (t1 - t) * (t1 - t) * (t1 - t) * (2 * t1 - (t1 - t)) / (12.0 * t1);
            return Pos;
        }

        /// <summary>
        /// 工作空间速度由Vm变为零的运动时间
        /// </summary>
        /// <param name="Distance">运动总距离</param>
        /// <param name="Vm">最大速度</param>
        /// <param name="Jm">最大加速度</param>
        /// <returns></returns>
        public double GetTime_VelVmToZero(double Distance, double Vm, double Jm)
        {
            // Returns the duration of the branch that GetPos_VelVmToZero picks with the same
            // arguments.
            if (IsAchieveSetSpeedVmToZero(Distance, Vm, Jm))
            {
                return GetTime_UniformSecVmToZero(Distance, Vm, Jm);
            }
            return GetTime_NoUniformSecVmToZero(Distance, Jm);
        }

        /// <summary>
        /// 判断运动距离是否能达到设定速度
        /// </summary>
        /// <param name="Distance">运动总距离</param>
        /// <param name="Vm">最大速度</param>
        /// <param name="Jm">最大加速度</param>
        /// <returns></returns>
        public bool IsAchieveSetSpeedVmToZero(double Distance, double Vm, double Jm)
        {
            // One ramp down, so the threshold equals the zero-to-Vm case.
            double ah = Vm * Math.Sqrt((Vm * 1.5) / Jm);
            if (ah <= Math.Abs(Distance))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 求速度由Vm变为零的匀速正弦函数的运动时间
        /// </summary>
        /// <param name="Distance">运动总距离</param>
        /// <param name="Vm">最大速速</param>
        /// <param name="Jm">最大加速度</param>
        /// <returns></returns>
        public double GetTime_UniformSecVmToZero(double Distance, double Vm, double Jm)
        {
            // Identical to the zero-to-Vm duration, since the profile is that curve reversed in
            // time.
            double ah = Vm * Math.Sqrt((Vm * 1.5) / Jm);
            double T1 = (Distance - ah) / Vm;
            double Ta = Math.Sqrt(6 * Vm / Jm);
            double T3 = T1 + Ta;
            return T3;
        }

        /// <summary>
        /// 求速度由Vm变为零扥非匀速正弦函数的运动时间
        /// </summary>
        /// <param name="Distance">运动总距离</param>
        /// <param name="Jm">最大加速度</param>
        /// <returns></returns>
        public double GetTime_NoUniformSecVmToZero(double Distance, double Jm)
        {
            // The time for a single down-ramp to cover Distance, the same as its zero-to-Vm
            // counterpart.
            double t = Math.Pow((Distance * 12 / Jm), 1.0 / 3);
            return t;

        }
        #endregion

        /// <summary>
        /// These five static fields are shared by every MyTrajectory instance and every caller, and
        /// each holds a seven-element vector.
        /// </summary>
        public static RDoubleVector lineStartPos = new RDoubleVector(7);    //记录直线插补的起始位置
        public static RDoubleVector lineEndPos = new RDoubleVector(7);      //记录直线插补的终点位置
        public static RDoubleVector arcStartPos = new RDoubleVector(7);     //记录圆弧插补的起始位置
        public static RDoubleVector arcMidPos = new RDoubleVector(7);       //记录圆弧插补的第二个点位置
        public static RDoubleVector arcEndPos = new RDoubleVector(7);       //记录圆弧插补的终点位置
    }

}
