using ExplorerFramework;

namespace SceneExplorerView
{
   /// <summary>
   /// The configuration that the host fills and hands in by pointer to set up the Modal Scene
   /// Explorer: the handles of the nodes to pre-select.
   /// </summary>
   public unsafe struct ModalSceneExplorerConfigurationPolicy
   {
      public ulong* PreSelectedNodeHandles;
      public int PreSelectedNodeCount;
   }

namespace ModalExplorer
{
   partial class PreSelectNodePredicate
   {
      /// <summary>
      /// True for a node whose handle the policy holds; false for any other node and for null.
      /// </summary>
      public unsafe bool Evaluate( TraversalNode node )
      {
         if ( null == node )
            return false;

         for ( int i = 0; i < m_policy->PreSelectedNodeCount; ++i )
         {
            if ( m_policy->PreSelectedNodeHandles[i] == node.NodeHandle )
               return true;
         }
         return false;
      }
   }
}
}
