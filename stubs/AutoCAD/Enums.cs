// Stand-in for the CAD system's COM enums (Autodesk.AutoCAD.Interop.Common): plain numbered
// values that the plug-in casts its eRBCT_* enums into; the names are this stand-in's own.
namespace Autodesk.AutoCAD.Interop.Common
{
    /// <summary>Colour index: 0 by block, 1 to 255 the index colours, 256 by layer.</summary>
    public enum AcColor { ByBlock = 0, Red = 1, Yellow = 2, Green = 3, Cyan = 4, Blue = 5, Magenta = 6, White = 7, ByLayer = 256 }

    /// <summary>How IntersectWith extends the two objects.</summary>
    public enum AcExtendOption { ExtendNone = 0, ExtendThisEntity = 1, ExtendOtherEntity = 2, ExtendBoth = 3 }

    public enum AcAlignment { Left = 0, Center = 1, Right = 2, Aligned = 3, Middle = 4, Fit = 5 }

    public enum AcColorMethod { ByLayer = 192, ByBlock = 193, ByRGB = 194, ByACI = 195, Foreground = 197 }

    public enum AcDimTextMovement { DimLineWithText = 0, MoveTextAddLeader = 1, MoveTextNoLeader = 2 }

    /// <summary>Selection modes of a selection set.</summary>
    public enum AcSelect { Window = 0, Crossing = 1, Fence = 2, Previous = 3, Last = 4, All = 5, WindowPolygon = 6, CrossingPolygon = 7 }

    public enum AcPlotPaperUnits { Inches = 0, Millimeters = 1, Pixels = 2 }

    public enum AcPlotRotation { Degrees000 = 0, Degrees090 = 1, Degrees180 = 2, Degrees270 = 3 }

    public enum AcPlotScale { ScaleToFit = 0, Scale1To1 = 16 }

    public enum AcKeyboardPriority { Digitizer = 0, KeyboardRunningObjSnap = 1, KeyboardEntry = 2 }

    public enum AcHatchObjectType { acHatchObject = 0, GradientObject = 1 }

    public enum AcBooleanType { Union = 0, Intersection = 1, Subtraction = 2 }

    public enum AcActiveSpace { PaperSpace = 0, ModelSpace = 1 }

    public enum AcRegenType { ActiveViewport = 0, AllViewports = 1 }

    public enum AcCoordinateSystem { World = 0, UCS = 1, Display = 2, PaperSpaceDCS = 3, OCS = 4 }

    public enum AcAngleUnits { Degrees = 0, DegreeMinuteSeconds = 1, Grads = 2, Radians = 3 }
}
