// Stand-ins for the host application's scene-file save and load interfaces, over a real file:
// each string is written and read back in turn. A host opens one on a file and closes it.
using System.IO;
using System.Runtime.InteropServices;

public unsafe struct ISave
{
   private GCHandle mWriter;

   public static ISave* Open( string path )
   {
      ISave* save = (ISave*)Marshal.AllocHGlobal( sizeof( ISave ) );
      save->mWriter = GCHandle.Alloc( new BinaryWriter( File.Create( path ) ) );
      return save;
   }

   public static void Close( ISave* save )
   {
      ((BinaryWriter)save->mWriter.Target).Dispose();
      save->mWriter.Free();
      Marshal.FreeHGlobal( (System.IntPtr)save );
   }

   public void WriteString( string value )
   {
      ((BinaryWriter)mWriter.Target).Write( value );
   }
}

public unsafe struct ILoad
{
   private GCHandle mReader;

   public static ILoad* Open( string path )
   {
      ILoad* load = (ILoad*)Marshal.AllocHGlobal( sizeof( ILoad ) );
      load->mReader = GCHandle.Alloc( new BinaryReader( File.OpenRead( path ) ) );
      return load;
   }

   public static void Close( ILoad* load )
   {
      ((BinaryReader)load->mReader.Target).Dispose();
      load->mReader.Free();
      Marshal.FreeHGlobal( (System.IntPtr)load );
   }

   /// <summary>The next string of the file, or null at its end.</summary>
   public string ReadString()
   {
      BinaryReader reader = (BinaryReader)mReader.Target;
      return reader.BaseStream.Position < reader.BaseStream.Length ? reader.ReadString() : null;
   }
}
