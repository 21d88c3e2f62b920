/*
 * Declares a light-source controller with connect and disconnect calls and per-channel operations.
 * A channel can be opened, opened with a value or closed, its integer intensity can be set and
 * read back, and a text remark can be stored and fetched.
 */
namespace AT.Librarys.Container.Toolkit.Light
{
    /// <summary>
    /// 光源接口
    /// </summary>
    public interface ILight : IToolkitBase, IModuleBase
    {
        bool Connected { get; }

        bool Connect();

        bool Disconnect();

        bool Open(int channel);

        bool Open(int channel, int Value);

        bool Close(int channel);

        bool Set(int channel, int intensity);

        int Get(int channel);

        bool SetRemark(int channel, string remark);

        string GetRemark(int channel);
    }
}
