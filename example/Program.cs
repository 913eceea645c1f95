using System.Windows.Forms;
using ExplorerFramework;
using MaxCustomControls.SceneExplorerControls;
using SceneExplorerView;

/// <summary>
/// Plays the host: starts the module, opens one Scene Explorer over a few scene nodes, runs until
/// its window is closed, then shuts the module down.
/// </summary>
static class Program
{
   static unsafe void Main()
   {
      AssemblyEntry.AssemblyMain();

      RichSceneExplorerControl control = new RichSceneExplorerControl();
      control.SetControlName( "Scene Explorer 1" );
      control.Columns.Add( "name", "Name", 160 );
      control.Columns.Add( "type", "Type", 120 );
      control.AddNode( new TraversalNode( "Box001", 1 ), "Box001", "Geometry" );
      control.AddNode( new TraversalNode( "Camera001", 2 ), "Camera001", "Camera" );
      control.AddNode( new TraversalNode( "Omni001", 3 ), "Omni001", "Light" );

      SceneExplorerDialog dialog = new SceneExplorerDialog( control );
      AssemblyEntry.GetManager()->AddInstance( new SceneExplorerInstance( control.InstanceName, dialog, false ) );
      Application.Run( dialog );

      AssemblyEntry.AssemblyShutdown();
   }
}
