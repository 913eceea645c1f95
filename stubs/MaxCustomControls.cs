// Stand-in for the host application's MaxCustomControls library, on the real Windows Forms: the
// explorer controls, dialogs and manage form, with only what the module calls and what a host
// needs to set them up.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CSharpUtilities;
using ExplorerFramework;

namespace MaxCustomControls
{
   /// <summary>A customization state that persists as string properties.</summary>
   public interface ICustomizationState
   {
      void LoadProperties( Dictionary<string, string> properties );
      Dictionary<string, string> SaveProperties();
   }
}

namespace MaxCustomControls.SceneExplorerControls
{
   /// <summary>The customization state of a Scene Explorer: named string properties.</summary>
   public class SceneExplorerCustomizationState : ICustomizationState
   {
      private Dictionary<string, string> mProperties = new Dictionary<string, string>();

      public string this[string name]
      {
         get { string value; return mProperties.TryGetValue( name, out value ) ? value : null; }
         set { mProperties[name] = value; }
      }

      public string InstanceName
      {
         get { return this["InstanceName"]; }
         set { this["InstanceName"] = value; }
      }

      public bool Visible
      {
         get { return this["Visible"] == bool.TrueString; }
         set { this["Visible"] = value.ToString(); }
      }

      public void LoadProperties( Dictionary<string, string> properties )
      {
         mProperties = new Dictionary<string, string>( properties );
      }

      public Dictionary<string, string> SaveProperties()
      {
         return new Dictionary<string, string>( mProperties );
      }
   }

   /// <summary>
   /// An explorer's view: scene nodes as rows of a list, under columns whose Name is the field
   /// name and whose Text is the caption.
   /// </summary>
   public class ExplorerControl : UserControl
   {
      private readonly ListView mNodeList = new ListView();

      public ExplorerControl()
      {
         mNodeList.Dock = DockStyle.Fill;
         mNodeList.View = View.Details;
         Controls.Add( mNodeList );
      }

      public event EventHandler<ValueChangingEventArgs<string>> NameChanging;
      public event EventHandler<ValueChangedEventArgs<string>> NameChanged;
      public event EventHandler ViewChanged;

      public string InstanceName { get; private set; }
      public ListView.ColumnHeaderCollection Columns { get { return mNodeList.Columns; } }
      public ColumnHeader SortColumn { get; private set; }
      public SortOrder SortOrder { get; private set; }

      /// <summary>Adds a scene node as a row holding one value a column.</summary>
      public ListViewItem AddNode( TraversalNode node, params string[] columnValues )
      {
         ListViewItem row = mNodeList.Items.Add( new ListViewItem( columnValues ) );
         row.Tag = node;
         return row;
      }

      /// <summary>Renames the control without raising any event.</summary>
      public void SetControlName( string name )
      {
         InstanceName = name;
      }

      /// <summary>The user's rename: it takes effect only when no NameChanging handler refuses it.</summary>
      public void RenameByUser( string newName )
      {
         string oldName = InstanceName;
         ValueChangingEventArgs<string> changing = new ValueChangingEventArgs<string>( oldName, newName );
         if ( NameChanging != null )
            NameChanging( this, changing );
         if ( !changing.AllowValueChange )
            return;

         InstanceName = newName;
         if ( NameChanged != null )
            NameChanged( this, new ValueChangedEventArgs<string>( oldName, newName ) );
      }

      public void RequestViewModified()
      {
         if ( ViewChanged != null )
            ViewChanged( this, EventArgs.Empty );
      }

      public SceneExplorerCustomizationState SaveState()
      {
         SceneExplorerCustomizationState state = new SceneExplorerCustomizationState();
         state.InstanceName = InstanceName;
         state["SortColumn"] = SortColumn == null ? string.Empty : SortColumn.Name;
         state["SortOrder"] = SortOrder.ToString();
         return state;
      }

      public void Sort( ColumnHeader column, SortOrder order )
      {
         SortColumn = column;
         SortOrder = order;
         mNodeList.ListViewItemSorter = new RowComparer( column.Index, order );
      }

      public TraversalNode[] GetSelectedNodes( bool onlyMaxNodes, bool excludeSceneXRefNodes, bool excludeRootNodes )
      {
         // There are scene nodes only here, so every flag keeps them all.
         return mNodeList.SelectedItems.Cast<ListViewItem>().Select( row => (TraversalNode)row.Tag ).ToArray();
      }

      public int GetSelectedNodeCount( bool onlyMaxNodes, bool excludeSceneXRefNodes, bool excludeRootNodes )
      {
         return mNodeList.SelectedItems.Count;
      }

      private class RowComparer : System.Collections.IComparer
      {
         private readonly int mColumn;
         private readonly int mSign;

         public RowComparer( int column, SortOrder order )
         {
            mColumn = column;
            mSign = order == SortOrder.Descending ? -1 : 1;
         }

         public int Compare( object x, object y )
         {
            return mSign * string.CompareOrdinal( ((ListViewItem)x).SubItems[mColumn].Text,
                                                  ((ListViewItem)y).SubItems[mColumn].Text );
         }
      }
   }

   /// <summary>A Scene Explorer control that keeps its customization state.</summary>
   public class RichSceneExplorerControl : ExplorerControl
   {
      public RichSceneExplorerControl()
      {
         CustomizeState = new SceneExplorerCustomizationState();
      }

      public SceneExplorerCustomizationState CustomizeState { get; private set; }
   }

   /// <summary>A window that holds an explorer control.</summary>
   public class ExplorerDialog : Form
   {
      public ExplorerDialog( ExplorerControl control )
      {
         ExplorerControl = control;
         control.Dock = DockStyle.Fill;
         Controls.Add( control );
      }

      public ExplorerControl ExplorerControl { get; private set; }
   }

   public class SceneExplorerDialog : ExplorerDialog
   {
      public SceneExplorerDialog( ExplorerControl control ) : base( control )
      {
         UpdateDialogTitle();
      }

      public void UpdateDialogTitle()
      {
         Text = ExplorerControl.InstanceName;
      }
   }

   public class ModalSceneExplorerDialog : ExplorerDialog
   {
      public ModalSceneExplorerDialog( ExplorerControl control ) : base( control )
      {
      }
   }

   /// <summary>Lists the explorers by name and lets the user delete them.</summary>
   public class ManageSceneExplorerForm : Form
   {
      private readonly ListBox mNames = new ListBox();

      public ManageSceneExplorerForm()
      {
         mNames.Dock = DockStyle.Fill;
         Controls.Add( mNames );
      }

      public class InstanceEventArgs : EventArgs
      {
         public InstanceEventArgs( string instanceName )
         {
            InstanceName = instanceName;
            Deletable = true;
         }

         public string InstanceName { get; private set; }
         public bool Deletable { get; set; }
      }

      public event EventHandler<InstanceEventArgs> CheckInstanceDeletable;
      public event EventHandler<InstanceEventArgs> DeleteInstance;

      public string[] InstanceNames
      {
         get { return mNames.Items.Cast<string>().ToArray(); }
         set { mNames.Items.Clear(); mNames.Items.AddRange( value ); }
      }

      /// <summary>The user's delete: the deletable check first, then the delete when still deletable.</summary>
      public void DeleteByUser( string instanceName )
      {
         InstanceEventArgs args = new InstanceEventArgs( instanceName );
         if ( CheckInstanceDeletable != null )
            CheckInstanceDeletable( this, args );
         if ( args.Deletable && DeleteInstance != null )
            DeleteInstance( this, args );
      }
   }
}
