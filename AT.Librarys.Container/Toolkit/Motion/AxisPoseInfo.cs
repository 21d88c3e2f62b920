/*
 * Plain point with X, Y and Z coordinates as doubles.
 */
namespace AT.Librarys.Container.Toolkit.Motion
{
    public class CPointXYZ
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }
}
