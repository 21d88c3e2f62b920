/*
 * Declares the vision toolkit contracts. 2D tools find circles, lines, models, points and poses,
 * and segment contours, on a CObject image. 3D tools find circles, planes and poses on a
 * CPointCloud. Grabbing pairs a camera with a light, and position and spot-check steps are keyed
 * by a serial number. 2D tools carry an IWindowImage and 3D tools an IWindow3D for display. Many
 * find calls take a pose list of the same point type that IPose or IPose3D returns, and the Serve
 * variants take an itemName string to select a configured item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AT.Librarys.Container.Module;
using AT.Librarys.Container.Station;
using AT.Librarys.Container.Toolkit.Camera;
using AT.Librarys.Container.Toolkit.Light;
using AT.Librarys.Container.Toolkit.ROI;

namespace AT.Librarys.Container.Toolkit.Vision
{
    /// <summary>
    /// 电池位姿接口
    /// </summary>
    public interface IBatteryPose : IToolkitBase, IModuleBase
    {
        /// <summary>
        /// The image argument is a plain object rather than a CObject. The second overload also
        /// takes an existing CPoseInfo.
        /// </summary>
        CPoseInfo MeasureBatteryPose(object Image, IWindowImage window);

        CPoseInfo MeasureBatteryPose(object Image, CPoseInfo poseInfo, IWindowImage window);

        bool ShowResult(IWindowImage window);
    }

    /// <summary>
    /// 标定接口
    /// </summary>
    public interface ICalibration : IToolkitBase, IModuleBase
    {
        /// <summary>
        /// Execute returns its values as a double array, and EventFinish carries
        /// CalibrationEventArgs to subscribers.
        /// </summary>
        double[] Execute();

        event EventHandler<CalibrationEventArgs> EventFinish;
    }

    /// <summary>
    /// 3D找圆服务接口
    /// </summary>
    public interface IFind3DCircleServe : IToolkitBaseServe, IToolkitBase, IModuleBase
    {
        List<CPoint3> Pose { get; set; }

        IWindow3D Window3D { get; set; }

        CCircle3 Find(CPointCloud pts, string itemName);

        CCircle3 Find(CPointCloud pts, string itemName, List<CPoint3> pose);

        /// <summary>
        /// outPts is an out parameter, so an implementation that returns normally must assign it
        /// alongside the returned circle.
        /// </summary>
        CCircle3 Find(CPointCloud pts, string itemName, List<CPoint3> pose, out CPointCloud outPts);
    }

    /// <summary>
    /// 3D找平面服务接口
    /// </summary>
    public interface IFind3DPlaneServe : IToolkitBaseServe, IToolkitBase, IModuleBase
    {
        List<CPoint3> Pose { get; set; }

        IWindow3D Window3D { get; set; }

        CPlane3 Find(CPointCloud pts, string itemName);

        CPlane3 Find(CPointCloud pts, string itemName, List<CPoint3> pose);

        CPlane3 Find(CPointCloud pts, string itemName, List<CPoint3> pose, out CPointCloud outPts);
    }

    /// <summary>
    /// 找圆接口
    /// </summary>
    public interface IFindCircle : IToolkitBase, IModuleBase
    {
        /// <summary>
        /// FindPoint returns List&lt;CPoint&gt; and Fit accepts List&lt;CPoint&gt;, so points found
        /// in an image can be passed straight to Fit. The Find overloads with FindPointCirclePara
        /// and FitCirclePara combine the two steps in one call.
        /// </summary>
        List<CPoint> Pose { get; set; }

        IWindowImage WindowImage { get; set; }

        CCircle Find(CObject image);

        /// <summary>
        /// Only this overload takes an explicit CCircle roi instead of a pose or parameter objects.
        /// </summary>
        CCircle Find(CObject image, CCircle roi);

        CCircle Find(CObject image, List<CPoint> pose);

        CCircle Find(List<CPoint> point, FitCirclePara fitCirclePara);

        CCircle Find(CObject image, FindPointCirclePara findPointPara, FitCirclePara fitCirclePara);

        CCircle Find(CObject image, FindPointCirclePara findPointPara, FitCirclePara fitCirclePara, List<CPoint> pose);

        CCircle Fit(List<CPoint> points);

        List<CPoint> FindPoint(CObject image);

        List<CPoint> FindPoint(CObject image, List<CPoint> pose);

        List<CPoint> FindPoint(CObject image, FindPointCirclePara para);

        List<CPoint> FindPoint(CObject image, FindPointCirclePara para, List<CPoint> pose);

        void Debug(FindCirclePara para, List<CPoint> pose);

        void Debug(FindPointCirclePara para, List<CPoint> pose);

        /// <summary>
        /// Unlike the other two Debug overloads, this one takes fitted-from points rather than a
        /// pose, although both are List&lt;CPoint&gt;.
        /// </summary>
        void Debug(FitCirclePara para, List<CPoint> points);
    }

    /// <summary>
    /// 找线接口
    /// </summary>
    public interface IFindLine : IToolkitBase, IModuleBase
    {
        /// <summary>
        /// The line tool follows the same split as the circle tool: FindPoint yields
        /// List&lt;CPoint&gt;, and both Fit overloads take that type, one with FitLinePara.
        /// </summary>
        List<CPoint> Pose { get; set; }

        IWindowImage WindowImage { get; set; }

        CLine Find(CObject image);

        CLine Find(CObject image, List<CPoint> pose);

        CLine Find(CObject image, FindLinePara para);

        CLine Find(CObject image, FindLinePara para, List<CPoint> pose);

        CLine Find(List<CPoint> point, FitLinePara fitLinePara);

        CLine Find(CObject image, FindPointLinePara findPointPara, FitLinePara fitLinePara);

        CLine Find(CObject image, FindPointLinePara findPointPara, FitLinePara fitLinePara, List<CPoint> pose);

        CLine Fit(List<CPoint> points);

        CLine Fit(List<CPoint> points, FitLinePara para);

        List<CPoint> FindPoint(CObject image);

        List<CPoint> FindPoint(CObject image, List<CPoint> pose);

        List<CPoint> FindPoint(CObject image, FindPointLinePara para);

        List<CPoint> FindPoint(CObject image, FindPointLinePara para, List<CPoint> pose);

        /// <summary>
        /// This is the only FindPoint overload that takes an explicit CRectangle2 roi.
        /// </summary>
        List<CPoint> FindPoint(CObject image, CRectangle2 roi, FindPointLinePara para);

        void Debug(FindLinePara para, List<CPoint> pose);

        void Debug(FindPointLinePara para, List<CPoint> pose);

        void Debug(FitLinePara para, List<CPoint> pose);

        /// <summary>
        /// This Debug overload also takes an IWindowImage argument, in addition to the WindowImage
        /// property that the interface already exposes.
        /// </summary>
        void Debug(ROICalRectangle para, List<CPoint> pose, IWindowImage windowImage);
    }

    /// <summary>
    /// 找线服务接口
    /// </summary>
    public interface IFindLineServe : IToolkitBase, IModuleBase
    {
        /// <summary>
        /// Unlike IFindModelServe, ISegmentation and the 3D find services, this interface does not
        /// inherit IToolkitBaseServe, and neither does IFindPointServe.
        /// </summary>
        List<CPoint> Pose { get; set; }

        IWindowImage WindowImage { get; set; }

        CLine Find(CObject image, string itemName, List<CPoint> pose);

        CLine Fit(string itemName, List<CPoint> points);

        List<CPoint> FindPoint(CObject image, string itemName);

        List<CPoint> FindPoint(CObject image, string itemName, List<CPoint> pose);

        List<CPoint> FindPoint(CObject image, string itemName, CRectangle2 roi);

        /// <summary>
        /// AddUpdate and Delete take only the item name and return success as a bool.
        /// </summary>
        bool AddUpdate(string itemName);

        bool Delete(string itemName);

        /// <summary>
        /// The category argument uses DebugFindLineCategory, whose three members are numbered 0 to
        /// 2.
        /// </summary>
        UserControl GetUDCtl(DebugFindLineCategory category, string itemName, List<CPoint> pose);
    }

    /// <summary>
    /// 模板匹配接口
    /// </summary>
    public interface IFindModel : IToolkitBase, IModuleBase
    {
        IWindowImage WindowImage { get; set; }

        /// <summary>
        /// CreateModel reports a bool, while Find returns a list of CModelResult, so one image can
        /// yield several matches or none.
        /// </summary>
        bool CreateModel(CObject image);

        bool CreateModel(CObject image, CreateModelPara para);

        List<CModelResult> Find(CObject image);

        List<CModelResult> Find(CObject image, FindModelPara para);
    }

    /// <summary>
    /// 模板匹配服务接口
    /// </summary>
    public interface IFindModelServe : IToolkitBaseServe, IToolkitBase, IModuleBase
    {
        IWindowImage WindowImage { get; set; }

        /// <summary>
        /// The service version of CreateModel returns a string rather than a bool, and its second
        /// overload adds a model file name. ReadModel returns a plain object.
        /// </summary>
        string CreateModel(CObject imageRegion, string itemName, string modelItemName);

        string CreateModel(CObject imageRegion, string itemName, string modelItemName, string modelFileName);

        object ReadModel(string filePath);

        List<CModelResult> Find(CObject image);

        List<CModelResult> Find(CObject image, string itemName);

        List<CModelResult> Find(CObject image, string itemName, string modelItemName);
    }

    /// <summary>
    /// 找点服务接口
    /// </summary>
    public interface IFindPointServe : IToolkitBase, IModuleBase
    {
        IWindowImage WindowImage { get; set; }

        List<CPoint> Find(CObject image, string itemName);

        List<CPoint> Find(CObject image, string itemName, List<CPoint> pose);

        bool AddUpdate(string itemName);

        bool Delete(string itemName);

        /// <summary>
        /// Query, returning a list of strings, appears only on the point service.
        /// </summary>
        List<string> Query();

        UserControl GetUDCtl(string itemName, List<CPoint> pose);
    }

    /// <summary>
    /// 取像接口
    /// </summary>
    public interface IGrabImage : IToolkitBase, IModuleBase
    {
        CObject ImageOriginal { get; set; }

        ICamera Camera { get; set; }

        ILight Light { get; set; }

        IWindowImage WindowImage { get; set; }

        /// <summary>
        /// index defaults to 0, so Grab() and Grab(0) make the same call. The result is a CObject,
        /// the same type as the ImageOriginal property.
        /// </summary>
        CObject Grab(int index = 0);

        bool GrabImageBuffer();

        CObject ReadImageDown();

        CObject ReadImageUp();

        List<string> ReadImageFolder();

        bool AddImage(int index, CObject image);

        event EventHandler<GrabFinishEventArgs> GrabFinish;
    }

    /// <summary>
    /// 3D取像接口
    /// </summary>
    public interface IGrabImage3D : IToolkitBase, IModuleBase
    {
        CPointCloud PointCloud { get; set; }

        ICamera Camera { get; set; }

        IWindow3D Window3D { get; set; }

        /// <summary>
        /// The 3D grab uses two overloads instead of an optional index. It also adds ReadJoinFolder
        /// and SaveJoinFolder, which take a folder path.
        /// </summary>
        CPointCloud Grab();

        CPointCloud Grab(int indexCamera);

        bool GrabImageBuffer();

        CPointCloud ReadImageDown();

        CPointCloud ReadImageUp();

        List<string> ReadImageFolder();

        CPointCloud ReadJoinFolder(string folderPath);

        bool SaveJoinFolder(string folderPath);

        event EventHandler<GrabFinish3DEventArgs> GrabFinish;
    }

    /// <summary>
    /// 位姿接口
    /// </summary>
    public interface IPose : IToolkitBase, IModuleBase
    {
        List<CPoint> Pose { get; set; }

        IWindowImage WindowImage { get; set; }

        /// <summary>
        /// Find returns List&lt;CPoint&gt;, the same type as the pose arguments of the 2D find
        /// tools, so its result can be handed to them.
        /// </summary>
        List<CPoint> Find(CObject image);

        List<CPoint> Find(CObject image, List<CPoint> pose);
    }

    /// <summary>
    /// 3D位姿接口
    /// </summary>
    public interface IPose3D : IToolkitBase, IModuleBase
    {
        List<CPoint3> Pose { get; set; }

        IWindow3D Window3D { get; set; }

        /// <summary>
        /// Find returns List&lt;CPoint3&gt;, matching the pose arguments of the 3D circle and plane
        /// services.
        /// </summary>
        List<CPoint3> Find(CPointCloud pts);

        List<CPoint3> Find(CPointCloud pts, List<CPoint3> pose);
    }

    /// <summary>
    /// 定位接口
    /// </summary>
    public interface IPosition : IToolkitBase, IModuleBase
    {
        /// <summary>
        /// Each overload adds one argument: first an image as a plain object, then a para string.
        /// All return a list of PositionResult.
        /// </summary>
        List<PositionResult> Execute(string sn);

        List<PositionResult> Execute(string sn, object image);

        List<PositionResult> Execute(string sn, object image, string para);
    }

    /// <summary>
    /// 预处理接口
    /// </summary>
    public interface IPretreater : IToolkitBase, IModuleBase
    {
        /// <summary>
        /// Execute maps a CObject to a CObject, so its output fits any tool that takes a CObject
        /// image.
        /// </summary>
        CObject Execute(CObject image);
    }

    /// <summary>
    /// 3D预处理接口
    /// </summary>
    public interface IPretreater3D : IToolkitBase, IModuleBase
    {
        /// <summary>
        /// The 3D form maps a CPointCloud to a CPointCloud, matching the inputs of the 3D find and
        /// pose tools.
        /// </summary>
        CPointCloud Execute(CPointCloud pts);
    }

    /// <summary>
    /// 分割接口
    /// </summary>
    public interface ISegmentation : IToolkitBaseServe, IToolkitBase, IModuleBase
    {
        IWindowImage WindowImage { get; set; }

        List<CContour> Execute(CObject image, string itemName);

        /// <summary>
        /// This overload adds a CObject regionReduce; both return a list of CContour for the named
        /// item.
        /// </summary>
        List<CContour> Execute(CObject image, string itemName, CObject regionReduce);
    }

    /// <summary>
    /// 点检接口
    /// </summary>
    public interface ISpotCheck : IToolkitBase, IModuleBase
    {
        /// <summary>
        /// Both station properties carry the Module attribute, which no other member in this file
        /// carries.
        /// </summary>
        [Module]
        IMeasureStation MeasureStation { get; set; }

        [Module]
        IInstrumentStation InstrumentStation { get; set; }

        /// <summary>
        /// Execute returns a CheckResult for a serial number, GetResult and ClearResult each return
        /// a bool, and EventFinish carries CheckEventArgs.
        /// </summary>
        CheckResult Execute(string sn);

        bool GetResult();

        bool ClearResult();

        event EventHandler<CheckEventArgs> EventFinish;
    }
}
