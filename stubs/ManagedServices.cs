// Stand-in for the host application's ManagedServices library. The stand-in host has no
// viewports: it only remembers which window handles a host placed in an extended viewport, and
// which one was made active.
using System;
using System.Collections.Generic;

namespace ManagedServices
{
   public static class AppSDK
   {
      private static readonly HashSet<IntPtr> sExtendedViewports = new HashSet<IntPtr>();

      /// <summary>The window handle of the active extended viewport, IntPtr.Zero before any.</summary>
      public static IntPtr ActiveExtendedViewport { get; private set; }

      /// <summary>What the host does when it docks a window into an extended viewport.</summary>
      public static void PlaceInExtendedViewport( IntPtr hwnd )
      {
         sExtendedViewports.Add( hwnd );
      }

      public static bool IsExtendedViewport( IntPtr hwnd )
      {
         return sExtendedViewports.Contains( hwnd );
      }

      public static void MakeExtendedViewportActive( IntPtr hwnd )
      {
         ActiveExtendedViewport = hwnd;
      }
   }
}
