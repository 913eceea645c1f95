using System;
using System.Windows.Forms;
using ExplorerFramework;

namespace SceneExplorerView
{
  class Utils
    {
    /// <summary>
    /// Sort a Scene Explorer by a specific column name.
    /// </summary>
    /// <param name="fieldName">The object field name for the column.</param>
    /// <param name="explorerName">The name associated with a specific instance of a SceneExplorer.</param>
    /// <param name="ascending">
    /// Boolean (0 or 1) that indicates whether or not the column should be sorted in 
    /// ascending or descending mode.
    /// </param>
    public static unsafe void SortExplorerByColumnFieldName(char* explorerName, char* fieldName, int ascending)
    {
      SortOrder order = ascending != 0 ? SortOrder.Ascending : SortOrder.Descending;
      AssemblyEntry.GetManager()->SortExplorerByColumnFieldName(new string(explorerName), new string(fieldName), order);
    }

    /// <summary>
    /// Sort a Scene Explorer by a specific column name.
    /// </summary>
    /// <param name="caption">The column caption (a.k.a, header name) in the UI.</param>
    /// <param name="explorerName">The name associated with a specific instance of a SceneExplorer.</param>
    /// <param name="ascending">
    /// Boolean (0 or 1) that indicates whether or not the column should be sorted in 
    /// ascending or descending mode.
    /// </param>
    public static unsafe void SortExplorerByColumnCaption(char* explorerName, char* caption, int ascending)
    {
      SortOrder order = ascending != 0 ? SortOrder.Ascending : SortOrder.Descending;
      AssemblyEntry.GetManager()->SortExplorerByColumnCaption(new string(explorerName), new string(caption), order);
    }
  }
}
