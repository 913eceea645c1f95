using System;
using System.Diagnostics;
using MaxCustomControls;

namespace SceneExplorerView
{
  /// <summary>
  /// File IO type that reads and writes the customization state of a Scene Explorer
  /// through the load or save interface of a scene file.
  /// </summary>
   public partial class MaxFileSceneExplorerIO : ExplorerManagement.IExplorerIO, IDisposable
   {
      private unsafe ISave* mISave;
      private unsafe ILoad* mILoad;

      /// <summary>
      /// A Scene Explorer composed with this file I/O will never "save" the view state.
      /// Only "read" operation is valid.
      /// </summary>
      public unsafe MaxFileSceneExplorerIO( ILoad* iLoad )
      {
         mISave   = null;
         mILoad   = iLoad;
      }

      /// <summary>
      /// A scene Explrer composed with this file I/O will only permit "save" with no "load" capability.
      /// Only "save" operations are valid.
      /// </summary>
      public unsafe MaxFileSceneExplorerIO( ISave* iSave )
      {
         mISave   = iSave;
         mILoad   = null;
      }

      /// <summary>
      /// Loads the persisted properties into the given state.
      /// Returns false when there is no state or nothing was read.
      /// </summary>
      public virtual bool ReadCustomizationState(ICustomizationState explorerState)
      {
        // A null state, or a file with no stored properties, reports false and leaves the state
        // unchanged.
        if (null == explorerState ) return false;

        System.Collections.Generic.Dictionary<String,String> persistentProperties = ReadCustomizationProperties();
        // An empty dictionary counts as nothing read, so the state's current values are kept.
        if ( null != persistentProperties && 0 < persistentProperties.Count )
        {
          explorerState.LoadProperties( persistentProperties );
          return true;
        }

        return false;
      }//ReadCustomizationState

      /// <summary>
      /// Shared code for writing a window's geometry to the file without actually writing the file, since the files are already open.
      /// </summary>
      public virtual bool WriteCustomizationState(ICustomizationState aStateToPersist)
      {
        // A null state fails the debug assert in debug builds; release builds just return false.
        Debug.Assert( null != aStateToPersist );

        if ( null != aStateToPersist)
        {
           return WriteCustomizationProperties(aStateToPersist.SaveProperties() );
        }

        return false;
      }//WriteCustomizationState

      /// <summary>
      /// Holds no resources of its own; derived types can override it to release theirs.
      /// </summary>
      protected virtual void Dispose (bool disposing)
      {
      }

      public void Dispose ()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }
   }
}
