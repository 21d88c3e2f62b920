/*
 * Declares a 3D display window that holds a current PointCloud and reads clouds from files. It
 * shows a cloud and accumulates points, lines, planes, circles, boxes, cylinders, text and poses
 * through AddObject-style calls, with ShowAdd among its calls. A box or cylinder can be drawn, its
 * result fetched through DrawFinish, and the points inside it taken with GetRoiPoints. Saving
 * covers rendered, original and screen images, exports and point-cloud files. Events cover top,
 * show, add, switch, clear, clear-result and draw changes.
 */
using System;
using System.Collections.Generic;

namespace AT.Librarys.Container.Toolkit.Vision
{
    /// <summary>
    /// 3D窗口接口
    /// </summary>
    public interface IWindow3D : IToolkitBase, IModuleBase
    {
        CPointCloud PointCloud { get; set; }

        /// <summary>
        /// The two readers take the same file path but return different types, CObject and
        /// CPointCloud, and ShowPointCloud has an overload for each.
        /// </summary>
        CObject ReadCloudObject(string filePath);

        CPointCloud ReadCloudPoint3(string filePath);

        /// <summary>
        /// All style arguments are nullable and default to null, so a caller may pass any subset of
        /// them.
        /// </summary>
        bool ShowPointCloud(float? size = null, float? opacity = null, WindowColor? color = null);

        bool ShowPointCloud(CObject pointCloud, float? size = null, float? opacity = null, WindowColor? color = null);

        bool ShowPointCloud(CPointCloud pointCloud, float? size = null, float? opacity = null, WindowColor? color = null);

        void AddObject(CPoint3 point, float? size = null, float? opacity = null, WindowColor? color = null);

        void AddObject(CPoint3[] points, float? size = null, float? opacity = null, WindowColor? color = null);

        void AddObject(CPointCloud points, float? size = null, float? opacity = null, WindowColor? color = null);

        void AddObject(CLine3 line, float? size = null, float? opacity = null, WindowColor? color = null);

        void AddObject(CLine3[] lines, float? size = null, float? opacity = null, WindowColor? color = null);

        /// <summary>
        /// The plane, box and cylinder overloads take no size, only opacity and color.
        /// </summary>
        void AddObject(CPlane3 plane, float? opacity = null, WindowColor? color = null);

        void AddObject(CPlane3[] plane, float? opacity = null, WindowColor? color = null);

        void AddObject(CCircle3 circle, float? size = null, float? opacity = null, WindowColor? color = null);

        void AddObject(CCircle3[] circle, float? size = null, float? opacity = null, WindowColor? color = null);

        void AddObject(CBox3 plane3, float? opacity = null, WindowColor? color = null);

        void AddObject(CBox3[] box, float? opacity = null, WindowColor? color = null);

        void AddObject(CCylinder3 cylinder3, float? opacity = null, WindowColor? color = null);

        void AddObject(CCylinder3[] cylinder3, float? opacity = null, WindowColor? color = null);

        void AddTextTitle(string text, float? size = null, float? opacity = null, WindowColor? color = null);

        /// <summary>
        /// A label takes two 3D positions, one for the arrow and one for the text.
        /// </summary>
        void AddTextLabel(string text, CPoint3 positionArrow, CPoint3 positionText, float? size = null, float? opacity = null, WindowColor? color = null);

        /// <summary>
        /// Unlike the other AddObject overloads, this one takes a 2D CPoint center plus length,
        /// width, angle, thickness, two factors and a Z value, rather than a 3D shape type.
        /// </summary>
        void AddObject(CPoint center, double Lenght, double width, double angle, double thickness, double factorRow, double factorCol, double valueZ, float? opacity = null, WindowColor? color = null);

        void AddPose(List<CPoint3> pose, float? size = null, float? opacity = null, WindowColor? color = null);

        void ShowAdd();

        void ShowWindowTop();

        void Draw(CBox3 box3, float? size = null, float? opacity = null, WindowColor? color = null);

        void Draw(CCylinder3 cyl, float? size = null, float? opacity = null, WindowColor? color = null);

        /// <summary>
        /// Each Draw overload has a DrawFinish with an out parameter of the same shape type, which
        /// an implementation that returns normally must assign.
        /// </summary>
        void DrawFinish(out CBox3 value);

        void DrawFinish(out CCylinder3 value);

        /// <summary>
        /// GetRoiPoints takes the same CBox3 and CCylinder3 types that DrawFinish yields, so a
        /// drawn region can be passed in directly.
        /// </summary>
        CPointCloud GetRoiPoints(CPointCloud points, CBox3 roi);

        CPointCloud GetRoiPoints(CPointCloud points, CCylinder3 roi);

        /// <summary>
        /// SaveImage, SaveImageOriginal and SaveImageScreen each come in three overloads that add a
        /// WindowImageSaveType and then an ngCategory string.
        /// </summary>
        void SaveImage(string name);

        void SaveImage(string name, WindowImageSaveType type);

        void SaveImage(string name, WindowImageSaveType type, string ngCategory);

        void SaveImageOriginal(string name);

        void SaveImageOriginal(string name, WindowImageSaveType type);

        void SaveImageOriginal(string name, WindowImageSaveType type, string ngCategory);

        void SaveImageScreen(string name);

        void SaveImageScreen(string name, WindowImageSaveType type);

        void SaveImageScreen(string name, WindowImageSaveType type, string ngCategory);

        void SaveAsImage(string filePath);

        /// <summary>
        /// binary defaults to false, and success is reported as a bool, unlike the void
        /// image-saving calls.
        /// </summary>
        bool SavePointCloud(string filePath, CPointCloud pts, bool binary = false);

        void SaveAsImage(string name, WindowImageSaveType type, CPointCloud pts);

        /// <summary>
        /// Clear and ClearResult have matching EventClear and EventClearResult events, but
        /// ClearResultTitle has no event of its own.
        /// </summary>
        void Clear();

        void ClearResult();

        void ClearResultTitle();

        event EventHandler<WindowImageTopEventArgs> EventWindowTop;

        event EventHandler<ShowPointCloudEventArgs> EventShowPointCloud;

        event EventHandler<ShowAddEventArgs> EventShowAdd;

        event EventHandler<SwitchWindowEventArgs> EventSwitchWindow;

        event EventHandler<EventArgs> EventClear;

        event EventHandler<EventArgs> EventClearResult;

        /// <summary>
        /// Draw changes are reported through DrawObjectChangeEventArgs, separately from the final
        /// value that DrawFinish returns.
        /// </summary>
        event EventHandler<DrawObjectChangeEventArgs> EventDrawObjectChange;
    }
}
