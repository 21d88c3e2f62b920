/*
 * Declares the enums the vision tools use for camera type, ROI shape, color channels and spaces,
 * display styles, distance and direction choices, and fitting algorithms. Every member has an
 * explicit value starting at 0, so the first member is what an unset field holds. Most
 * display-style enums put 空 at 0 and 全部 at their highest value.
 */
namespace AT.Librarys.Container.Toolkit.Vision
{
    public enum CameraType
    {
        Color = 0,
        Gray = 1,
    }

    public enum CircleRoiType
    {
        圆 = 0,
        圆弧 = 1,
    }

    /// <summary>
    /// ColorChannel starts with R at 0, while HSV below reserves 0 for Null.
    /// </summary>
    public enum ColorChannel
    {
        R = 0,
        G = 1,
        B = 2,
    }

    /// <summary>
    /// Its 17 members are numbered 0 to 16, with names kept exactly as written.
    /// </summary>
    public enum ColorSpace
    {
        argyb = 0,
        cielab = 1,
        cielchab = 2,
        cielchuv = 3,
        cieluv = 4,
        ciexyz = 5,
        ciexyz2 = 6,
        ciexyz3 = 7,
        ciexyz4 = 8,
        hls = 9,
        hsi = 10,
        hsv = 11,
        I1I2I3 = 12,
        IHS = 13,
        LMS = 14,
        YIQ = 15,
        YUV = 16,
    }

    public enum DebugFindLineCategory
    {
        找点 = 0,
        拟合线 = 1,
        找线 = 2,
    }

    /// <summary>
    /// Here 全部 is 3 but L1 and L2 follow at 4 and 5, so 全部 is not the highest value, unlike in
    /// DispalyStylePoint, FitCircleStyle and FitLineStyle.
    /// </summary>
    public enum DispalyStyleLine
    {
        空 = 0,
        线 = 1,
        线名称 = 2,
        全部 = 3,
        L1 = 4,
        L2 = 5,
    }

    public enum DispalyStylePoint
    {
        空 = 0,
        点 = 1,
        点名称 = 2,
        全部 = 3,
    }

    public enum DisplayImageType
    {
        默认 = 0,
        原图 = 1,
        结果图 = 2,
    }

    /// <summary>
    /// DistanceSortType puts 最近 at 0, whereas DistanceType puts 最远点 at 0, so casting one enum to
    /// the other by its integer swaps the pair.
    /// </summary>
    public enum DistanceSortType
    {
        最近 = 0,
        最远 = 1,
    }

    public enum DistanceType
    {
        最远点 = 0,
        最近点 = 1,
    }

    public enum FindCircleRectangleDirection
    {
        圆心至圆外 = 0,
        圆外至圆心 = 1,
    }

    public enum FindLineType
    {
        外 = 0,
        中 = 1,
        内 = 2,
    }

    public enum FindModelStyle
    {
        空 = 0,
        点 = 1,
        分数 = 2,
        分数角度 = 3,
        全部 = 4,
    }

    public enum FindPointCircleStyle
    {
        空 = 0,
        点 = 1,
        点圆 = 2,
        全部 = 3,
    }

    /// <summary>
    /// With 点矩形 at 3, 全部 lands at 4 here, as it does in FindModelStyle.
    /// </summary>
    public enum FindPointLineStyle
    {
        空 = 0,
        点 = 1,
        矩形 = 2,
        点矩形 = 3,
        全部 = 4,
    }

    /// <summary>
    /// FitCircleAlgorithm has six members numbered 0 to 5, and FitLineAlgorithm has five numbered 0
    /// to 4. The lower-case names stand as written.
    /// </summary>
    public enum FitCircleAlgorithm
    {
        atukey = 0,
        algebraic = 1,
        ahuber = 2,
        geohuber = 3,
        geometric = 4,
        geotukey = 5,
    }

    public enum FitCircleStyle
    {
        空 = 0,
        轮廓 = 1,
        圆 = 2,
        全部 = 3,
    }

    public enum FitLineAlgorithm
    {
        tukey = 0,
        regression = 1,
        huber = 2,
        gauss = 3,
        drop = 4,
    }

    public enum FitLineStyle
    {
        空 = 0,
        线 = 1,
        轮廓 = 2,
        全部 = 3,
    }

    /// <summary>
    /// Null takes 0, so the channels H, S and V are 1 to 3, one higher than the R, G, B numbering
    /// of ColorChannel.
    /// </summary>
    public enum HSV
    {
        Null = 0,
        H = 1,
        S = 2,
        V = 3,
    }
}
