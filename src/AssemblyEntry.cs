namespace SceneExplorerView
{
   public abstract partial class AssemblyEntry
   {
      /// <summary>
      /// The manager is initialized before the module, so module start-up can already use it.
      /// </summary>
      public static unsafe void AssemblyMain()
      {
         GetManager()->Initialize();
         InitializeModule();
      }

      /// <summary>
      /// Shutdown runs in the reverse order of AssemblyMain: the module first, then the manager.
      /// </summary>
      public static void AssemblyShutdown()
      {
         ShutdownModule();
         ShutdownManager();
      }
   }
}
