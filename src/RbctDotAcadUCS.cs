/*
 * Remotable wrapper around one AutoCAD user coordinate system. Every property and method forwards
 * to the COM object with no caching or conversion. Origin, XVector and YVector pass through as
 * untyped objects, so callers must supply values in the shape AutoCAD's COM interface accepts.
 */
using Autodesk.AutoCAD.Interop;
using System;
using Autodesk.ASD.Root;
using Autodesk.AutoCAD.Interop.Common;

namespace RbctDNetServer
{
public class RbctDotAcadUCS : System.MarshalByRefObject, IRbctDotAcadUCS
{
    /// <summary>
    /// Public, unlike the protected field of the text style wrapper, so code holding this class can
    /// reach the COM object directly.
    /// </summary>
    public AcadUCS _acadUCS;

	public RbctDotAcadUCS(AcadUCS acadUCS)
	{
        _acadUCS = acadUCS;
	}

    public virtual string Name
    {
        get
        {
            string name = _acadUCS.Name;
            return name;
        }
        set
        {
            _acadUCS.Name = value;
        }
    }

    /// <summary>
    /// Typed as object to carry the COM variant; it is passed through without inspection, so a
    /// wrongly shaped point fails only inside AutoCAD.
    /// </summary>
    public virtual Object Origin
    {
        get
        {
            Object origin = _acadUCS.Origin;
            return origin;
        }
        set
        {
            _acadUCS.Origin = value;
        }
    }

    public virtual Object XVector
    {
        get
        {
            Object xVector = _acadUCS.XVector;
            return xVector;
        }
        set
        {
            _acadUCS.XVector = value;
        }
    }

    public virtual Object YVector
    {
        get
        {
            Object yVector = _acadUCS.YVector;
            return yVector;
        }
        set
        {
            _acadUCS.YVector = value;
        }
    }

    /// <summary>
    /// Returns the matrix exactly as the untyped value AutoCAD's GetUCSMatrix gives back, with no
    /// conversion here.
    /// </summary>
    public virtual object GetUCSMatrix()
    {
        object result = _acadUCS.GetUCSMatrix();
        return result;
    }

    public virtual string Handle
    {
        get
        {
            string handle = _acadUCS.Handle;
            return handle;
        }
    }

    public virtual string ObjectName
    {
        get
        {
            string objectName = _acadUCS.ObjectName;
            return objectName;
        }
    }


}
}
