/*
 * Data holders for robots. RobotPos carries six double coordinates, a hand, a local number, four
 * integers P1 to P4, and a label and PID that start null. RobotStuts holds a list of
 * RobotStutsKeyValue name and state strings, which both start empty.
 */
using System.Collections.Generic;
namespace AT.Librarys.Container.Toolkit.Motion
{
    public class RobotPos
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public double U { get; set; }
        public double V { get; set; }
        public double W { get; set; }
        public RobotHand Hand { get; set; }
        public int LocalNo { get; set; }
        public int P1 { get; set; }
        public int P2 { get; set; }
        public int P3 { get; set; }
        public int P4 { get; set; }
        public string Label { get; set; }
        public string PID { get; set; }
        public RobotPos()
        { }
    }

    public class RobotStuts
    {
        /// <summary>
        /// A public field rather than a property. It starts as an empty list, so entries can be
        /// added without creating it first.
        /// </summary>
        public List<RobotStutsKeyValue> Items = new List<RobotStutsKeyValue>();
        public RobotStuts()
        {
            
        }
    }
    public class RobotStutsKeyValue
    {
        public string Name { get; set; } = "";
        public string State { get; set; } = "";
        public RobotStutsKeyValue()
        {
            
        }
    }
}
