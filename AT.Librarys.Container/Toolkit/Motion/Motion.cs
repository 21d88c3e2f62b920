/*
 * Declares the motion-control hierarchy. An IMotion exposes a get-only list of cards and finds one
 * by name. Each card holds axes, which it can also search by name, and reads and writes its own IO
 * bits. Each axis offers home, point, velocity, interpolation and gluing moves, normal and
 * emergency stops, position clear, and servo and alarm control. A robot interface and enums for
 * motion modes, point types, robot axes, hands, motion commands and motor power sit alongside.
 */
using System.Collections.Generic;
using AT.Librarys.Container.Toolkit.Vision;

namespace AT.Librarys.Container.Toolkit.Motion
{
    /// <summary>
    /// 轴接口
    /// </summary>
    public interface IAxisBase
    {
        /// <summary>
        /// CardNo has only a getter, while AxisNo and AxisName can be reassigned through this
        /// interface.
        /// </summary>
        short CardNo { get; }

        short AxisNo { get; set; }

        string AxisName { get; set; }

        AxisStatus Status { get; }

        bool Init();

        bool ConfigUse();

        bool MoveH();

        /// <summary>
        /// isWait defaults to true here, whereas MoveInp requires the caller to pass it.
        /// </summary>
        bool MoveP(ushort positionMode, double distance, bool isWait = true);

        bool MoveV(ushort direction);

        bool MoveInp(int direction, List<CPoint> pos, bool isWait);

        /// <summary>
        /// The two gluing overloads share their first three arguments; the second adds an int
        /// gluingMaxv.
        /// </summary>
        bool MoveInpGluing(int positionmode, List<CPoint> pos, int delayOpen);

        bool MoveInpGluing(int positionmode, List<CPoint> pos, int delayOpen, int gluingMaxv);

        bool FIFOPWM(bool isOpen);

        bool Stop();

        bool StopEMG();

        bool PositionClear();

        bool EnableServo(bool OnOff);

        bool AlarmClear(bool OnOff);
    }

    /// <summary>
    /// DMC2210轴接口
    /// </summary>
    public interface IAxisDMC2210 : IAxisBase
    {
        /// <summary>
        /// The derived axis interface adds a settable motion status and a read-only external status
        /// to the base axis.
        /// </summary>
        AxisMotionStatus MotionStatus { get; set; }

        AxisExternalStatus ExternalStatus { get; }
    }

    /// <summary>
    /// 运动卡接口
    /// </summary>
    public interface ICardBase
    {
        short CardNO { get; set; }

        string CardName { get; set; }

        List<IAxisBase> ItemAxis { get; set; }

        /// <summary>
        /// Card IO calls return bool? for the write as well as the reads, so a write reports three
        /// outcomes, not just pass or fail.
        /// </summary>
        bool? IOInRead(ushort bitno);

        bool? IOOutRead(ushort bitno);

        bool? IOOutWrite(ushort bitno, bool status);

        bool ConfigUse();

        IAxisBase SearchAxis(string name);
    }

    /// <summary>
    /// 运动控制接口
    /// </summary>
    public interface IMotion : IToolkitBase, IModuleBase
    {
        /// <summary>
        /// IsInitial is bool?, so it can report null besides true and false. ItemCard has no
        /// setter, so the list reference cannot be replaced through this interface.
        /// </summary>
        bool? IsInitial { get; }

        List<ICardBase> ItemCard { get; }

        ICardBase GetCard(string name);

        bool ConfigUse();

        void Close();
    }

    /// <summary>
    /// 机器人接口
    /// </summary>
    public interface IRobot : IToolkitBase, IModuleBase
    {
        bool Connected { get; }

        bool Connect();

        void Disconnect();

        bool Reset();

        bool Stop();

        bool MotorsOn(bool enable);

        /// <summary>
        /// MotorPower takes a bool, which cannot express the Unknow member of RobotMotorPower that
        /// GetStatus-style reporting could need.
        /// </summary>
        bool MotorPower(bool highLow);

        bool SetRobotNo(int robotNo);

        bool SetToolNo(int toolNo);

        bool SetSpeed(int speed);

        RobotStuts GetStatus();

        RobotPos GetCurPos();

        /// <summary>
        /// The robot's IO calls index bits with int and return bool?, unlike the ushort bit numbers
        /// that cards and IO cards use.
        /// </summary>
        bool? WriteOut(int num, bool status);

        bool? ReadOut(int num);

        bool? ReadIn(int num);

        bool SetCoordNo(int num);
    }

    /// <summary>
    /// Every member has an explicit value, so each keeps its integer even if the members are
    /// reordered.
    /// </summary>
    public enum MotionMode
    {
        Trap = 0,
        Jog = 1,
        PT = 2,
        Gear = 3,
        Follow = 4,
        Interpolation = 5,
        PVT = 6,
    }

    public enum PointType
    {
        World = 0,
        Joint = 1,
        Pulse = 2,
    }

    /// <summary>
    /// The six robot axes are numbered 0 to 5 in the order X, Y, Z, U, V, W.
    /// </summary>
    public enum RobotAxis
    {
        X = 0,
        Y = 1,
        Z = 2,
        U = 3,
        V = 4,
        W = 5,
    }

    /// <summary>
    /// Unknow is last, at 2, in both RobotHand and RobotMotorPower, so the default value 0 of a new
    /// field is L or High, not Unknow.
    /// </summary>
    public enum RobotHand
    {
        L = 0,
        R = 1,
        Unknow = 2,
    }

    public enum RobotMotionCmd
    {
        Go = 0,
        TGo = 1,
        BGo = 2,
        Jump = 3,
        Move = 4,
    }

    public enum RobotMotorPower
    {
        High = 0,
        Low = 1,
        Unknow = 2,
    }
}
