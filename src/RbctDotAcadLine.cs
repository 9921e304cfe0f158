/*
 * Wraps one AutoCAD COM line behind IRbctDotAcadLine. As a MarshalByRefObject it is passed to
 * remote callers by reference, and each call runs here against _acadEnt. Point properties pass raw
 * COM objects through. IntersectWith unwraps its wrapper argument. Copy, Mirror, Mirror3D and
 * ArrayRectangular route their new COM objects through RbctDotAcadTool, and TrueColor wraps or
 * unwraps an RbctDotAcadAcCmColor.
 */
using System;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.ASD.Root;

namespace RbctDNetServer
{
  public class RbctDotAcadLine : MarshalByRefObject, IRbctDotAcadLine
  {
    /// <summary>
    /// Public so other server code can get the COM line out of a wrapper. It is set once in the
    /// constructor without a null check.
    /// </summary>
    public AcadLine _acadEnt;
    public RbctDotAcadLine(AcadLine acadEnt)
    {
      _acadEnt = acadEnt;
    }

    public virtual object StartPoint
    {
      get
      {
        return _acadEnt.StartPoint;
      }
      set
      {
        // The point object is passed to COM unchanged. StartPoint and EndPoint do no conversion or
        // checking of their own.
        _acadEnt.StartPoint = value;
      }
    }

    public virtual object EndPoint
    {
      get
      {
        return _acadEnt.EndPoint;
      }
      set
      {
        _acadEnt.EndPoint = value;
      }
    }

    public virtual object Normal
    {
      get
      {
        return _acadEnt.Normal;
      }
      set
      {
        _acadEnt.Normal = value;
      }
    }

    public virtual string Linetype
    {
      get
      {
        return _acadEnt.Linetype;
      }
      set
      {
        _acadEnt.Linetype = value;
      }
    }


    public virtual eRBCT_ACADCOLOR Color
    {
      set
      {
        // Cast by number to AcColor, so the two enums must stay in step.
        _acadEnt.color = (AcColor)value;
      }
    }

    public virtual string Layer
    {
      get
      {
        return _acadEnt.Layer;
      }
      set
      {
        _acadEnt.Layer = value;
      }
    }

    public virtual void Update()
    {
      _acadEnt.Update();
    }

    public virtual object IntersectWith(IRbctDotAcadObject obj, eRBCT_ACEXTENDOPTION option)
    {
      object acadObj = null;
      // The other entity arrives as a wrapper, so it is unwrapped with GetAcadObject before the
      // COM call. The option enum is cast by number, and the result is returned raw.
      acadObj = RbctDotAcadTool.GetAcadObject(obj);
      return _acadEnt.IntersectWith(acadObj, (AcExtendOption)option);
    }

    public virtual void Delete()
    {
      _acadEnt.Delete();
    }

    public virtual void Highlight(bool highlightFlag)
    {
      _acadEnt.Highlight(highlightFlag);
    }

    public virtual void Move(object fromPoint, object toPoint)
    {
      _acadEnt.Move(fromPoint, toPoint);
    }

    public virtual void GetBoundingBox(ref object pMinPoint, ref object pMaxPoint)
    {
      // The caller's ref values are not read. COM fills both as out parameters with the lower and
      // upper corners.
      _acadEnt.GetBoundingBox(out pMinPoint, out pMaxPoint);
    }

    public virtual double LinetypeScale
    {
      get
      {
        return _acadEnt.LinetypeScale;
      }
      set
      {
        _acadEnt.LinetypeScale = value;
      }
    }

    public virtual IRbctDotAcadObject Copy()
    {
      IRbctDotAcadObject newObj = null;
      object newAcadObj = null;
      newObj = null;
      // The new COM line is converted by CreateRbctDotObject. Mirror and Mirror3D below use the
      // same pattern for their results.
      newAcadObj = _acadEnt.Copy();
      //获得对应的RbctDot对象
      newObj = RbctDotAcadTool.CreateRbctDotObject(newAcadObj);

      return newObj;
    }

    public virtual void Rotate(object basePoint, double rotationAngle)
    {
      _acadEnt.Rotate(basePoint, rotationAngle);
    }

    public virtual void Rotate3D(object point1, object point2, double rotationAngle)
    {
      _acadEnt.Rotate3D(point1, point2, rotationAngle);
    }

    public virtual IRbctDotAcadObject Mirror(object point1, object point2)
    {
      IRbctDotAcadObject newObj = null;
      object newAcadObj = null;
      newObj = null;
      newAcadObj = _acadEnt.Mirror(point1, point2);
      //获得对应的RbctDot对象
      newObj = RbctDotAcadTool.CreateRbctDotObject(newAcadObj);

      return newObj;
    }

    public virtual IRbctDotAcadObject Mirror3D(object point1, object point2, object point3)
    {
      IRbctDotAcadObject newObj = null;
      object newAcadObj = null;
      newObj = null;
      newAcadObj = _acadEnt.Mirror3D(point1, point2, point3);
      //获得对应的RbctDot对象
      newObj = RbctDotAcadTool.CreateRbctDotObject(newAcadObj);

      return newObj;
    }

    public virtual void ScaleEntity(object basePoint, double scaleFactor)
    {
      _acadEnt.ScaleEntity(basePoint, scaleFactor);
    }

    public virtual void TransformBy(object transformationMatrix)
    {
      _acadEnt.TransformBy(transformationMatrix);
    }

    public virtual object ArrayRectangular(int NumberOfRows, int NumberOfColumns, int NumberOfLevels, double DistBetweenRows, double DistBetweenCols, double DistBetweenLevels)
    {
      object outObj = null;
      // The result is exchanged by ref through ExchangeAcadObjectToRbctDotObject before it is
      // returned, unlike IntersectWith, which returns COM output as it is.
      outObj =  _acadEnt.ArrayRectangular(NumberOfRows,NumberOfColumns,NumberOfLevels,DistBetweenRows,DistBetweenCols,DistBetweenLevels);
      RbctDotAcadTool.ExchangeAcadObjectToRbctDotObject(ref outObj);
      return outObj;
    }

    public virtual IRbctDotAcadAcCmColor TrueColor
    {
      get
      {
        // Every read wraps the current COM color in a new RbctDotAcadAcCmColor.
        IRbctDotAcadAcCmColor trueColor = new RbctDotAcadAcCmColor(_acadEnt.TrueColor);
        return trueColor;
      }
      set
      {
        RbctDotAcadAcCmColor rbctcolor = null;
        // A value that is not an RbctDotAcadAcCmColor, or a null value, is silently ignored. Only
        // that class exposes the _acadAcCmColor that COM accepts.
        rbctcolor = value as RbctDotAcadAcCmColor;
        if (rbctcolor != null)
        {
          _acadEnt.TrueColor = rbctcolor._acadAcCmColor;
        }
      }
    }

    public virtual string Handle
    {
      get
      {
        return _acadEnt.Handle;
      }
    }

    public virtual string ObjectName
    {
      get
      {
        return _acadEnt.ObjectName;
      }
    }

  }
}
