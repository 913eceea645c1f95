using System;
using ExplorerFramework;
using SceneExplorerView.ModalExplorer;

namespace SceneExplorerView
{
   /// <summary>
   /// Helpers that configure the Modal Scene Explorer from a configuration policy.
   /// </summary>
   public abstract class ModalExplorerUtilities
   {
      /// <summary>
      /// Creates a predicate that tells which nodes the policy pre-selects.
      /// </summary>
      public static unsafe Predicate<TraversalNode> CreatePreSelectPredicate( ModalSceneExplorerConfigurationPolicy* policy )
      {
         // The returned delegate keeps the predicate object alive, but not the native policy it
         // points to.
         return new Predicate<TraversalNode>( new PreSelectNodePredicate( policy ).Evaluate );
      }
   }
}
