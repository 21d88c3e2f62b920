namespace AT.Librarys.Container.Toolkit.Motion
{
    /// <summary>
    /// Status flags read from the axis, one bool per signal.
    /// </summary>
    public class AxisMotionStatus
    {
        /// <summary>
        /// 运动中
        /// </summary>
        public bool FU { get; set; }
        /// <summary>
        /// 源地址
        /// </summary>
        public bool FD { get; set; }
        /// <summary>
        /// 刚发送了命令，等待设备确认启动
        /// </summary>
        public bool FC { get; set; }
        /// <summary>
        /// 轴驱动器报警状态
        /// </summary>
        public bool ALM { get; set; }
        /// <summary>
        /// 正限位开关
        /// </summary>
        public bool PEL { get; set; }
        /// <summary>
        /// 负限位开关
        /// </summary>
        public bool MEL { get; set; }
        /// <summary>
        /// 原点状态信号
        /// </summary>
        public bool ORG { get; set; }
        /// <summary>
        /// 伺服开启状态
        /// 服开启且准备就绪
        /// </summary>
        public bool SD { get; set; }
    }
    /// <summary>
    /// External and driver signal states of an axis, one bool per signal.
    /// </summary>
    public class AxisExternalStatus
    {
        /// <summary>
        /// 驱动器准备好状态
        /// </summary>
        public bool CSD { get; set; }
        /// <summary>
        /// 开始信号
        /// </summary>
        public bool STA { get; set; }
        /// <summary>
        /// 暂停状态
        /// </summary>
        public bool STP { get; set; }
        /// <summary>
        /// 急停状态
        /// </summary>
        public bool EMG { get; set; }
        /// <summary>
        /// 位置计数清零
        /// </summary>
        public bool PCS { get; set; }

        public bool ERC { get; set; }
        /// <summary>
        /// Z相计数脉冲输出
        /// </summary>
        public bool EZ { get; set; }
        /// <summary>
        /// 输出A相
        /// </summary>
        public bool PA { get; set; }
        /// <summary>
        /// 输出B相
        /// </summary>
        public bool PB { get; set; }
        /// <summary>
        /// 伺服开启状态
        /// </summary>
        public bool SD { get; set; }
        /// <summary>
        /// 驱动器到位状态
        /// </summary>
        public bool INP { get; set; }
        /// <summary>
        /// 运动方向
        /// </summary>
        public bool DIR { get; set; }
        /// <summary>
        /// 驱动器激活状态
        /// </summary>
        public bool SEVON { get; set; }
    }

    /// <summary>
    /// 轴状态
    /// </summary>
    public class AxisStatus
    {
        /// <summary>
        /// 正/负运动中
        /// </summary>
        public string Move { get; set; } = string.Empty;
        /// <summary>
        /// 伺服开启/关闭
        /// </summary>
        public bool ServoOn { get; set; }
        /// <summary>
        /// 伺服故障
        /// </summary>
        public bool Alarm { get; set; }
        /// <summary>
        /// 正限位
        /// </summary>
        public bool LimitPos { get; set; }
        /// <summary>
        /// 负限位
        /// </summary>
        public bool LimitNeg { get; set; }
        /// <summary>
        /// STOP0 信号
        /// </summary>
        public bool STOP0 { get; set; }
        /// <summary>
        /// STOP1 信号
        /// </summary>
        public bool STOP1 { get; set; }
        /// <summary>
        /// 位置误差溢出
        /// </summary>
        public bool MError { get; set; }
        /// <summary>
        /// 急停状态
        /// </summary>
        public string StopInfo { get; set; } = string.Empty;
        /// <summary>
        /// 曲线模式
        /// </summary>
        public MotionMode PrfMode { get; set; }
        /// <summary>
        /// 到位/误差范围内
        /// </summary>
        public bool? Arrive { get; set; } = false;
        /// <summary>
        /// 当前位置反馈
        /// </summary>
        public double PosCurrent { get; set; }
        /// <summary>
        ///  当前位置指令
        /// </summary>
        public double PosCommand { get; set; }
        /// <summary>
        /// 编码器位置
        /// </summary>
        public double PosEncoder { get; set; }
        /// <summary>
        /// 目标位置
        /// </summary>
        public double PosTarget { get; set; }
        /// <summary>
        /// 当前速度
        /// </summary>
        public double Speed { get; set; }
        /// <summary>
        /// 当前加速度
        /// </summary>
        public double SpeedAcc { get; set; }
        /// <summary>
        /// 是否清除过报警
        /// </summary>
        public bool AlarmClear { get; set; }
        /// <summary>
        /// 回零运动状态
        /// </summary>
        public int HomeStatus { get; set; }
        /// <summary>
        /// 输入FIFO数据个数
        /// </summary>
        public int InpFifoLen { get; set; }
        public int FifoVentLen { get; set; }
        /// <summary>
        /// 附加状态1
        /// </summary>
        public object Extend1 { get; set; }
        /// <summary>
        /// 附加状态2
        /// </summary>
        public object Extend2 { get; set; }
    }
    /// <summary>
    /// Unlike AxisStatus, these values are integers, so fractional positions cannot be held here.
    /// </summary>
    public class AxisPositionStatus
    {
        private int command;
        private int currentPos;
        private int commandVel;
        private int fbkVel;
        private int errorPos;
        private int targetPos;

        public int Command { get => command; set => command = value; }
        public int CurrentPos { get => currentPos; set => currentPos = value; }
        public int CommandVel { get => commandVel; set => commandVel = value; }
        public int FBKVel { get => fbkVel; set => fbkVel = value; }
        public int ErrorPos { get => errorPos; set => errorPos = value; }
        public int TargetPos { get => targetPos; set => targetPos = value; }
    }
}
