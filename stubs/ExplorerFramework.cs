// Stand-in for the host application's ExplorerFramework library: only what the module calls.
namespace ExplorerFramework
{
   /// <summary>A scene node shown in an explorer: its name and its node handle.</summary>
   public class TraversalNode
   {
      public TraversalNode( string name, ulong nodeHandle )
      {
         Name = name;
         NodeHandle = nodeHandle;
      }

      public string Name { get; private set; }
      public ulong NodeHandle { get; private set; }
   }

   /// <summary>A filter that an explorer knows by its name.</summary>
   public class FilterItem
   {
      public FilterItem( string name )
      {
         Name = name;
      }

      public string Name { get; private set; }
   }
}
