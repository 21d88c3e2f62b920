namespace AT.Librarys.Container.Service
{
    /// <summary>
    /// 控制类型
    /// </summary>
    public enum ControlCategory
    {
        /// <summary>
        /// 操作
        /// </summary>
        UD,
        /// <summary>
        /// 人机交互
        /// </summary>
        UI,
        /// <summary>
        /// 查询
        /// </summary>
        UQ
    }
    /// <summary>
    /// 扩展类型
    /// </summary>
    public enum ControlTarget
    {
        /// <summary>
        /// Extend0 is 0, so an unset ControlTarget field equals Extend0. The explicit numbers keep
        /// each member's value fixed if the list is reordered.
        /// </summary>
        Extend0=0,
        Extend1 = 1,
        Extend2 = 2,
    }
    /// <summary>
    /// 扩展类型
    /// </summary>
    public enum ExtendCategory
    {
        /// <summary>
        /// NULL is 0, so it is the default of an unset ExtendCategory. Extend1 to Extend10 carry
        /// the same number as their suffix.
        /// </summary>
        NULL = 0,
        Extend1 = 1,
        Extend2 = 2,
        Extend3 = 3,
        Extend4 = 4,
        Extend5 = 5,
        Extend6 = 6,
        Extend7 = 7,
        Extend8 = 8,
        Extend9 = 9,
        Extend10 = 10,
    }
}
