/*
 * Tests of the explorer manager, driven the way a user or host would drive it. Each test starts
 * the module in the constructor and shuts it down in Dispose, so every test gets a manager from
 * AssemblyEntry.GetManager with no explorers. AddExplorer builds and registers explorers. The
 * tests then act through the controls and forms (RenameByUser, RequestViewModified, DeleteByUser,
 * Show) and check the instance, its dialog and the manager. Parallel runs are turned off because
 * the manager pointer, Application.OpenForms and AppSDK are process-wide state.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ExplorerFramework;
using ExplorerManagement;
using ManagedServices;
using MaxCustomControls.SceneExplorerControls;
using SceneExplorerView;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

public unsafe class ExplorerManagerTests : IDisposable
{
   public ExplorerManagerTests()
   {
      AssemblyEntry.AssemblyMain();
   }

   public void Dispose()
   {
      AssemblyEntry.AssemblyShutdown();
   }

   /// <summary>
   /// Registers an explorer over a new control and dialog that share its name. Persistence is set
   /// only when the explorer is not a workspace explorer.
   /// </summary>
   private static SceneExplorerInstance AddExplorer( string name, PersistenceType persistence, bool workspace = false )
   {
      RichSceneExplorerControl control = new RichSceneExplorerControl();
      // SetControlName raises neither NameChanging nor NameChanged, so the manager sees no rename
      // while the explorer is set up.
      control.SetControlName( name );
      SceneExplorerInstance instance = new SceneExplorerInstance( name, new SceneExplorerDialog( control ), workspace );
      if ( !workspace )
         instance.Persistence = persistence;
      AssemblyEntry.GetManager()->AddInstance( instance );
      return instance;
   }

   [Fact]
   public void ShutdownClosesTheExplorersAndAFreshStartHasNone()
   {
      Form dialog = AddExplorer( "A", PersistenceType.None ).InstanceDialog;
      dialog.Show();

      // The module is shut down and started again inside the test, so the shutdown in Dispose
      // still follows a start. The fresh manager is expected to have forgotten "A".
      AssemblyEntry.AssemblyShutdown();
      AssemblyEntry.AssemblyMain();

      Assert.True( dialog.IsDisposed );
      Assert.Null( AssemblyEntry.GetManager()->GetInstance( "A" ) );
   }

   [Fact]
   public void RenameFromTheControlFollowsTheNameRules()
   {
      SceneExplorerInstance a = AddExplorer( "A", PersistenceType.None );
      ExplorerControl control = a.InstanceDialog.ExplorerControl;
      SceneExplorerInstance b = AddExplorer( "B", PersistenceType.None );
      b.InstanceDialog.Show();
      SceneExplorerInstance saved = AddExplorer( "Saved", PersistenceType.Global );
      // The view change comes before the removal below. The test then expects "Saved" to stay a
      // refused name even after its explorer is removed.
      saved.InstanceDialog.ExplorerControl.RequestViewModified();
      // A blank name is expected to be refused, so the NameChanging handler must clear
      // AllowValueChange.
      saved.InstanceDialog.ExplorerControl.RenameByUser( " " );
      Assert.Equal( "Saved", saved.InstanceName );
      AssemblyEntry.GetManager()->RemoveInstance( saved );
      AssemblyEntry.GetManager()->ShowManageForm();

      // "B" names a live explorer, and "Saved" names the removed persisted one. Both renames are
      // expected to be refused, and the control and the instance keep "A".
      control.RenameByUser( "B" );
      control.RenameByUser( "Saved" );
      Assert.Equal( "A", control.InstanceName );
      Assert.Equal( "A", a.InstanceName );

      control.RenameByUser( "Free" );
      Assert.Equal( "Free", a.InstanceName );
      // An accepted rename is expected to reach the instance, the dialog title and the open manage
      // form. That form lists the live explorers in order, without the removed "Saved".
      Assert.Equal( "Free", a.InstanceDialog.Text );
      Assert.Equal( new[] { "Free", "B" }, Application.OpenForms.OfType<ManageSceneExplorerForm>().Single().InstanceNames );
   }

   [Fact]
   public void AViewChangeStoresTheStateAndPersistsOnlyPersistedExplorers()
   {
      SceneExplorerInstance global = AddExplorer( "G", PersistenceType.Global );
      SceneExplorerInstance none = AddExplorer( "N", PersistenceType.None );
      global.InstanceDialog.Show();

      // UpdateState is called directly, as the handler of a view change would be.
      global.UpdateState();
      none.UpdateState();

      SceneExplorerCustomizationState state = global.SceneExplorerState;
      Assert.Equal( "G", state.InstanceName );
      // Visible is true only for the dialog that was shown. SortOrder reads None because nothing
      // was sorted.
      Assert.True( state.Visible );
      Assert.Equal( SortOrder.None.ToString(), state["SortOrder"] );
      // A Global explorer's state object is expected in the manager's container by reference,
      // while a None explorer is never stored there.
      Assert.Same( state, AssemblyEntry.GetManager()->FindInContainer( "G" ).State );
      Assert.False( none.SceneExplorerState.Visible );
      Assert.Null( AssemblyEntry.GetManager()->FindInContainer( "N" ) );
   }

   [Fact]
   public void ShowingADialogInAnExtendedViewportMakesItActive()
   {
      Form dialog = AddExplorer( "A", PersistenceType.None ).InstanceDialog;
      // Reading Handle creates the window, so it can be marked as an extended viewport before
      // Show.
      AppSDK.PlaceInExtendedViewport( dialog.Handle );

      dialog.Show();
      // Pumps pending window messages so the handling of the show runs before the assert.
      Application.DoEvents();

      Assert.Equal( dialog.Handle, AppSDK.ActiveExtendedViewport );
   }

   [Fact]
   public void DeletingFromTheManageFormRemovesAllButTheWorkspaceExplorer()
   {
      Form dialog = AddExplorer( "A", PersistenceType.None ).InstanceDialog;
      AddExplorer( "W", PersistenceType.None, true );
      AssemblyEntry.GetManager()->ShowManageForm();
      ManageSceneExplorerForm form = Application.OpenForms.OfType<ManageSceneExplorerForm>().Single();

      // DeleteByUser raises CheckInstanceDeletable first. The workspace explorer "W" is expected
      // to be refused there, so only "A" is deleted and its dialog disposed.
      form.DeleteByUser( "A" );
      form.DeleteByUser( "W" );

      Assert.Null( AssemblyEntry.GetManager()->GetInstance( "A" ) );
      Assert.True( dialog.IsDisposed );
      Assert.NotNull( AssemblyEntry.GetManager()->GetInstance( "W" ) );
      Assert.Equal( new[] { "W" }, form.InstanceNames );
   }

   [Fact]
   public void SortingThroughUtilsFindsTheColumnByFieldNameOrCaption()
   {
      ExplorerControl control = AddExplorer( "A", PersistenceType.None ).InstanceDialog.ExplorerControl;
      // Columns.Add takes the field name as the column's Name and the caption as its Text.
      control.Columns.Add( "name", "Name" );
      control.Columns.Add( "type", "Type" );

      // The strings are pinned and passed as character pointers, the form the Utils entry points
      // take.
      fixed ( char* explorer = "A", field = "type", caption = "Name", unknown = "Z" )
      {
         // The asserts show how order maps to direction: 0 sorts Descending, and 1 sorts
         // Ascending.
         Utils.SortExplorerByColumnFieldName( explorer, field, 0 );
         Assert.Equal( "type", control.SortColumn.Name );
         Assert.Equal( SortOrder.Descending, control.SortOrder );

         Utils.SortExplorerByColumnCaption( explorer, caption, 1 );
         // An unknown explorer, and a caption passed as a field name, are both expected to leave
         // the caption sort untouched.
         Utils.SortExplorerByColumnCaption( unknown, caption, 0 );
         Utils.SortExplorerByColumnFieldName( explorer, caption, 0 );
      }
      Assert.Equal( "name", control.SortColumn.Name );
      Assert.Equal( SortOrder.Ascending, control.SortOrder );
   }

   [Fact]
   public void SelectedItemsComeFromTheDialog()
   {
      SceneExplorerInstance instance = AddExplorer( "A", PersistenceType.None );
      ExplorerControl control = instance.InstanceDialog.ExplorerControl;
      TraversalNode box = new TraversalNode( "Box001", 1 ), omni = new TraversalNode( "Omni001", 3 );
      control.AddNode( box, "Box001" ).Selected = true;
      control.AddNode( new TraversalNode( "Camera001", 2 ), "Camera001" );
      control.AddNode( omni, "Omni001" ).Selected = true;
      instance.InstanceDialog.Show();
      // With no dialog, the selection queries are expected to return an empty array and zero.
      SceneExplorerInstance noDialog = new SceneExplorerInstance( "X", null, false );

      // The flags reach the control, which keeps every scene node. The nodes come back in row
      // order.
      Assert.Equal( new[] { box, omni }, instance.GetSelectedItems( true, true, true ) );
      Assert.Equal( 2, instance.GetSelectedItemCount( false, false, false ) );
      Assert.Empty( noDialog.GetSelectedItems( true, true, true ) );
      Assert.Equal( 0, noDialog.GetSelectedItemCount( true, true, true ) );
   }
}
