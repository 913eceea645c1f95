using System;
using CSharpUtilities;
using ExplorerManagement;
using ManagedServices;
using MaxCustomControls;
using MaxCustomControls.SceneExplorerControls;

namespace SceneExplorerView
{
   internal partial struct SceneExplorerManager
   {
      /// <summary>
      /// Handlers that forward explorer control and dialog events to the scene explorer manager
      /// returned by AssemblyEntry.GetManager().
      /// </summary>
      public class ManagerProxy
      {
         /// <summary>
         /// Runs after a rename is accepted, so the manager is told both the old and new names and
         /// can update its lookup.
         /// </summary>
         public unsafe void HandleNameChanged( object sender, ValueChangedEventArgs<string> args )
         {
            AssemblyEntry.GetManager()->NotifyNameChange( args.OldValue, args.NewValue );
         }

         /// <summary>
         /// Vetoes a rename by clearing AllowValueChange; the empty-name check runs first so blank
         /// or whitespace names are refused for any sender.
         /// </summary>
         public unsafe void HandleNameChanging( object sender, ValueChangingEventArgs<string> args )
         {
            if ( string.IsNullOrWhiteSpace( args.NewValue ) )
            {
               args.AllowValueChange = false;
               return;
            }

            // Only explorer controls get the duplicate-name and container checks; other senders
            // keep whatever AllowValueChange already holds.
            ExplorerControl control = sender as ExplorerControl;
            if ( control == null )//anything other than an ExplorerControl - do not do anything to validate it.
            {
               return;
            }

            // Both lookups happen before any change, so a null result means no instance is
            // currently registered under that name.
            SceneExplorerInstance newNameInstance = AssemblyEntry.GetManager()->GetInstance( args.NewValue );
            SceneExplorerInstance oldNameInstance = AssemblyEntry.GetManager()->GetInstance( args.OldValue );

            // A name is taken only when its owner's dialog is visible and belongs to another
            // control, so renaming a control to its own name, or onto a hidden instance, is not
            // refused here.
            if ( ( null != newNameInstance ) &&
                 newNameInstance.InstanceDialogVisible &&
                 ( newNameInstance.InstanceDialog.ExplorerControl != control ) ) //If the new name exists
            {
               args.AllowValueChange = false; //Then we don't switch

               //for the user's benefit we show whoever has this name
               newNameInstance.InstanceDialog.Activate(); //Bring the user's attention to it.
            }
            else
            {
               // If the current Instance is NOT a "Global" persistence type AND
               // there is no SceneExplorer with the name we're trying to change to THEN
               // refuse the rename when the new name is held by a saved entry in the container.
               if ( oldNameInstance != null &&
                    oldNameInstance.Persistence != PersistenceType.Global &&
                    newNameInstance == null )
               {
                  // A non-global instance may take any unused name but one that the container
                  // already holds an entry under.
                  if ( AssemblyEntry.GetManager()->FindInContainer( args.NewValue ) != null )
                  {
                     args.AllowValueChange = false;
                  }
               }

               // The state refresh runs only for renames that were not vetoed, so a refused name
               // never reaches the saved customization.
               if ( args.AllowValueChange && null != oldNameInstance )
                  oldNameInstance.UpdateState();
            }
         }

         /// <summary>
         /// Saves the control's view state into its instance whenever the view changes; controls
         /// with no registered instance or no dialog are ignored.
         /// </summary>
         public unsafe void HandleViewChanged( object sender, EventArgs args )
         {
            ExplorerControl control = sender as ExplorerControl;
            if ( null != control )
            {
               SceneExplorerManager* mgr = AssemblyEntry.GetManager();
               if ( mgr != null )
               {
                  SceneExplorerInstance instance = mgr->GetInstance( control.InstanceName );
                  if ( null != instance && null != instance.InstanceDialog )
                  {
                     // The state is stored on the instance before SaveInstance, and
                     // SceneExplorerState below reads that same new value.
                     instance.InstanceState = control.SaveState();

                     SceneExplorerCustomizationState customization = instance.SceneExplorerState;
                     if ( null != customization )
                     {
                        // The name and visibility are copied onto the state before it is saved,
                        // so that the saved state matches the current dialog.
                        customization.InstanceName = control.InstanceName;
                        customization.Visible      = instance.InstanceDialogVisible;
                     }

                     mgr->SaveInstance( instance, customization );
                  }
               }
            }
         }

         /// <summary>
         /// Marks the shown dialog's instance as the active one, then activates the extended
         /// viewport that hosts it, if any.
         /// </summary>
         public unsafe void HandleDialogShown( object sender, EventArgs args )
         {
            SceneExplorerDialog sceneDial = sender as SceneExplorerDialog;
            if ( null != sceneDial )
            {
               SceneExplorerManager* mgr = AssemblyEntry.GetManager();
               mgr->SetActive( sceneDial.ExplorerControl.InstanceName );

               // The disposal check comes before Handle is read, so a dialog closed while being
               // shown is not used further.
               if ( !sceneDial.IsDisposed && AppSDK.IsExtendedViewport( sceneDial.Handle ) )
               {
                  AppSDK.MakeExtendedViewportActive( sceneDial.Handle );
               }
            }
         }

         public unsafe void HandleManageDeleteInstance( object sender, ManageSceneExplorerForm.InstanceEventArgs args )
         {
            SceneExplorerManager* mgr = AssemblyEntry.GetManager();
            // The instance is looked up by name first; an unknown name passes null to
            // RemoveInstance.
            mgr->RemoveInstance( mgr->GetInstance( args.InstanceName ) );
         }

         public unsafe void HandleCheckInstanceDeletable( object sender, ManageSceneExplorerForm.InstanceEventArgs args )
         {
            string instanceName = args.InstanceName;
            SceneExplorerManager* mgr = AssemblyEntry.GetManager();
            // Protected instances are reported as not deletable, so the manage form can refuse to
            // delete them.
            args.Deletable = !mgr->IsProtectedInstance( mgr->GetInstance( instanceName ) );
         }
      }
   }
}
