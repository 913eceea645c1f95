// Stand-in for the host application's ExplorerManagement library: only what the module calls.
using System;
using MaxCustomControls;
using MaxCustomControls.SceneExplorerControls;

namespace ExplorerManagement
{
   public enum PersistenceType
   {
      None,
      Global,
      Workspace
   }

   /// <summary>Reads and writes the customization state of an explorer.</summary>
   public interface IExplorerIO
   {
      bool ReadCustomizationState( ICustomizationState explorerState );
      bool WriteCustomizationState( ICustomizationState aStateToPersist );
   }

   /// <summary>An explorer: its name, its dialog and its customization state.</summary>
   public abstract class ExplorerInstance : IDisposable
   {
      public virtual string InstanceName { get; set; }
      public ExplorerDialog InstanceDialog { get; set; }
      public ICustomizationState InstanceState { get; set; }

      public bool InstanceDialogVisible
      {
         get { return InstanceDialog != null && InstanceDialog.Visible; }
      }

      public virtual void Dispose()
      {
      }
   }
}
