/*
 * Publishes RbctDotCad to other processes on the same machine through a .NET Remoting IPC channel
 * named RbctDNetServer. Register hooks assembly resolution, opens and registers the channel, and
 * registers the singleton service once. Unregister closes the channel. Register should not be
 * called twice without an Unregister in between, because registering a second channel with the
 * same name throws.
 */
using System;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels.Tcp;

public class RbctRemoting
{
   protected static IpcChannel _pChannel = null;

   public static System.Reflection.Assembly MyResolveEventHandler(object sender, ResolveEventArgs args)
   {
       Assembly result = null;
       string dllName = null;

       // Keeps the simple name before the first comma, so "RbctDNetServer, Culture=neutral"
       // becomes "RbctDNetServer.dll". A name without a comma is used whole.
       int commaIndex = args.Name.IndexOf(",");
       dllName = (commaIndex >= 0 ? args.Name.Substring(0, commaIndex) : args.Name) + ".dll";


       // Only this assembly name is answered, with the already loaded assembly; every other
       // request returns null, leaving it to other handlers or failing.
       if (dllName.Equals("RbctDNetServer.dll"))
           result = typeof(RbctDNetServer.RbctDotCad).Assembly;

       else
           result = null;

       return result;
   }
   
   /// <summary>
   /// Publishes RbctDotCad as a singleton at ipc://RbctDNetServer/RbctDotCad.
   /// </summary>
   public static int Register()
   {
       AppDomain.CurrentDomain.AssemblyResolve += MyResolveEventHandler;

       _pChannel = new IpcChannel("RbctDNetServer");
       ChannelServices.RegisterChannel(_pChannel, false);
       // The published type outlives Unregister, so registering again only opens the channel.
       if (RemotingServices.GetServerTypeForUri("RbctDotCad") == null)
           RemotingConfiguration.RegisterWellKnownServiceType(typeof(RbctDNetServer.RbctDotCad), "RbctDotCad", WellKnownObjectMode.Singleton);
       return 0;
   }

   public static int Unregister()
   {
       IDisposable iSys = null;

       // Guarded so that calling Unregister with nothing registered, or calling it twice, does
       // nothing.
       if (_pChannel != null) {
           ChannelServices.UnregisterChannel(_pChannel);
           iSys = _pChannel as IDisposable;
           if(iSys != null) iSys.Dispose();
           _pChannel = null;
       }
       return 0;
   }

}
