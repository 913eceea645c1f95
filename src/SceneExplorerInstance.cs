using System;
using System.Windows.Forms;

using CSharpUtilities;
using ManagedServices;
using ExplorerManagement;
using MaxCustomControls;
using MaxCustomControls.SceneExplorerControls;
using ExplorerFramework;

namespace SceneExplorerView
{
  /// <summary>
  /// This class is used to manage a ExplorerInstance.
  /// It derives from the ExplorerInstance class, which is an interface for 
  /// all explorer instances.
  /// </summary>
  /// <remarks>
  /// Ordinary Max "client use" of a Scene Explorer will use a value of this type
  /// directly.
  /// </remarks>
  /// <seealso cref="ExplorerManagement.ExplorerInstance" />
  public partial class SceneExplorerInstance : ExplorerManagement.ExplorerInstance,IDisposable
  {
    /// <summary>
    /// Constructor for a Scene Explorer instance.
    /// 
    /// It will initialize its members to the values passed in, with the 
    /// exception of the InstanceState property, which is initialized from the
    /// ExplorerControl property of the dialog.
    /// </summary>
    /// <param name="aInstanceName">Name of the instance to use.</param>
    /// <param name="aDialog">A SceneExplorerDialog used with the instance.<seealso cref="MaxCustomControls.SceneExplorerControls.SceneExplorerDialog" /></param>
    /// <param name="workspaceSceneExplorer">Boolean indicating whether or not this is a Workspace type Scene Explorer.</param>
    public unsafe SceneExplorerInstance(string aInstanceName, SceneExplorerDialog aDialog,  bool workspaceSceneExplorer )
    {
      m_fnPubInstance         = null;
      InstanceName            = aInstanceName;
      InstanceDialog          = aDialog;
      
      // Only the workspace flag picks Workspace; Global persistence can only be set later through
      // Persistence.
      if ( workspaceSceneExplorer )
      {
        // There can be only 1 'workspace Scene Explorer'
        m_persistenceType   = PersistenceType.Workspace;
      }
      else
      {
        // All other Scene Explorer instances default to 'None'
        m_persistenceType   = PersistenceType.None;
      }

      // InstanceDialog is null for the default Max Scene Explorer
      if( aDialog != null )
      {
        RichSceneExplorerControl richExplorer = aDialog.ExplorerControl as RichSceneExplorerControl;
        // A dialog whose control is not a RichSceneExplorerControl leaves InstanceState unset by
        // this constructor.
        if (richExplorer != null)
        {
          // The control's own customization object is shared, not copied, so changes made in the
          // UI show up in InstanceState.
          InstanceState       = richExplorer.CustomizeState;      // Reference their persisted values
        }
      }
      else
      {
        // The default Max Scene Explorer is never persisted
        InstanceState       = null;
      }
    }//SceneExplorerInstance

    private SceneExplorerInstance()
    {
    }

    private void ReleaseFnPub()
    {
      FreeFnPub();
    }

    /// <summary>
    /// Wrapper for the destructor that conforms to the .NET Dispose pattern.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      // If we're Disposing because of a call from our finalize method, their state
      // may not be completely valid (hence would result in an exception being thrown
      // when attempting to operateon them) so don't do any more operation on a finalize, only when
      // the user explicitly disposes us.
      if ( disposing )
      {
         // The native function-publishing data is freed only on an explicit Dispose, never from a
         // finalizer.
         ReleaseFnPub();
      }
    }

    /// <summary>
    /// Releases the resources held by this instance.
    /// </summary>
    public sealed override void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Retrieve the selected items from the dialog.
    /// </summary>
    /// <param name="onlyMaxNodes">
    /// Boolean indicating whether or not the returned nodes are 'only' 
    /// INode types or all possible node types. At the time of this 
    /// writing, there are only 2 node types, INode and SceneXRef.
    /// </param>
    /// <param name="excludeSceneXRefNodes">
    /// Boolean indicating whether or not to exclude XREF nodes from 
    /// the returned array. To exclude, pass in a value of true.
    /// </param>
    /// <param name="excludeRootNodes">Boolean indicating whether or not to exclude root nodes.</param>
    /// <returns>The selected nodes, or an empty array when there is no dialog.</returns>
    public TraversalNode[] GetSelectedItems(Boolean onlyMaxNodes, Boolean excludeSceneXRefNodes, Boolean excludeRootNodes)
    {
      if (InstanceDialog != null)
      {
        return InstanceDialog.ExplorerControl.GetSelectedNodes( onlyMaxNodes, excludeSceneXRefNodes, excludeRootNodes );
      }
      return new TraversalNode[0];
    }

    /// <summary>
    /// Return the number of selected items. Calls into the associated 
    /// dialog (i.e. the InstanceDialog member).
    /// </summary>
    /// <param name="onlyMaxNodes">
    /// Boolean indicating whether or not the returned nodes are 'only' 
    /// INode types or all possible node types. At the time of this 
    /// writing, there are only 2 node types, INode and SceneXRef.
    /// </param>
    /// <param name="excludeSceneXRefNodes">
    /// Boolean indicating whether or not to exclude XREF nodes from 
    /// the returned array. To exclude, pass in a value of true.
    /// </param>
    /// <param name="excludeRootNodes">Boolean indicating whether or not to exclude root nodes.</param>
    /// <returns>The number of selected nodes, or 0 when there is no dialog.</returns>
    public int GetSelectedItemCount(Boolean onlyMaxNodes, Boolean excludeSceneXRefNodes, Boolean excludeRootNodes)
    {
      if (InstanceDialog != null)
      {
        return InstanceDialog.ExplorerControl.GetSelectedNodeCount( onlyMaxNodes, excludeSceneXRefNodes, excludeRootNodes );
      }
      return 0;
    }
    
    /// <summary>
    /// Set the associated instance name for this ExplorerInstance.
    /// </summary>
    /// <remarks>
    /// This overriden version of the base class functionality allows us to catch up
    /// the dialog when this "side-door" has been used to update the name of an instance
    /// (i.e. change it managed non-dialog, hence must be connected to the control).
    /// </remarks>
    public override unsafe string InstanceName
    {
      set
      {
        // Renames of the workspace explorer are ignored entirely: the base name, dialog title and
        // manager list all stay as they were.
        if ( !IsWorkspaceSceneExplorer )
        {
          // Nothing more to do when it's the workspace Scene Explorer
          base.InstanceName = value;

          SceneExplorerDialog sceneExplorer = this.InstanceDialog as SceneExplorerDialog;
          if ( null != sceneExplorer )
          {
            // Update the Title the ModelessRollup user sees
            // Set the control just in case it is disconnected (i.e. separate dialog)

            sceneExplorer.ExplorerControl.SetControlName( value );
            // The control's name is set first, so the dialog title is built from the new name.
            sceneExplorer.UpdateDialogTitle();
          }

          // The manager's name list is refreshed last, after both the instance and the control
          // carry the new name.
          AssemblyEntry.GetManager()->RefreshInstanceNames();
        }
      }

      get
      {
        return base.InstanceName;
      }
   }

    /// <summary>
    /// Get whether or not this instance does not obey all the normal Scene Explorer rules (names differ!).
    /// </summary>
    public bool IsWorkspaceSceneExplorer
    {
      get { return ( m_persistenceType == PersistenceType.Workspace ); }
    }

    /// <summary>
    /// Get or set a value indicating the persistence of this Scene Explorer (None, Global, or Workspace).
    /// </summary>
    public PersistenceType Persistence
    {
      get { return m_persistenceType; }
      set { m_persistenceType = value; }
    }

    /// <summary>
    /// Set the current project filename of the current persisted Scene Explorer Configuration object.
    /// </summary>
    public string ConfigFileName
    {
      get { return m_configFileName; }
      set { m_configFileName = value; }
    }

    /// <summary>
    /// This method is called internal to the UI to assert the instance state.
    /// In this case we want the InstanceState to be updated with the value from the dialog.
    /// </summary>
    public void UpdateState()
    {
      // With a live control, the state is refreshed through a view-modified request, which goes on
      // to raise the view-changed handling.
      if (InstanceDialog != null && InstanceDialog.ExplorerControl != null)
      {
        // Update the underlying customization state
        InstanceDialog.ExplorerControl.RequestViewModified();
      }
      else
      {
        // Without a dialog, only the stored state's name is kept in step; a null state is left as
        // it is.
        SceneExplorerCustomizationState customization = SceneExplorerState;
        if ( null != customization )
           customization.InstanceName = InstanceName;
      }
    }

    /// <summary>
    /// Get the current Scene Explorer customization state.
    /// </summary>
    internal virtual SceneExplorerCustomizationState SceneExplorerState
    {
      // Cast from the ICustomizationState of ExplorerInstance
      get { return InstanceState as SceneExplorerCustomizationState; }
      // Any customization object that is not a SceneExplorerCustomizationState reads back as null.
      set { InstanceState = value; }
    }

    private unsafe FPSceneExplorerInstance* m_fnPubInstance;
    private PersistenceType m_persistenceType;
    private string m_configFileName;
  } // End of class SceneExplorerInstance
} // End of namespace SceneExplorerView
