using System.Collections.Generic;

namespace SceneExplorerView
{
   public partial class MaxFileSceneExplorerIO
   {
      /// <summary>
      /// Writes each property as its name, then its value. False when this IO has no save
      /// interface or there are no properties to write.
      /// </summary>
      private unsafe bool WriteCustomizationProperties( Dictionary<string, string> properties )
      {
         if ( null == mISave || null == properties || 0 == properties.Count )
            return false;

         foreach ( KeyValuePair<string, string> property in properties )
         {
            mISave->WriteString( property.Key );
            mISave->WriteString( property.Value );
         }
         return true;
      }

      /// <summary>
      /// Reads back the properties that WriteCustomizationProperties wrote; null when this IO has
      /// no load interface.
      /// </summary>
      private unsafe Dictionary<string, string> ReadCustomizationProperties()
      {
         if ( null == mILoad )
            return null;

         Dictionary<string, string> properties = new Dictionary<string, string>();
         for ( string name = mILoad->ReadString(); null != name; name = mILoad->ReadString() )
            properties[name] = mILoad->ReadString();
         return properties;
      }
   }
}
