using System;
using System.Collections.Generic;
using System.Runtime.InteropServices; // For MarshalAs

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
/// <summary>
/// Write-only. The value is cast straight to AcPlotPaperUnits, so the eRBCT enum's numbers must
/// match the interop enum one for one.
/// </summary>
public virtual eRBCT_ACPLOTPAPERUNITS PaperUnits
{
    set
{
this._acadLayout.PaperUnits = (AcPlotPaperUnits)value;

  }
}
/// <summary>
/// Write-only, with the same direct numeric cast to AcPlotRotation.
/// </summary>
public virtual eRBCT_ACPLOTROTATION PlotRotation
{
    set
{
this._acadLayout.PlotRotation = (AcPlotRotation)value;

  }
}
/// <summary>
/// The ref parameters are filled from the COM out parameters, so their incoming values are ignored.
/// </summary>
public virtual void GetCustomScale(ref double numerator,ref double denominator)
{
 
this._acadLayout.GetCustomScale(out numerator,out denominator);






}
public virtual void SetCustomScale(double numerator,double denominator)
{
 
this._acadLayout.SetCustomScale(numerator,denominator);






}
/// <summary>
/// Both corners come back as untyped objects, as the COM call returns them.
/// </summary>
public virtual void GetPaperMargins(ref System.Object lowerLeft,ref System.Object upperRight)
{
 
this._acadLayout.GetPaperMargins(out lowerLeft,out upperRight);






}
public virtual void GetPaperSize(ref double width,ref double height)
{
 
this._acadLayout.GetPaperSize(out width,out height);






}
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
/// <summary>
/// Write-only. The value is cast to AcPlotScale by number, so the two enums must stay aligned.
/// </summary>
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
    public class RbctDotAcadLayouts : MarshalByRefObject, IRbctDotAcadLayouts
    {
        protected Autodesk.AutoCAD.Interop.Common.AcadLayouts _acadLayouts;
        /// <summary>
        /// Wrappers are cached here once per refresh; Count reads this list, not the live
        /// collection.
        /// </summary>
        protected List<IRbctDotAcadLayout> _items;

        public RbctDotAcadLayouts(AcadLayouts acadLayouts)
        {
           this._acadLayouts = acadLayouts;
           _items = new List<IRbctDotAcadLayout>();
           ResetItems();
        }

        /// <summary>
        /// Rebuilds the cached wrapper list from the live layouts collection, so Count and
        /// GetEnumerator reflect the drawing as of the last call to this method, not later changes
        /// made directly in the application.
        /// </summary>
        protected void ResetItems()
        {
           System.Collections.IEnumerator enumerator = null;
           IDisposable disposable;
            IRbctDotAcadLayout item = null;
            AcadLayout tempItem = null;
            item = null;
            // Clearing first keeps each layout from being wrapped twice when this runs again after
            // Add.
            this._items.Clear();
            enumerator = _acadLayouts.GetEnumerator();
            try
            {
               while (enumerator.MoveNext())
               {
                   tempItem = (AcadLayout)enumerator.Current;
                   item = new RbctDotAcadLayout(tempItem);
                   this._items.Add(item);
               }
            }
            finally {
                // The COM enumerator may or may not implement IDisposable, so it is released only
                // when it does, and the finally block releases it even if a cast inside the loop
                // throws.
                disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
           }
           
        }

#region Implement
/// <summary>
/// Enumerates the cached snapshot. A layout added from outside this wrapper is missing until the
/// next Add.
/// </summary>
public virtual System.Collections.IEnumerator GetEnumerator()
{
System.Collections.IEnumerator obj;
obj = (System.Collections.IEnumerator) this._items.GetEnumerator(); 
return obj;
}
public virtual IRbctDotAcadLayout Add(string name)
{
IRbctDotAcadLayout obj;
Autodesk.AutoCAD.Interop.Common.AcadLayout autoObj;
autoObj = null;
// The new layout is added to the drawing before the cache is rebuilt, so the refreshed list
// already contains it. If Add throws, for example on a duplicate name, the cache is left as it
// was.
autoObj = this._acadLayouts.Add(name);
this.ResetItems();
// This returns a separate wrapper around the same layout, not the instance now held in _items.
obj = new RbctDotAcadLayout(autoObj);
return obj;
}
/// <summary>
/// Counts the cached wrappers, not the live layouts collection.
/// </summary>
public virtual int Count
{
    get
{
int obj;
obj = this._items.Count; 
return obj;
}
}
public virtual string Handle
{
    get
{
string obj;
obj = this._acadLayouts.Handle; 
return obj;
}
}
public virtual string ObjectName
{
    get
{
string obj;
obj = this._acadLayouts.ObjectName; 
return obj;
}
}
#endregion
    }
    public class RbctDotAcadLineType : MarshalByRefObject, IRbctDotAcadLineType
    {
        protected Autodesk.AutoCAD.Interop.Common.AcadLineType _acadLineType;
        
        public RbctDotAcadLineType(AcadLineType acadLineType)
        {
            this._acadLineType = acadLineType;
        }
       


#region Implement
public virtual string Name
{
    get
{
string obj;
obj = this._acadLineType.Name; 
return obj;
}
    set
{
this._acadLineType.Name = value;
}
}
public virtual string Handle
{
    get
{
string obj;
obj = this._acadLineType.Handle; 
return obj;
}
}
public virtual string ObjectName
{
    get
{
string obj;
obj = this._acadLineType.ObjectName; 
return obj;
}
}
#endregion
    }
    public class RbctDotAcadLineTypes : MarshalByRefObject, IRbctDotAcadLineTypes
    {
        protected Autodesk.AutoCAD.Interop.Common.AcadLineTypes _acadLineTypes;
        protected List<IRbctDotAcadLineType> _items;

        public RbctDotAcadLineTypes(AcadLineTypes acadLineTypes)
        {
           this._acadLineTypes = acadLineTypes;
           _items = new List<IRbctDotAcadLineType>();
           ResetItems();
        }

        /// <summary>
        /// Same rebuild as for layouts: the cache only changes when ResetItems runs, which is at
        /// construction and after Load or Add.
        /// </summary>
        protected void ResetItems()
        {
           System.Collections.IEnumerator enumerator = null;
           IDisposable disposable;
            IRbctDotAcadLineType item = null;
            AcadLineType tempItem = null;
            item = null;
            this._items.Clear();
            enumerator = _acadLineTypes.GetEnumerator();
            try
            {
               while (enumerator.MoveNext())
               {
                   tempItem = (AcadLineType)enumerator.Current;
                   item = new RbctDotAcadLineType(tempItem);
                   this._items.Add(item);
               }
            }
            finally {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
           }
           
        }

#region Implement
/// <summary>
/// Enumerates the cached snapshot, which is refreshed only by Load and Add.
/// </summary>
public virtual System.Collections.IEnumerator GetEnumerator()
{
System.Collections.IEnumerator obj;
obj = (System.Collections.IEnumerator) this._items.GetEnumerator(); 
return obj;
}
public virtual void Load(string name,string fileName)
{
 
// The line types are loaded from the file before the cache refresh, so the new entries show up in
// Count. If Load throws, the refresh is skipped and the cache keeps its old contents.
this._acadLineTypes.Load(name,fileName);
this.ResetItems();




}
public virtual IRbctDotAcadLineType Add(string name)
{
IRbctDotAcadLineType obj;
Autodesk.AutoCAD.Interop.Common.AcadLineType autoObj;
autoObj = null;
// The new wrapper is created separately from the one put into _items during the refresh, so the
// two are different objects around one line type.
autoObj = this._acadLineTypes.Add(name);
this.ResetItems();
obj = new RbctDotAcadLineType(autoObj);
return obj;
}
/// <summary>
/// The count of the cached list, which can differ from the live collection between refreshes.
/// </summary>
public virtual int Count
{
    get
{
int obj;
obj = this._items.Count; 
return obj;
}
}
public virtual string Handle
{
    get
{
string obj;
obj = this._acadLineTypes.Handle; 
return obj;
}
}
public virtual string ObjectName
{
    get
{
string obj;
obj = this._acadLineTypes.ObjectName; 
return obj;
}
}
#endregion
    }
    public class RbctDotAcadPreferencesSelection : MarshalByRefObject, IRbctDotAcadPreferencesSelection
    {
        public AcadPreferencesSelection _acadPreferencesSelection;
        
        public RbctDotAcadPreferencesSelection(AcadPreferencesSelection acadPreferencesSelection)
        {
            _acadPreferencesSelection = acadPreferencesSelection;
        }
       


#region Implement
/// <summary>
/// U1 marshaling passes the bool as a single byte on both get and set.
/// </summary>
public virtual bool PickGroup
{
    [return:MarshalAs(UnmanagedType.U1)]
    get
{
bool obj;
obj = this._acadPreferencesSelection.PickGroup; 
return obj;
}
    [param:MarshalAs(UnmanagedType.U1)]
    set
{
this._acadPreferencesSelection.PickGroup = value;
}
}
#endregion
    }
    public class RbctDotAcadPreferencesSystem : MarshalByRefObject, IRbctDotAcadPreferencesSystem
    {
        public AcadPreferencesSystem _acadPreferencesSystem;
        
        public RbctDotAcadPreferencesSystem(AcadPreferencesSystem acadPreferencesSystem)
        {
            _acadPreferencesSystem = acadPreferencesSystem;
        }
       


#region Implement
public virtual bool ShowWarningMessages
{
    [return:MarshalAs(UnmanagedType.U1)]
    get
{
bool obj;
obj = this._acadPreferencesSystem.ShowWarningMessages; 
return obj;
}
    [param:MarshalAs(UnmanagedType.U1)]
    set
{
this._acadPreferencesSystem.ShowWarningMessages = value;
}
}
#endregion
    }
    public class RbctDotAcadPreferencesUser : MarshalByRefObject, IRbctDotAcadPreferencesUser
    {
        public AcadPreferencesUser _acadPreferencesUser;
        
        public RbctDotAcadPreferencesUser(AcadPreferencesUser acadPreferencesUser)
        {
            _acadPreferencesUser = acadPreferencesUser;
        }
       


#region Implement
/// <summary>
/// Write-only, cast by number to AcKeyboardPriority.
/// </summary>
public virtual eRBCT_ACKEYBOARDPRIORITY KeyboardPriority
{
    set
{
this._acadPreferencesUser.KeyboardPriority = (AcKeyboardPriority)value;

  }
}
#endregion
    }
    public class RbctDotAcadPreferencesDisplay : MarshalByRefObject, IRbctDotAcadPreferencesDisplay
    {
        public AcadPreferencesDisplay _acadPreferencesDisplay;
        
        public RbctDotAcadPreferencesDisplay(AcadPreferencesDisplay acadPreferencesDisplay)
        {
            _acadPreferencesDisplay = acadPreferencesDisplay;
        }
       


#region Implement
public virtual bool LayoutCreateViewport
{
    [return:MarshalAs(UnmanagedType.U1)]
    get
{
bool obj;
obj = this._acadPreferencesDisplay.LayoutCreateViewport; 
return obj;
}
    [param:MarshalAs(UnmanagedType.U1)]
    set
{
this._acadPreferencesDisplay.LayoutCreateViewport = value;
}
}
#endregion
    }
    public class RbctDotAcadPreferences : MarshalByRefObject, IRbctDotAcadPreferences
    {
        public AcadPreferences _acadPreferences;
        
        public RbctDotAcadPreferences(AcadPreferences acadPreferences)
        {
            _acadPreferences = acadPreferences;
        }
         #region Implement
/// <summary>
/// Each get wraps the COM object in a new wrapper, so two reads never return the same instance.
/// </summary>
public virtual Autodesk.ASD.Root.IRbctDotAutoCAD Application
{
    get
{
Autodesk.ASD.Root.IRbctDotAutoCAD obj;
Autodesk.AutoCAD.Interop.AcadApplication autoObj;
autoObj = this._acadPreferences.Application;
obj = new RbctDotAutoCAD(autoObj);
return obj;
}
}
/// <summary>
/// A fresh wrapper is created on every access, and the same holds for System, User and Display.
/// </summary>
public virtual Autodesk.ASD.Root.IRbctDotAcadPreferencesSelection Selection
{
    get
{
Autodesk.ASD.Root.IRbctDotAcadPreferencesSelection obj;
Autodesk.AutoCAD.Interop.AcadPreferencesSelection autoObj;
autoObj = this._acadPreferences.Selection;
obj = new RbctDotAcadPreferencesSelection(autoObj);
return obj;
}
}
public virtual Autodesk.ASD.Root.IRbctDotAcadPreferencesSystem System
{
    get
{
Autodesk.ASD.Root.IRbctDotAcadPreferencesSystem obj;
Autodesk.AutoCAD.Interop.AcadPreferencesSystem autoObj;
autoObj = this._acadPreferences.System;
obj = new RbctDotAcadPreferencesSystem(autoObj);
return obj;
}
}
public virtual Autodesk.ASD.Root.IRbctDotAcadPreferencesUser User
{
    get
{
Autodesk.ASD.Root.IRbctDotAcadPreferencesUser obj;
Autodesk.AutoCAD.Interop.AcadPreferencesUser autoObj;
autoObj = this._acadPreferences.User;
obj = new RbctDotAcadPreferencesUser(autoObj);
return obj;
}
}
public virtual Autodesk.ASD.Root.IRbctDotAcadPreferencesDisplay Display
{
    get
{
Autodesk.ASD.Root.IRbctDotAcadPreferencesDisplay obj;
Autodesk.AutoCAD.Interop.AcadPreferencesDisplay autoObj;
autoObj = this._acadPreferences.Display;
obj = new RbctDotAcadPreferencesDisplay(autoObj);
return obj;
}
}
#endregion
    }
    public class RbctDotAcadObject : MarshalByRefObject, IRbctDotAcadObject
    {
        public IAcadObject _acadObj;
        
        /// <summary>
        /// The cast throws InvalidCastException when the object does not implement IAcadObject.
        /// </summary>
        public RbctDotAcadObject(Object acadObj)
        {
            this._acadObj = (IAcadObject) acadObj;
        }
       
#region Implement
public virtual string Handle
{
    get
{
string obj;
obj = this._acadObj.Handle; 
return obj;
}
}
public virtual string ObjectName
{
    get
{
string obj;
obj = this._acadObj.ObjectName; 
return obj;
}
}
#endregion
    }
    /// <summary>
    /// Each Add method creates the entity in model space right away and returns a new remote
    /// wrapper around it.
    /// </summary>
    public class RbctDotAcadModelSpace: MarshalByRefObject, IRbctDotAcadModelSpace
    {
        protected Autodesk.AutoCAD.Interop.Common.AcadModelSpace _acadSpace;

        public RbctDotAcadModelSpace(Autodesk.AutoCAD.Interop.Common.AcadModelSpace acadSpace)
        {
            _acadSpace = acadSpace;
        }


        #region Implement IRbctDotAcadModelSpace
        public virtual IRbctDotAcadArc AddArc(object center,double radius,double startAngle,double endAngle)
        {
            IRbctDotAcadArc acadArc = new RbctDotAcadArc(_acadSpace.AddArc(center,radius,startAngle,endAngle));
            return acadArc;
        }

        public virtual IRbctDotAcadCircle AddCircle(object center,double radius)
        {
            IRbctDotAcadCircle acadCircle = new RbctDotAcadCircle(_acadSpace.AddCircle(center,radius));
            return acadCircle;
        }

        public virtual IRbctDotAcadHatch AddHatch(int patternType,string patternName, [MarshalAs(UnmanagedType.U1)] bool associativity)
        {
            // The hatch object type is always acHatchObject; callers cannot pick another kind.
            AcadHatch tmpHatch = _acadSpace.AddHatch(patternType, patternName, associativity, AcHatchObjectType.acHatchObject);
            IRbctDotAcadHatch acadHatch = new RbctDotAcadHatch(tmpHatch);

            return acadHatch;
        }

        public virtual IRbctDotAcadLine AddLine(object startPoint,object endPoint)
        {
            IRbctDotAcadLine acadLine = new RbctDotAcadLine(_acadSpace.AddLine(startPoint,endPoint));
            return acadLine;
        }

        public virtual IRbctDotAcadPolyline AddPolyline(object verticesList)
        {
            IRbctDotAcadPolyline acadPolyline = new RbctDotAcadPolyline(_acadSpace.AddPolyline(verticesList));
            return acadPolyline;
        }

        public virtual IRbctDotAcadLWPolyline AddLightWeightPolyline(object verticesList)
        {
            IRbctDotAcadLWPolyline acadPolyline = new RbctDotAcadLWPolyline(_acadSpace.AddLightWeightPolyline(verticesList));
            return acadPolyline;
        }

        public virtual IRbctDotAcadText AddText(string textString, object insertionPoint, double height)
        {
            IRbctDotAcadText acadText = new RbctDotAcadText(_acadSpace.AddText(textString, insertionPoint, height));
            return acadText;
        }

        public virtual IRbctDotAcadBlockReference InsertBlock(object insertionPoint,string name,double xScale,double yScale,double zScale,double rotation)
        {
            // The trailing null is passed as the last argument to InsertBlock.
            IRbctDotAcadBlockReference acadBlockRef = new RbctDotAcadBlockReference(_acadSpace.InsertBlock(insertionPoint, name, xScale, yScale, zScale, rotation, null));
            return acadBlockRef;
        }

        public virtual IRbctDotAcadPolygonMesh Add3DMesh(int m,int n,object pointsMatrix)
        {
            IRbctDotAcadPolygonMesh acadPolygonMesh = new RbctDotAcadPolygonMesh(_acadSpace.Add3DMesh(m,n,pointsMatrix));
            return acadPolygonMesh;
        }

        public virtual IRbctDotAcad3DPolyline Add3DPoly(object pointsArray)
        {
            IRbctDotAcad3DPolyline acad3DPolyline = new RbctDotAcad3DPolyline(_acadSpace.Add3DPoly(pointsArray));
            return acad3DPolyline;
        }

        public virtual IRbctDotAcadRay AddRay(object point1,object point2)
        {
            IRbctDotAcadRay acadRay = new RbctDotAcadRay(_acadSpace.AddRay(point1,point2));
            return acadRay;
        }

        public virtual IRbctDotAcadXline AddXline(object point1,object point2)
        {
            IRbctDotAcadXline acadXline = new RbctDotAcadXline(_acadSpace.AddXline(point1,point2));
            return acadXline;
        }

        public virtual IRbctDotAcadDimAligned AddDimAligned(object extLine1Point,object extLine2Point,object textPosition)
        {
            IRbctDotAcadDimAligned acadDimAlign = new RbctDotAcadDimAligned(_acadSpace.AddDimAligned(extLine1Point,extLine2Point,textPosition));
            return acadDimAlign;
        }

        public virtual IRbctDotAcadDimDiametric AddDimDiametric(object chordPoint,object farChordPoint,double leaderLength)
        {
            IRbctDotAcadDimDiametric acadDimDiametric = new RbctDotAcadDimDiametric(_acadSpace.AddDimDiametric(chordPoint,farChordPoint,leaderLength));
            return acadDimDiametric;
        }

        public virtual IRbctDotAcadDimRadial AddDimRadial(object center,object chordPoint,double leaderLength)
        {
            IRbctDotAcadDimRadial acadDimRadial = new RbctDotAcadDimRadial(_acadSpace.AddDimRadial(center,chordPoint,leaderLength));
            return acadDimRadial;
        }

        public virtual IRbctDotAcadDimAngular AddDimAngular(object angleVertex,object firstEndPoint,object secondEndPoint,object textPoint)
        {

            IRbctDotAcadDimAngular acadDimAngular = new RbctDotAcadDimAngular(_acadSpace.AddDimAngular(angleVertex,firstEndPoint,secondEndPoint,textPoint));
            return acadDimAngular;
        }

        /// <summary>
        /// The caller's list is turned into an entity array before calling AddRegion. The COM
        /// result is then swapped for wrapper objects in place, so the caller gets back an object
        /// rather than a typed wrapper.
        /// </summary>
        public virtual object AddRegion(object objectList)
        {
            Object obj = null;
            Object entityList = null;
            obj = null;
			entityList = RbctDotAcadTool.CreateAcadEntityArray(objectList);
			obj = _acadSpace.AddRegion(entityList);
			// Runs after AddRegion, since it rewrites the returned obj by reference.
			RbctDotAcadTool.ExchangeAcadObjectToRbctDotObject(ref obj);
            return obj;
        }

        public virtual string Name
        {
     get
     {
       string name;
       name = this._acadSpace.Name;
       return name;
     }
      set
     {
        this._acadSpace.Name=value;
     }
        }

        public virtual string Handle
        {
            get
            {
                string handle;
                handle = this._acadSpace.Handle;
                return handle;
            }
        }

        public virtual string ObjectName
        {
            get
            {
                string objectName;
                objectName = this._acadSpace.ObjectName;
                return objectName;
            }
        }        
        #endregion
    }
}
