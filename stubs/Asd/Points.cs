// Stand-in of the ASD remote contract: the points that attribute parameters carry across remoting.
using System;

namespace Autodesk.ASD.Root
{
    [Serializable]
    public class RbctDotPoint2d
    {
        public double X;
        public double Y;

        public RbctDotPoint2d()
        {
        }

        public RbctDotPoint2d(double x, double y)
        {
            X = x;
            Y = y;
        }
    }

    [Serializable]
    public class RbctDotPoint3d
    {
        public double X;
        public double Y;
        public double Z;

        public RbctDotPoint3d()
        {
        }

        public RbctDotPoint3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }
}
