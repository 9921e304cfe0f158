using Autodesk.REX.Common;
using System;

/// <summary>
/// Holds the shared loader instance; DisposeRex may be called again once it is null.
/// </summary>
public class RbctRexLoader
{

   protected static IREXLoader _pRexLoader = null;


   /// <summary>
   /// Runs the macro through the shared loader, loading it on first use.
   /// </summary>
   public static int RunRexMacro(string name, string context)
   {
       if (_pRexLoader == null)
           _pRexLoader = new REXLoader();

       int result = _pRexLoader.RunMacro(name, context);
       return result;
   }

   /// <summary>
   /// Always returns 0.
   /// </summary>
   public static int DisposeRex()
   {
       if (_pRexLoader != null)
       {
           _pRexLoader.Dispose();
           _pRexLoader = null;
       }
       return 0;
   }
}
