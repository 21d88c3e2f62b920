namespace AT.Librarys.Container.Toolkit.Camera
{
    /// <summary>
    /// 相机接口
    /// </summary>
    public interface ICamera : IToolkitBase, IModuleBase
    {
    }
}
