/*
 * Wraps one AutoCAD COM layout behind IRbctDotAcadLayout, reached remotely by reference as a
 * MarshalByRefObject. Every member forwards to _acadLayout. Plot enums are cast by number between
 * the eRBCT_ and Ac types, and the ref parameters on the interface are filled through COM out
 * parameters.
 */
using System;
using System.Collections.Generic;

using Autodesk.ASD.Root;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.AutoCAD.Interop;

namespace RbctDNetServer
{
    public class RbctDotAcadLayout : MarshalByRefObject, IRbctDotAcadLayout
    {
        public AcadLayout _acadLayout;

        public RbctDotAcadLayout(AcadLayout acadLayout)
        {
            _acadLayout = acadLayout;
        }
#region Implement
public virtual string Name
{
    get
{
string obj;
obj = this._acadLayout.Name; 
return obj;
}
    set
{
this._acadLayout.Name = value;

  }
}
public virtual eRBCT_ACPLOTPAPERUNITS PaperUnits
{
    set
{
// Write-only, with no getter. The eRBCT_ACPLOTPAPERUNITS value is cast by number, so it is correct
// only while both enums keep the same numbers. PlotRotation and StandardScale below follow the
// same rule.
this._acadLayout.PaperUnits = (AcPlotPaperUnits)value;

  }
}
public virtual eRBCT_ACPLOTROTATION PlotRotation
{
    set
{
this._acadLayout.PlotRotation = (AcPlotRotation)value;

  }
}
public virtual void GetCustomScale(ref double numerator,ref double denominator)
{
 
// Both ref arguments go to COM as out parameters, so their incoming values are ignored.
// GetPaperMargins and GetPaperSize work the same way.
this._acadLayout.GetCustomScale(out numerator,out denominator);






}
public virtual void SetCustomScale(double numerator,double denominator)
{
 
this._acadLayout.SetCustomScale(numerator,denominator);






}
public virtual void GetPaperMargins(ref System.Object lowerLeft,ref System.Object upperRight)
{
 
this._acadLayout.GetPaperMargins(out lowerLeft,out upperRight);






}
public virtual void GetPaperSize(ref double width,ref double height)
{
 
this._acadLayout.GetPaperSize(out width,out height);






}
/// <summary>
/// Get-only: the plot origin is returned as the raw COM object and cannot be set through this
/// wrapper.
/// </summary>
public virtual object PlotOrigin
{
    get
{
object obj;
obj = this._acadLayout.PlotOrigin; 
return obj;
}
}
public virtual string ConfigName
{
    get
{
string obj;
obj = this._acadLayout.ConfigName; 
return obj;
}
    set
{
this._acadLayout.ConfigName = value;
}
}
public virtual string CanonicalMediaName
{
    get
{
string obj;
obj = this._acadLayout.CanonicalMediaName; 
return obj;
}
    set
{
this._acadLayout.CanonicalMediaName = value;
}
}
public virtual eRBCT_ACPLOTSCALE StandardScale
{
    set
{
this._acadLayout.StandardScale = (AcPlotScale)value;

  }
}
public virtual string StyleSheet
{
    get
{
string obj;
obj = this._acadLayout.StyleSheet; 
return obj;
}
    set
{
this._acadLayout.StyleSheet = value;

  }
}
public virtual string Handle
{
    get
{
string obj;
obj = this._acadLayout.Handle; 
return obj;
}
}
public virtual string ObjectName
{
    get
{
string obj;
obj = this._acadLayout.ObjectName; 
return obj;
}
}
#endregion
    }
}
