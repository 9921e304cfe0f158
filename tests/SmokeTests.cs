using Xunit;
using RbctDNetServer;
using Autodesk.ASD.Root;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SmokeTests
{
    [Fact]
    public void LineAndCircle()
    {
        IRbctDotAcadModelSpace ms = new RbctDotCad().GetAutoCAD().ActiveDocument.ModelSpace;
        IRbctDotAcadLine line = ms.AddLine(new double[] { 0, 0, 0 }, new double[] { 3, 4, 0 });
        IRbctDotAcadCircle circle = ms.AddCircle(new double[] { 1, 1, 0 }, 2.5);
        Assert.Equal(new double[] { 0, 0, 0 }, (double[])line.StartPoint);
        Assert.Equal(new double[] { 3, 4, 0 }, (double[])line.EndPoint);
        Assert.Equal(5.0, circle.Diameter, 9);
        Assert.NotEqual(line.Handle, circle.Handle);
    }
}
