// 源文件以 using 引用、但本库中尚无类型的命名空间
namespace AT.Librarys.Container.Module { }
namespace AT.Librarys.Container.Station.Location { }
namespace AT.Librarys.Container.Toolkit.Data.DataProgressClass { }
namespace AT.Librarys.Container.Toolkit.Data.DataSaveClass { }
