using System;

using System.Windows.Forms;
using MaxCustomControls;
using MaxCustomControls.SceneExplorerControls;

namespace SceneExplorerView
{
  /// <summary>
  /// This class is used to customize the Modal Scene Explorer. 
  /// </summary>
  /// <remarks>
  /// Most use of this type will be internal to this library.
  /// External clients wanting to use the Modal Scene Explorer will
  /// use the ModalSceneExplorerDialog owned by the
  /// ModalSceneExplorerInstance.
  /// </remarks>
  /// <seealso cref="ExplorerManagement.ExplorerInstance" />
  /// <seealso cref="ModalSceneExplorerDialog" />
   class ModalSceneExplorerInstance : ExplorerManagement.ExplorerInstance
   {
      /// <summary>
      /// Each default value has an "is used" flag, so that a policy which chose false can be told
      /// apart from one that was never set.
      /// </summary>
      private bool mDefaultShowFrozenValue;
      private bool mDefaultShowHiddenValue;
      private bool mIsUsePolicyShowFrozenSetting;
      private bool mIsUsePolicyShowHiddenSetting;

      /// <summary>
      /// Constructor for the Modal Scene Explorer instance.
      /// 
      /// It initializes the instance name to an empty string,
      /// stores the dialog and clears the InstanceState property.
      /// </summary>
      /// <param name="dialog">
      /// The Modal Scene Explorer dialog used with this instance.
      /// </param>
      public ModalSceneExplorerInstance(ModalSceneExplorerDialog dialog)
      {
         InstanceName = string.Empty;

         InstanceDialog          = dialog;
         InstanceState           = null;
         mDefaultShowFrozenValue       = false;
         mDefaultShowHiddenValue       = false;
         mIsUsePolicyShowFrozenSetting = false;
         mIsUsePolicyShowHiddenSetting = false;
      }

      /// <summary>Sets or returns the default frozen policy value.</summary>
      /// 
      /// <returns>A Boolean state of the default frozen policy value.</returns>
      public bool  DefaultShowFrozenValue
      {
        get { return mDefaultShowFrozenValue; }
        // Any assignment, even false, marks the frozen policy as used; the flag is never cleared
        // afterwards.
        set { mDefaultShowFrozenValue = value; mIsUsePolicyShowFrozenSetting = true; }
      }

      /// <summary>Sets or returns the default hidden policy value.</summary>
      /// 
      /// <returns>A Boolean state of the default hidden policy value.</returns>
      public bool  DefaultShowHiddenValue
      {
        get { return mDefaultShowHiddenValue; }
        // Any assignment, even false, marks the hidden policy as used; the flag is never cleared
        // afterwards.
        set { mDefaultShowHiddenValue = value;mIsUsePolicyShowHiddenSetting = true;}
      }

      /// <summary>Returns whether the default frozen policy value was set.</summary>
      /// 
      /// <returns>A Boolean state indicating whether or not a Modal Scene Explorer
      /// policy was used to determine if frozen objects show.</returns>
      public bool IsUsePolicyShowFrozenSetting
      {
        get { return mIsUsePolicyShowFrozenSetting; }
      }

      /// <summary>Returns whether the default hidden policy value was set.</summary>
      /// 
      /// <returns>A Boolean state indicating whether or not a Modal Scene Explorer
      /// policy was used to determine if hidden objects show.</returns>
      public bool IsUsePolicyShowHiddenSetting
      {
        get { return mIsUsePolicyShowHiddenSetting; }
      }
   }
}
