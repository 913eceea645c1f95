using System;
using System.Windows.Forms;
using MaxCustomControls;
using MaxCustomControls.SceneExplorerControls;

using ExplorerFramework;

namespace SceneExplorerView
{
    /// <summary>
    /// This is a container class that holds the "default" instance name for an Explorer,
    /// the name of the file that defines its configuration, and its customization state.
    /// </summary>
   class ExplorerDefaultInfo
   {
      private string mInstanceName;
      private string mConfigFileName;
      private SceneExplorerCustomizationState mState;

      /// <summary>
      /// configFileName must point to a null-terminated string; it is copied into a managed string
      /// right away, so the pointer need not outlive the constructor.
      /// </summary>
      public unsafe ExplorerDefaultInfo ( string instanceName, char* configFileName, SceneExplorerCustomizationState state )
      {
         mInstanceName     = instanceName;
         mState            = state;
         mConfigFileName   = new String(configFileName);
      }

      /// <summary>Get the predefined instance name for a dynamic Scene Explorer</summary>
      public string InstanceName 
      {
            get 
            {
               return mInstanceName;
            }
      }

      /// <summary>The name of a file that contains the configuration settings, for example
      /// the column descriptions of a dynamic scene explorer instance.
      /// </summary>
      public string ConfigFileName 
      {
            get { return mConfigFileName; }
      }

      /// <summary>
      /// Get the configuration settings for the entry instance
      /// </summary>
      public SceneExplorerCustomizationState State
      {
          get { return mState; }
      }
   }
}
