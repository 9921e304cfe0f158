/*
 * Factory handed out by RbctDotCad.GetRcad. Each Get method builds a fresh wrapper and caches none
 * of them. The exception is GetArex, which returns the single REX object held by
 * RbctDotCookieContainer, so repeated calls yield the same instance.
 */
using Autodesk.ASD.Root;
using System;

namespace RbctDNetServer
{
public class RbctDotRcad : System.MarshalByRefObject, IRbctDotRcad
{

    public virtual IRbctDotDrawingContextMngr GetDrawingContextMngr()
   {
       IRbctDotDrawingContextMngr result = new RbctDotDrawingContextMngr();
       return result;
   }

    public virtual IRbctDotSynchronizationMngr GetSynchronizationMngr()
   {
       IRbctDotSynchronizationMngr result = new RbctDotSynchronizationMngr();
       return result;
   }

   public virtual IRbctDotDbEditService GetDbEditService()
   {
       IRbctDotDbEditService result = new RbctDotDbEditService();
       return result;
   }

   public virtual IRbctDotAppSet GetCurrentAppSet()
   {
       unsafe
       {
           // The pointer from Module1.ebk is wrapped as is, null included, in a new RbctDotAppSet
           // on every call.
           RbctIAppSet* appset = Module1.ebk();
           IRbctDotAppSet result = new RbctDotAppSet(appset);
           return result;
       }
   }

    public virtual IRbctDotUtilService GetAsdUtilService()
   {
       IRbctDotUtilService result = new RbctDotUtilService();
       return result;
   }

   public virtual Object GetArex()
   {
       Object result = RbctDotCookieContainer.Arex;
       return result;
   }

}
}
