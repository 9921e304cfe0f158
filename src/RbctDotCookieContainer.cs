/*
 * Fetches the REX server object on first read of Arex and keeps it in a static field, so later
 * reads in the AppDomain share it.
 */
using Autodesk.ASD.Root;
using Autodesk.REX.Common;
using System;

public class RbctDotCookieContainer
{
    protected static Object _pArex=null;

    public static Object Arex
    {
        get
        {
            if (RbctDotCookieContainer._pArex == null)
                _pArex = Autodesk.REX.Common.REXAsyncCommandClientServer.ServerASDObject();

            Object result = RbctDotCookieContainer._pArex;
            return result;
        }
    }
}
