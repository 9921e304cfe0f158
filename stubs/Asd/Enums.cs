// Stand-in of the ASD remote contract: its enums. The eRBCT_AC* values match the CAD system's
// Ac* enums number for number, because the wrappers cast one into the other.
namespace Autodesk.ASD.Root
{
    public enum eRBCT_OBJ { eRbctObject1, eRbctObject2, eRbctObject3, eRbctObject4 }

    public enum RbctAttribute
    {
        eRbctAttribute1, eRbctAttribute2, eRbctAttribute3, eRbctAttribute4, eRbctAttribute5, eRbctAttribute6,
        eRbctAttribute7, eRbctAttribute8, eRbctAttribute9, eRbctAttribute10, eRbctAttribute11, eRbctAttribute12
    }

    public enum RbctParameter
    {
        eRbctParameter1, eRbctParameter2, eRbctParameter3, eRbctParameter4, eRbctParameter5, eRbctParameter6,
        eRbctParameter7, eRbctParameter8, eRbctParameter9, eRbctParameter10, eRbctParameter11, eRbctParameter12,
        eRbctParameter13, eRbctParameter14, eRbctParameter15, eRbctParameter16, eRbctParameter17, eRbctParameter18,
        eRbctParameter19, eRbctParameter20, eRbctParameter21, eRbctParameter22, eRbctParameter23
    }

    public enum RBCTCONTEXT_TYPE { eRbctContext1, eRbctContext2 }

    public enum eRBCT_ACADCOLOR
    {
        eRbctByBlock = 0, eRbctRed = 1, eRbctYellow = 2, eRbctGreen = 3, eRbctCyan = 4, eRbctBlue = 5,
        eRbctMagenta = 6, eRbctWhite = 7, eRbctByLayer = 256
    }

    public enum eRBCT_ACEXTENDOPTION { eRbctExtendNone = 0, eRbctExtendThisEntity = 1, eRbctExtendOtherEntity = 2, eRbctExtendBoth = 3 }

    public enum eRBCT_ACALIGMENT { eRbctLeft = 0, eRbctCenter = 1, eRbctRight = 2, eRbctAligned = 3, eRbctMiddle = 4, eRbctFit = 5 }

    public enum eRBCT_ACCOLORMETHOD { eRbctByLayer = 192, eRbctByBlock = 193, eRbctByRGB = 194, eRbctByACI = 195, eRbctForeground = 197 }

    public enum eRBCT_ACDIMTEXTMOVEMENT { eRbctDimLineWithText = 0, eRbctMoveTextAddLeader = 1, eRbctMoveTextNoLeader = 2 }

    public enum eRBCT_ACSELECT
    {
        eRbctWindow = 0, eRbctCrossing = 1, eRbctFence = 2, eRbctPrevious = 3, eRbctLast = 4, eRbctAll = 5,
        eRbctWindowPolygon = 6, eRbctCrossingPolygon = 7
    }

    public enum eRBCT_ACPLOTPAPERUNITS { eRbctInches = 0, eRbctMillimeters = 1, eRbctPixels = 2 }

    public enum eRBCT_ACPLOTROTATION { eRbctDegrees000 = 0, eRbctDegrees090 = 1, eRbctDegrees180 = 2, eRbctDegrees270 = 3 }

    public enum eRBCT_ACPLOTSCALE { eRbctScaleToFit = 0, eRbctScale1To1 = 16 }

    public enum eRBCT_ACKEYBOARDPRIORITY { eRbctDigitizer = 0, eRbctKeyboardRunningObjSnap = 1, eRbctKeyboardEntry = 2 }

    public enum eRBCT_ACBOOLEANTYPE { eRbctUnion = 0, eRbctIntersection = 1, eRbctSubtraction = 2 }

    public enum eRBCT_ACTIVESPACE { eRbctPaperSpace = 0, eRbctModelSpace = 1 }

    public enum eRBCT_ACREGENTYPE { eRbctActiveViewport = 0, eRbctAllViewports = 1 }

    public enum eRBCT_ACCOORDINATESYSTEM { eRbctWorld = 0, eRbctUCS = 1, eRbctDisplay = 2, eRbctPaperSpaceDCS = 3, eRbctOCS = 4 }

    public enum eRBCT_ACANGLEUNITS { eRbctDegrees = 0, eRbctDegreeMinuteSeconds = 1, eRbctGrads = 2, eRbctRadians = 3 }
}
