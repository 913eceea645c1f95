using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ExplorerManagement;
using MaxCustomControls.SceneExplorerControls;

namespace SceneExplorerView
{
   internal partial struct SceneExplorerManager
   {
      /// <summary>
      /// The manager's managed members, kept behind a GCHandle so that the manager itself stays an
      /// unmanaged struct.
      /// </summary>
      private class ManagedMembers
      {
         public readonly List<SceneExplorerInstance> Instances = new List<SceneExplorerInstance>();
         public readonly List<ExplorerDefaultInfo> Container = new List<ExplorerDefaultInfo>();
         public readonly ManagerProxy Proxy = new ManagerProxy();
         public string ActiveInstanceName;
         public ManageSceneExplorerForm ManageForm;
      }

      private GCHandle mMembers;

      private ManagedMembers Members
      {
         get { return (ManagedMembers)mMembers.Target; }
      }

      public void Initialize()
      {
         mMembers = GCHandle.Alloc( new ManagedMembers() );
      }

      /// <summary>
      /// Closes and disposes every registered explorer and the manage form, then releases what
      /// Initialize set up.
      /// </summary>
      public void Shutdown()
      {
         foreach ( SceneExplorerInstance instance in Members.Instances.ToArray() )
            RemoveInstance( instance );
         if ( null != Members.ManageForm )
            Members.ManageForm.Dispose();
         mMembers.Free();
      }

      /// <summary>
      /// Registers an explorer and connects its dialog and control to the manager's proxy; an
      /// explorer without a dialog is only registered.
      /// </summary>
      public void AddInstance( SceneExplorerInstance instance )
      {
         Members.Instances.Add( instance );
         ExplorerDialog dialog = instance.InstanceDialog;
         if ( null != dialog )
         {
            ManagerProxy proxy = Members.Proxy;
            dialog.Shown                         += proxy.HandleDialogShown;
            dialog.ExplorerControl.NameChanging  += proxy.HandleNameChanging;
            dialog.ExplorerControl.NameChanged   += proxy.HandleNameChanged;
            dialog.ExplorerControl.ViewChanged   += proxy.HandleViewChanged;
         }
         RefreshInstanceNames();
      }

      public SceneExplorerInstance GetInstance( string name )
      {
         return Members.Instances.Find( new InstanceNameMatch( name ).ThePredicate );
      }

      public void NotifyNameChange( string oldName, string newName )
      {
         SceneExplorerInstance instance = GetInstance( oldName );
         if ( null != instance )
            instance.InstanceName = newName;
      }

      public void SetActive( string name )
      {
         Members.ActiveInstanceName = name;
      }

      /// <summary>
      /// Puts the state of an explorer that is persisted into the container, in place of any entry
      /// of its name. An explorer with no persistence is never saved.
      /// </summary>
      public unsafe void SaveInstance( SceneExplorerInstance instance, SceneExplorerCustomizationState state )
      {
         if ( null == instance || null == state || PersistenceType.None == instance.Persistence )
            return;

         string name = instance.InstanceName;
         Members.Container.RemoveAll( info => info.InstanceName == name );
         fixed ( char* configFileName = instance.ConfigFileName )
            Members.Container.Add( new ExplorerDefaultInfo( name, configFileName, state ) );
      }

      public ExplorerDefaultInfo FindInContainer( string name )
      {
         return Members.Container.Find( info => info.InstanceName == name );
      }

      public void RemoveInstance( SceneExplorerInstance instance )
      {
         if ( null == instance )
            return;

         Members.Instances.Remove( instance );
         if ( null != instance.InstanceDialog )
            instance.InstanceDialog.Close();
         instance.Dispose();
         RefreshInstanceNames();
      }

      /// <summary>Only the workspace Scene Explorer is protected from deletion.</summary>
      public bool IsProtectedInstance( SceneExplorerInstance instance )
      {
         return null != instance && instance.IsWorkspaceSceneExplorer;
      }

      /// <summary>Lists the registered explorers' names in the manage form, when it is open.</summary>
      public void RefreshInstanceNames()
      {
         ManageSceneExplorerForm form = Members.ManageForm;
         if ( null != form && !form.IsDisposed )
            form.InstanceNames = Members.Instances.ConvertAll( instance => instance.InstanceName ).ToArray();
      }

      public void ShowManageForm()
      {
         if ( null == Members.ManageForm || Members.ManageForm.IsDisposed )
         {
            Members.ManageForm = new ManageSceneExplorerForm();
            Members.ManageForm.DeleteInstance         += Members.Proxy.HandleManageDeleteInstance;
            Members.ManageForm.CheckInstanceDeletable += Members.Proxy.HandleCheckInstanceDeletable;
         }
         RefreshInstanceNames();
         Members.ManageForm.Show();
      }

      public void SortExplorerByColumnFieldName( string explorerName, string fieldName, SortOrder order )
      {
         SortExplorer( explorerName, column => column.Name == fieldName, order );
      }

      public void SortExplorerByColumnCaption( string explorerName, string caption, SortOrder order )
      {
         SortExplorer( explorerName, column => column.Text == caption, order );
      }

      /// <summary>
      /// Sorts the named explorer by its first column that isColumn accepts; an unknown explorer,
      /// one without a dialog, or no such column changes nothing.
      /// </summary>
      private void SortExplorer( string explorerName, Predicate<ColumnHeader> isColumn, SortOrder order )
      {
         SceneExplorerInstance instance = GetInstance( explorerName );
         if ( null == instance || null == instance.InstanceDialog )
            return;

         ExplorerControl control = instance.InstanceDialog.ExplorerControl;
         foreach ( ColumnHeader column in control.Columns )
         {
            if ( isColumn( column ) )
            {
               control.Sort( column, order );
               return;
            }
         }
      }
   }
}
