/*
 * Value holders for vision data. CPose and CPoseF hold three translations, three rotations and a
 * Type, as doubles and as floats. Their ToArrayObject packs the seven values into a fixed-order
 * object array. CPoseInfo groups named lists of points and lines, KBValue holds K and B, and
 * ClassInfo holds a class id, name, confidence and rectangle. The static Null members on CPose,
 * CPoseF, CPoseInfo and KBValue return null.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace AT.Librarys.Container.Toolkit.Vision
{
    public class CPose
    {
        public CPose()
        {
        }
        /// <summary>
        /// The arguments are stored in the order given, and Type is a double like the other six.
        /// </summary>
        public CPose(double transX, double transY, double transZ, double rotX, double rotY, double rotZ, double type)
        {
            TransX = transX;
            TransY = transY;
            TransZ = transZ;
            RotX = rotX;
            RotY = rotY;
            RotZ = rotZ;
            Type = type;
        }
        public double TransX { get; set; }
        public double TransY { get; set; }
        public double TransZ { get; set; }
        public double RotX { get; set; }
        public double RotY { get; set; }
        public double RotZ { get; set; }
        public double Type { get; set; }

        /// <summary>
        /// The order is fixed: slots 0 to 2 are TransX, TransY and TransZ, slots 3 to 5 are RotX,
        /// RotY and RotZ, and slot 6 is Type. Each slot holds a boxed double, so later changes to
        /// the pose do not reach the array. An exception is shown in a message box, and the array
        /// is returned anyway with any unfilled slots left null.
        /// </summary>
        public object[] ToArrayObject()
        {
            var objs = new object[7];
            try
            {
                objs[0] = TransX;
                objs[1] = TransY;
                objs[2] = TransZ;
                objs[3] = RotX;
                objs[4] = RotY;
                objs[5] = RotZ;
                objs[6] = Type;
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.ToString(), "异常");
            }
            return objs;
        }
        /// <summary>
        /// 空对象表示，没有任何对象意义
        /// </summary>
        public static CPose Null => null;
    }

    public class CPoseF
    {
        public CPoseF()
        {
        }
        public CPoseF(float transX, float transY, float transZ, float rotX, float rotY, float rotZ, float type)
        {
            TransX = transX;
            TransY = transY;
            TransZ = transZ;
            RotX = rotX;
            RotY = rotY;
            RotZ = rotZ;
            Type = type;
        }
        public float TransX { get; set; }
        public float TransY { get; set; }
        public float TransZ { get; set; }
        public float RotX { get; set; }
        public float RotY { get; set; }
        public float RotZ { get; set; }
        public float Type { get; set; }

        /// <summary>
        /// Same slot order as CPose.ToArrayObject, but each slot holds a boxed float. A reader must
        /// unbox it as float before converting, because casting the object straight to double
        /// throws.
        /// </summary>
        public object[] ToArrayObject()
        {
            var objs = new object[7];
            try
            {
                objs[0] = TransX;
                objs[1] = TransY;
                objs[2] = TransZ;
                objs[3] = RotX;
                objs[4] = RotY;
                objs[5] = RotZ;
                objs[6] = Type;
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.ToString(), "异常");
            }
            return objs;
        }
        /// <summary>
        /// 空对象表示，没有任何对象意义
        /// </summary>
        public static CPoseF Null => null;
    }

    /// <summary>
    /// Name starts null, while both lists start empty for each instance.
    /// </summary>
    public class CPoseInfo
    {
        public string Name { get; set; }
        /// <summary>
        /// 空对象表示，没有任何对象意义
        /// </summary>
        public static CPoseInfo Null => null;
        public List<CPoint> Points { get; set; } = new List<CPoint>();
        public List<CLine> Lines { get; set; } = new List<CLine>();
    }

    public class KBValue
    {
        /// <summary>
        /// With the parameterless constructor, K is 1 and B is 0.
        /// </summary>
        public double K { get; set; } = 1;
        public KBValue()
        {
        }
        public KBValue(double k, double b)
        {
            K = k;
            B = b;
        }
        public double B { get; set; }
        /// <summary>
        /// 空对象表示，没有任何对象意义
        /// </summary>
        public static KBValue Null => null;
    }

    public class ClassInfo
    {
        public long ClassID { get; set; }
        public string ClassName { get; set; }
        public double Confidence { get; set; }
        /// <summary>
        /// Rectangle has no initializer and stays null until it is set.
        /// </summary>
        public CRectangle2 Rectangle { get; set; }
    }
}
