using System.Runtime.InteropServices;

namespace SceneExplorerView
{
   public abstract partial class AssemblyEntry
   {
      private static unsafe SceneExplorerManager* sManager;

      /// <summary>
      /// The one Scene Explorer manager: allocated once, on the first call, and the same pointer
      /// on every call after it.
      /// </summary>
      internal static unsafe SceneExplorerManager* GetManager()
      {
         if ( null == sManager )
         {
            sManager  = (SceneExplorerManager*)Marshal.AllocHGlobal( sizeof( SceneExplorerManager ) );
            *sManager = new SceneExplorerManager();
         }
         return sManager;
      }

      private static unsafe void ShutdownManager()
      {
         GetManager()->Shutdown();
      }

      // The module has no start-up or shutdown steps of its own beyond the manager's.
      static partial void InitializeModule();
      static partial void ShutdownModule();
   }
}
