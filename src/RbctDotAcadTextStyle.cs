/*
 * Exposes one AutoCAD text style across the remoting boundary. Every call and property forwards
 * directly to the wrapped COM object with no caching, so each read reflects the drawing's current
 * values. Name, Handle and ObjectName are get-only here.
 */
using Autodesk.AutoCAD.Interop;
using System;
using Autodesk.ASD.Root;
using Autodesk.AutoCAD.Interop.Common;

namespace RbctDNetServer
{
public class RbctDotAcadTextStyle : System.MarshalByRefObject, IRbctDotAcadTextStyle
{
    protected AcadTextStyle _acadTextStyle;

	public RbctDotAcadTextStyle(AcadTextStyle acadTextStyle)
	{
        _acadTextStyle = acadTextStyle;
	}

    /// <summary>
    /// All five font arguments reach AcadTextStyle.SetFont unchanged, with no range check on
    /// charset or pitchAndFamily in this wrapper.
    /// </summary>
    public virtual void SetFont(string typeFace, bool bold, bool italic, int charset, int pitchAndFamily)
    {
        _acadTextStyle.SetFont(typeFace, bold, italic, charset, pitchAndFamily);
    }

    public virtual double Height
    {
        get
        {
            double height = _acadTextStyle.Height;
            return height;
        }
        set
        {
            // Writes straight through to the style, leaving any validation of the height to
            // AutoCAD.
            _acadTextStyle.Height = value;
        }
    }

    public virtual string Name
    {
        get
        {
            string name = _acadTextStyle.Name;
            return name;
        }
    }

    public virtual string Handle
    {
        get
        {
            string handle = _acadTextStyle.Handle;
            return handle;
        }
    }

    public virtual string ObjectName
    {
        get
        {
            string objectName = _acadTextStyle.ObjectName;
            return objectName;
        }
    }


}
}
