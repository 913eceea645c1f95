using System;
using System.Runtime.InteropServices;

namespace SceneExplorerView
{
   /// <summary>
   /// The data that publishes a Scene Explorer instance to the host's script layer.
   /// </summary>
   unsafe struct FPSceneExplorerInstance
   {
   }

   public partial class SceneExplorerInstance
   {
      private unsafe void FreeFnPub()
      {
         if ( null != m_fnPubInstance )
         {
            Marshal.FreeHGlobal( (IntPtr)m_fnPubInstance );
            m_fnPubInstance = null;
         }
      }
   }
}
