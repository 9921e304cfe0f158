/*
 * Converts between AutoCAD COM objects and their Rbct wrappers in both directions.
 * CreateRbctDotObject and CreateRbctDotEntity pick a wrapper class by testing the COM type against
 * a fixed list. GetAcadObject and GetAcadEntity unwrap by testing the wrapper class against the
 * matching list. The array helpers run these conversions over whole arrays, either in place or
 * into a new array, and CreateAcadEntityArray produces the entity array the group wrapper hands to
 * AutoCAD. Any value no branch matches, null included, becomes null rather than raising an error.
 */
using System;

using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;

using RbctDNetServer;
using Autodesk.ASD.Root;


namespace RbctDNetServer
{
	// Tool class for AcadInterface
	//---------------------------------------------------------------------
	public class RbctDotAcadTool
	{
		//-----------------------------------------------------------------
		public static IRbctDotAcadObject CreateRbctDotObject(Object pAcadObj)
		{
			// Tests run top to bottom and the first match wins, so an object passing several tests
			// gets the wrapper of the earliest; the general AcadEntity and AcadObject tests sit
			// last so they only catch what no specific type claimed.
			if( pAcadObj is AcadArc ) {
				IRbctDotAcadObject wObj = new RbctDotAcadArc( pAcadObj as AcadArc );
				return wObj;
			}
			else if( pAcadObj is AcadCircle ) {
				IRbctDotAcadObject wObj = new RbctDotAcadCircle( pAcadObj as AcadCircle );
				return wObj;
			}
			else if( pAcadObj is AcadHatch ) {
				IRbctDotAcadObject wObj = new RbctDotAcadHatch( pAcadObj as AcadHatch );
				return wObj;
			}
			else if( pAcadObj is AcadLine ) {
				IRbctDotAcadObject wObj = new RbctDotAcadLine( pAcadObj as AcadLine );
				return wObj;
			}
			else if( pAcadObj is AcadMLine ) {
				IRbctDotAcadObject wObj = new RbctDotAcadMLine( pAcadObj as AcadMLine );
				return wObj;
			}
			else if( pAcadObj is AcadPolyline ) {
				// AcadPolyline is tested before Acad3DPolyline and AcadLWPolyline, so an object
				// that passed more than one of these tests would be wrapped as
				// RbctDotAcadPolyline.
				IRbctDotAcadObject wObj = new RbctDotAcadPolyline( pAcadObj as AcadPolyline );
				return wObj;
			}
			else if( pAcadObj is Acad3DPolyline ) {
				IRbctDotAcadObject wObj = new RbctDotAcad3DPolyline( pAcadObj as Acad3DPolyline );
				return wObj;
			}
			else if( pAcadObj is AcadLWPolyline ) {
				IRbctDotAcadObject wObj = new RbctDotAcadLWPolyline( pAcadObj as AcadLWPolyline );
				return wObj;
			}
			else if( pAcadObj is AcadPolygonMesh ) {
				IRbctDotAcadObject wObj = new RbctDotAcadPolygonMesh( pAcadObj as AcadPolygonMesh );
				return wObj;
			}
			else if( pAcadObj is AcadText ) {
				IRbctDotAcadObject wObj = new RbctDotAcadText( pAcadObj as AcadText );
				return wObj;
			}
			else if( pAcadObj is AcadRay ) {
				IRbctDotAcadObject wObj = new RbctDotAcadRay( pAcadObj as AcadRay );
				return wObj;
			}
			else if( pAcadObj is AcadXline ) {
				IRbctDotAcadObject wObj = new RbctDotAcadXline( pAcadObj as AcadXline );
				return wObj;
			}
			else if( pAcadObj is AcadRegion ) {
				IRbctDotAcadObject wObj = new RbctDotAcadRegion( pAcadObj as AcadRegion );
				return wObj;
			}
			else if( pAcadObj is AcadBlockReference ) {
				IRbctDotAcadObject wObj = new RbctDotAcadBlockReference( pAcadObj as AcadBlockReference );
				return wObj;
			}
			else if( pAcadObj is AcadDimAligned ) {
				IRbctDotAcadObject wObj = new RbctDotAcadDimAligned( pAcadObj as AcadDimAligned );
				return wObj;
			}
			else if( pAcadObj is AcadDimDiametric ) {
				IRbctDotAcadObject wObj = new RbctDotAcadDimDiametric( pAcadObj as AcadDimDiametric );
				return wObj;
			}
			else if( pAcadObj is AcadDimRadial ) {
				IRbctDotAcadObject wObj = new RbctDotAcadDimRadial( pAcadObj as AcadDimRadial );
				return wObj;
			}
			else if( pAcadObj is AcadDimAngular ) {
				IRbctDotAcadObject wObj = new RbctDotAcadDimAngular( pAcadObj as AcadDimAngular );
				return wObj;
			}
			else if( pAcadObj is AcadEntity ) {
				// Fallback for entities of any type not tested above; they get the general entity
				// wrapper.
				IRbctDotAcadObject wObj = new RbctDotAcadEntity( pAcadObj as AcadEntity );
				return wObj;
			}
			else if( pAcadObj is AcadObject ) {
				IRbctDotAcadObject wObj = new RbctDotAcadObject( pAcadObj as AcadObject );
				return wObj;
			}
			// Reached for null and for any value no test matches; callers receive null, not an
			// exception.
			return null;
		}

		//-----------------------------------------------------------------
		public static IRbctDotAcadEntity CreateRbctDotEntity(IAcadEntity pAcadEnt)
		{
			// Same order as CreateRbctDotObject but without the AcadObject fallback, so the result
			// can be typed IRbctDotAcadEntity; adding a type means adding it to both lists.
			if( pAcadEnt is AcadArc ) {
				IRbctDotAcadEntity wEnt = new RbctDotAcadArc( pAcadEnt as AcadArc );
				return wEnt;
			}
			else if( pAcadEnt is AcadCircle ) {
				IRbctDotAcadEntity wEnt = new RbctDotAcadCircle( pAcadEnt as AcadCircle );
				return wEnt;
			}
			else if( pAcadEnt is AcadHatch ) {
				IRbctDotAcadEntity wEnt = new RbctDotAcadHatch( pAcadEnt as AcadHatch );
				return wEnt;
			}
			else if( pAcadEnt is AcadLine ) {
				IRbctDotAcadEntity wEnt = new RbctDotAcadLine( pAcadEnt as AcadLine );
				return wEnt;
			}
			else if( pAcadEnt is AcadMLine ) {
				IRbctDotAcadEntity wEnt = new RbctDotAcadMLine( pAcadEnt as AcadMLine );
				return wEnt;
			}
			else if( pAcadEnt is AcadPolyline ) {
				IRbctDotAcadEntity wEnt = new RbctDotAcadPolyline( pAcadEnt as AcadPolyline );
				return wEnt;
			}
			else if( pAcadEnt is Acad3DPolyline ) {
				IRbctDotAcadEntity wEnt = new RbctDotAcad3DPolyline( pAcadEnt as Acad3DPolyline );
				return wEnt;
			}
			else if( pAcadEnt is AcadLWPolyline ) {
				IRbctDotAcadEntity wEnt = new RbctDotAcadLWPolyline( pAcadEnt as AcadLWPolyline );
				return wEnt;
			}
			else if( pAcadEnt is AcadPolygonMesh ) {
				IRbctDotAcadEntity wEnt = new RbctDotAcadPolygonMesh( pAcadEnt as AcadPolygonMesh );
				return wEnt;
			}
			else if( pAcadEnt is AcadText ) {
				IRbctDotAcadEntity wEnt = new RbctDotAcadText( pAcadEnt as AcadText );
				return wEnt;
			}
			else if( pAcadEnt is AcadRay ) {
				IRbctDotAcadEntity wEnt = new RbctDotAcadRay( pAcadEnt as AcadRay );
				return wEnt;
			}
			else if( pAcadEnt is AcadXline ) {
				IRbctDotAcadEntity wEnt = new RbctDotAcadXline( pAcadEnt as AcadXline );
				return wEnt;
			}
			else if( pAcadEnt is AcadRegion ) {
				IRbctDotAcadEntity wEnt = new RbctDotAcadRegion( pAcadEnt as AcadRegion );
				return wEnt;
			}
			else if( pAcadEnt is AcadBlockReference ) {
				IRbctDotAcadEntity wEnt = new RbctDotAcadBlockReference( pAcadEnt as AcadBlockReference );
				return wEnt;
			}
			else if( pAcadEnt is AcadDimAligned ) {
				IRbctDotAcadEntity wEnt = new RbctDotAcadDimAligned( pAcadEnt as AcadDimAligned );
				return wEnt;
			}
			else if( pAcadEnt is AcadDimDiametric ) {
				IRbctDotAcadEntity wEnt = new RbctDotAcadDimDiametric( pAcadEnt as AcadDimDiametric );
				return wEnt;
			}
			else if( pAcadEnt is AcadDimRadial ) {
				IRbctDotAcadEntity wEnt = new RbctDotAcadDimRadial( pAcadEnt as AcadDimRadial );
				return wEnt;
			}
			else if( pAcadEnt is AcadDimAngular ) {
				IRbctDotAcadEntity wEnt = new RbctDotAcadDimAngular( pAcadEnt as AcadDimAngular );
				return wEnt;
			}
			else if( pAcadEnt is AcadEntity ) {
				IRbctDotAcadEntity wEnt = new RbctDotAcadEntity( pAcadEnt as AcadEntity );
				return wEnt;
			}
			// Null, or an IAcadEntity that is not AcadEntity, ends here; the group wrapper's
			// ResetItems stores that null as a member.
			return null;
		}

		//-----------------------------------------------------------------
		public static Object GetAcadObject(Object pRbctDotObj)
		{
			// Each wrapper class holds its own _acadEnt field, so each needs its own branch;
			// RbctDotAcadObject reads _acadObj instead.
			if( pRbctDotObj is RbctDotAcadArc ) {
				// Returns the held COM object itself, so the caller and the wrapper share the same
				// AutoCAD object.
				return (pRbctDotObj as RbctDotAcadArc)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadCircle ) {
				return (pRbctDotObj as RbctDotAcadCircle)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadHatch ) {
				return (pRbctDotObj as RbctDotAcadHatch)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadLine ) {
				return (pRbctDotObj as RbctDotAcadLine)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadMLine ) {
				return (pRbctDotObj as RbctDotAcadMLine)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadPolyline ) {
				return (pRbctDotObj as RbctDotAcadPolyline)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcad3DPolyline ) {
				return (pRbctDotObj as RbctDotAcad3DPolyline)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadLWPolyline ) {
				return (pRbctDotObj as RbctDotAcadLWPolyline)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadPolygonMesh ) {
				return (pRbctDotObj as RbctDotAcadPolygonMesh)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadText ) {
				return (pRbctDotObj as RbctDotAcadText)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadRay ) {
				return (pRbctDotObj as RbctDotAcadRay)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadXline ) {
				return (pRbctDotObj as RbctDotAcadXline)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadRegion ) {
				return (pRbctDotObj as RbctDotAcadRegion)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadBlockReference ) {
				return (pRbctDotObj as RbctDotAcadBlockReference)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadDimAligned ) {
				return (pRbctDotObj as RbctDotAcadDimAligned)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadDimDiametric ) {
				return (pRbctDotObj as RbctDotAcadDimDiametric)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadDimRadial ) {
				return (pRbctDotObj as RbctDotAcadDimRadial)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadDimAngular ) {
				return (pRbctDotObj as RbctDotAcadDimAngular)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadEntity ) {
				return (pRbctDotObj as RbctDotAcadEntity)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadObject ) {
				return (pRbctDotObj as RbctDotAcadObject)._acadObj;
			}
			// Values that are not wrappers, null included, map to null, which the array helpers
			// store without complaint.
			return null;
		}

		//-----------------------------------------------------------------
		public static IAcadEntity GetAcadEntity(Object pRbctDotObj)
		{
			// Mirrors GetAcadObject without the RbctDotAcadObject branch: a plain object wrapper
			// holds no entity, so it falls through to null here.
			if( pRbctDotObj is RbctDotAcadArc ) {
				return (pRbctDotObj as RbctDotAcadArc)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadCircle ) {
				return (pRbctDotObj as RbctDotAcadCircle)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadHatch ) {
				return (pRbctDotObj as RbctDotAcadHatch)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadLine ) {
				return (pRbctDotObj as RbctDotAcadLine)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadMLine ) {
				return (pRbctDotObj as RbctDotAcadMLine)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadPolyline ) {
				return (pRbctDotObj as RbctDotAcadPolyline)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcad3DPolyline ) {
				return (pRbctDotObj as RbctDotAcad3DPolyline)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadLWPolyline ) {
				return (pRbctDotObj as RbctDotAcadLWPolyline)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadPolygonMesh ) {
				return (pRbctDotObj as RbctDotAcadPolygonMesh)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadText ) {
				return (pRbctDotObj as RbctDotAcadText)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadRay ) {
				return (pRbctDotObj as RbctDotAcadRay)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadXline ) {
				return (pRbctDotObj as RbctDotAcadXline)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadRegion ) {
				return (pRbctDotObj as RbctDotAcadRegion)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadBlockReference ) {
				return (pRbctDotObj as RbctDotAcadBlockReference)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadDimAligned ) {
				return (pRbctDotObj as RbctDotAcadDimAligned)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadDimDiametric ) {
				return (pRbctDotObj as RbctDotAcadDimDiametric)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadDimRadial ) {
				return (pRbctDotObj as RbctDotAcadDimRadial)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadDimAngular ) {
				return (pRbctDotObj as RbctDotAcadDimAngular)._acadEnt;
			}
			else if( pRbctDotObj is RbctDotAcadEntity ) {
				return (pRbctDotObj as RbctDotAcadEntity)._acadEnt;
			}
			// A null here becomes a null slot in the array CreateAcadEntityArray builds.
			return null;
		}

		//-----------------------------------------------------------------
		public static bool ExchangeRbctDotObjectToAcadObject(ref Object pArrayObj)
		{
			// Convert Rbct object to Acad object
			Array wArray = pArrayObj as Array;
			// If pArrayObj is not an array, wArray is null and the first GetLowerBound call below
			// throws NullReferenceException.
			Object wAcadObj = null;
			// Walking from the lower to the upper bound handles arrays that do not start at zero;
			// for a 1-based array of 3 elements, i runs 1, 2, 3.
			for( int i = wArray.GetLowerBound(0); i <= wArray.GetUpperBound(0); i++ ) {
				Object wRbctDotObj = wArray.GetValue(i);
				wAcadObj = RbctDotAcadTool.GetAcadObject(wRbctDotObj);
				// Overwrites the slot in place, so the caller's array changes and pArrayObj keeps
				// pointing at it; the element type must accept AutoCAD objects, as object[] does,
				// or SetValue throws InvalidCastException.
				wArray.SetValue( wAcadObj, i );
			}
			// Always true; failures surface as exceptions, never as false.
			return true;
		}
		//-----------------------------------------------------------------
		public static bool ExchangeAcadObjectToRbctDotObject(ref Object pArrayObj)
		{
			// Convert Acad object to Rbct object
			Array wArray = pArrayObj as Array;
			IRbctDotAcadObject wRbcObj = null;
			for( int i = wArray.GetLowerBound(0); i <= wArray.GetUpperBound(0); i++ ) {
				Object wAcadObj = wArray.GetValue(i);
				// Same in-place walk in the other direction; a value no test matches is replaced
				// by null, and the array must accept wrapper objects.
				wRbcObj = RbctDotAcadTool.CreateRbctDotObject(wAcadObj);
				wArray.SetValue( wRbcObj, i );
			}
			return true;
		}

		//-----------------------------------------------------------------
		public static bool ExchangeRbctDotObjectArrayToAcadObjectArray(ref Object pArrayObj)
		{
			// Convert Rbct object to Acad object
			IRbctDotAcadObject[] wRbctObjs = pArrayObj as IRbctDotAcadObject[];
			// Unlike the two methods above, this replaces pArrayObj with a new zero-based
			// IAcadObject[] of the same length and leaves the input array untouched. Input that is
			// not an IRbctDotAcadObject[] (array covariance lets a wrapper-class array pass) makes
			// wRbctObjs null, and ConvertAll then throws ArgumentNullException.
			pArrayObj = Array.ConvertAll<IRbctDotAcadObject, IAcadObject>(wRbctObjs, RbctToAcad);
			// Always true; pArrayObj now refers to the new array.
			return true;
		}

		//-----------------------------------------------------------------
		public static Object CreateAcadEntityArray(Object pRbctDotObjArray)
		{
			// Convert Rbct object to Acad object
			Array wArray = pRbctDotObjArray as Array;
			// GetLength counts elements whatever the base, so a 1-based input still gives a result
			// of full size.
			int n = wArray.GetLength(0);
			// The result is a new zero-based array; the input is left unchanged.
			IAcadEntity[] wAcadObjs = new IAcadEntity[n];
			for( int i = 0; i < n; i++ ) {
				// Adding the lower bound maps result slot i to input slot i + base: for a 1-based
				// input, slot 0 reads index 1 and slot 2 reads index 3.
				Object wRbctDotObj = wArray.GetValue(wArray.GetLowerBound(0) + i);
				// A value that is not an entity wrapper, including a plain RbctDotAcadObject,
				// yields null for that slot.
				IAcadEntity wAcadObj = RbctDotAcadTool.GetAcadEntity(wRbctDotObj);
				wAcadObjs.SetValue( wAcadObj, i );
			}
			// The group wrapper's AppendItems and RemoveItems pass this array straight to AutoCAD.
			return wAcadObjs;
		}

		//-----------------------------------------------------------------
		protected static IAcadObject RbctToAcad( IRbctDotAcadObject pObj )
		{
			// Used as the ConvertAll converter; the as cast gives null when the unwrapped value is
			// not an IAcadObject, including when GetAcadObject found no wrapper.
			return RbctDotAcadTool.GetAcadObject(pObj) as IAcadObject;
		}
	}
}
