/*
 * Round-trips an explorer's customization state through a scene file with ISave and ILoad. The
 * tests also check that an IO reports false when it can't write or read. Each
 * MaxFileSceneExplorerIO is disposed before its interface is closed, and the file is deleted at
 * the end.
 */
using System.IO;
using MaxCustomControls.SceneExplorerControls;
using SceneExplorerView;
using Xunit;

public unsafe class MaxFileSceneExplorerIOTests
{
   [Fact]
   public void AStateWrittenToASceneFileReadsBack()
   {
      string path = Path.GetTempFileName();
      SceneExplorerCustomizationState written = new SceneExplorerCustomizationState();
      written.InstanceName = "Scene Explorer 1";
      written["SortColumn"] = "name";
      ISave* save = ISave.Open( path );
      using ( MaxFileSceneExplorerIO io = new MaxFileSceneExplorerIO( save ) )
         Assert.True( io.WriteCustomizationState( written ) );
      ISave.Close( save );

      SceneExplorerCustomizationState read = new SceneExplorerCustomizationState();
      ILoad* load = ILoad.Open( path );
      using ( MaxFileSceneExplorerIO io = new MaxFileSceneExplorerIO( load ) )
         Assert.True( io.ReadCustomizationState( read ) );
      ILoad.Close( load );
      File.Delete( path );

      // The dictionaries are equal only if every name and value read back matches.
      Assert.Equal( written.SaveProperties(), read.SaveProperties() );
   }

   [Fact]
   public void NoInterfaceNoStateOrNoPropertiesReportsFalse()
   {
      string path = Path.GetTempFileName();
      ISave* save = ISave.Open( path );
      // A new state has no properties, so WriteCustomizationProperties returns false and the file
      // stays empty.
      using ( MaxFileSceneExplorerIO io = new MaxFileSceneExplorerIO( save ) )
         Assert.False( io.WriteCustomizationState( new SceneExplorerCustomizationState() ) );
      ISave.Close( save );

      SceneExplorerCustomizationState state = new SceneExplorerCustomizationState();
      state.InstanceName = "kept";
      ILoad* load = ILoad.Open( path );
      using ( MaxFileSceneExplorerIO io = new MaxFileSceneExplorerIO( load ) )
      {
         // An IO opened on a load interface is expected to refuse to write.
         Assert.False( io.WriteCustomizationState( state ) );
         Assert.False( io.ReadCustomizationState( null ) );
         // The empty file yields no properties, and the read is expected to report false and leave
         // "kept" in place.
         Assert.False( io.ReadCustomizationState( state ) );
      }
      ILoad.Close( load );
      File.Delete( path );

      Assert.Equal( "kept", state.InstanceName );
   }
}
