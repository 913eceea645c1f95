using MaxCustomControls.SceneExplorerControls;
using ExplorerFramework;

namespace SceneExplorerView
{
namespace ModalExplorer
{
    /// <summary>
    /// This class is query interface used to match a predefined set of criteria
    /// used to identify nodes that need to be pre-selected in Modal Scene Explorer.
    /// </summary>
   partial class PreSelectNodePredicate
   {
      /// <summary>
      /// Holds the policy pointer without copying it, so the policy must outlive this predicate.
      /// </summary>
      private unsafe SceneExplorerView.ModalSceneExplorerConfigurationPolicy* m_policy;

      public unsafe PreSelectNodePredicate ( SceneExplorerView.ModalSceneExplorerConfigurationPolicy* policy )
      {
         m_policy = policy;
      }
   }

   /// <summary>
   /// This class is query interface used to match a predefined set of criteria
   /// used to identify nodes that need to be filtered in Modal Scene Explorer.
   /// </summary>
   class ConfigurationFilteredNodePredicate
   {
      /// <summary>
      /// Stores only the policy pointer, so the policy must stay valid for as long as this
      /// predicate is used.
      /// </summary>
      private unsafe SceneExplorerView.ModalSceneExplorerConfigurationPolicy* m_policy;

      public unsafe ConfigurationFilteredNodePredicate ( SceneExplorerView.ModalSceneExplorerConfigurationPolicy* policy )
      {
         m_policy = policy;
      }
   }

   /// <summary>
   /// This class defines the means to configure the Modal Scene Explorer with a policy that
   /// is used to filter the nodes being added to the display.
   /// </summary>
   class ConfigurationPolicyFilterItem : FilterItem
   {
      private unsafe SceneExplorerView.ModalSceneExplorerConfigurationPolicy* m_policy;

      /// <summary>
      /// The filter is registered under the fixed name "SelectPrefFilter"; the policy pointer is
      /// stored, not copied.
      /// </summary>
      public unsafe ConfigurationPolicyFilterItem ( SceneExplorerView.ModalSceneExplorerConfigurationPolicy* policy ) 
      : base( "SelectPrefFilter" )
      {
         m_policy = policy;
      }
   }
}
}
