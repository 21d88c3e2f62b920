/*
 * Integer and float width and height pairs, both 1000 by 1000 from the parameterless constructor,
 * each with a static Null member that returns null.
 */
namespace AT.Librarys.Container.Toolkit.Vision
{
    public class CSize
    {
        public int Width { get; set; } = 1000;
        public int Height { get; set; } = 1000;
        public CSize()
        {
        }
        public CSize(int widht, int height)
        {
            Width = widht;
            Height = height;
        }
        /// <summary>
        /// 空对象表示，没有任何对象意义
        /// </summary>
        public static CSize Null => null;
    }

    public class CSizeF
    {
        public float Width { get; set; } = 1000;
        public float Height { get; set; } = 1000;
        public CSizeF()
        {
        }
        /// <summary>
        /// The constructor takes ints and widens them to float, so a fractional size has to be set
        /// through the properties.
        /// </summary>
        public CSizeF(int widht, int height)
        {
            Width = widht;
            Height = height;
        }
        /// <summary>
        /// 空对象表示，没有任何对象意义
        /// </summary>
        public static CSizeF Null => null;
    }
}
