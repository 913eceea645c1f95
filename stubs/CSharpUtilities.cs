// Stand-in for the host application's CSharpUtilities library: only what the module calls.
using System;

namespace CSharpUtilities
{
   /// <summary>Tells that a value changed from OldValue to NewValue.</summary>
   public class ValueChangedEventArgs<T> : EventArgs
   {
      public ValueChangedEventArgs( T oldValue, T newValue )
      {
         OldValue = oldValue;
         NewValue = newValue;
      }

      public T OldValue { get; private set; }
      public T NewValue { get; private set; }
   }

   /// <summary>Asks whether a value may change; a handler refuses by clearing AllowValueChange.</summary>
   public class ValueChangingEventArgs<T> : ValueChangedEventArgs<T>
   {
      public ValueChangingEventArgs( T oldValue, T newValue ) : base( oldValue, newValue )
      {
         AllowValueChange = true;
      }

      public bool AllowValueChange { get; set; }
   }
}
