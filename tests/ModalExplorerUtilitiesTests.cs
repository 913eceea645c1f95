/*
 * Checks that the predicate built from a configuration policy selects exactly the nodes whose
 * handles the policy lists, and rejects null.
 */
using System;
using ExplorerFramework;
using SceneExplorerView;
using Xunit;

public unsafe class ModalExplorerUtilitiesTests
{
   [Fact]
   public void ThePolicyPreSelectsTheNodesWhoseHandlesItHolds()
   {
      // Evaluate scans every handle in turn, so their order doesn't matter.
      ulong* handles = stackalloc ulong[] { 3, 1 };
      ModalSceneExplorerConfigurationPolicy policy = new ModalSceneExplorerConfigurationPolicy();
      policy.PreSelectedNodeHandles = handles;
      policy.PreSelectedNodeCount = 2;

      // The policy is passed by its address, so it must outlive each call of the predicate.
      Predicate<TraversalNode> preSelect = ModalExplorerUtilities.CreatePreSelectPredicate( &policy );

      Assert.True( preSelect( new TraversalNode( "Box001", 1 ) ) );
      Assert.False( preSelect( new TraversalNode( "Camera001", 2 ) ) );
      Assert.True( preSelect( new TraversalNode( "Omni001", 3 ) ) );
      Assert.False( preSelect( null ) );
   }
}
