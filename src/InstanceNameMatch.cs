using System;
using System.Windows.Forms;
using MaxCustomControls;
using MaxCustomControls.SceneExplorerControls;

namespace SceneExplorerView
{
  /// <summary>
  /// This class is used to manage a name.
  /// </summary>
  internal class InstanceNameMatch
  {
    private string mName;
    private Predicate<SceneExplorerInstance> mThePredicate;

    /// <summary>
     /// Constructor for an Instance Name Match type.
    /// </summary>
    /// <param name="aName">
      /// This is the name to use for comparison checking.
    /// </param>
    public InstanceNameMatch(string aName)
    {
      mName = aName;
      // The predicate is bound to this object, so a later change to NameToCheck also changes what
      // it matches.
      mThePredicate = new Predicate<SceneExplorerInstance>(this.IsMatch);
    }

    /// <summary>
    /// This method is used to perform a predicate match for 
    /// an instance's name.
    /// </summary>
    /// <param name="aInstance">
    /// Instance whose name is checked against what was used in the constructor.
    /// </param>
    /// <returns>
    /// True if the two names are the same. False if they are not.
    /// </returns>
    public bool IsMatch(SceneExplorerInstance aInstance)
    {
      // A blank instance name matches only a blank search name, so null and whitespace names count
      // as equal to each other.
      if (string.IsNullOrWhiteSpace(aInstance.InstanceName))
        return string.IsNullOrWhiteSpace(mName);

      // This is an ordinal, case-sensitive comparison; a null search name never matches a
      // non-blank instance name.
      return aInstance.InstanceName.Equals(mName);
    }

    /// <summary>
    /// Property that gets or set the connected Name property to use in comparison checking.
    /// </summary>
    public string NameToCheck
    {
      get { return mName; }
      set { mName = value; }
    }

    /// <summary>
    /// Property to get or set the Predicate that handles checking a name.
    /// </summary>
    public Predicate<SceneExplorerInstance> ThePredicate
    {
      get { return mThePredicate; }
      set { mThePredicate = value; }
    }
  } // end of class InstanceNameMatch
} // end of namespace SceneExplorerView
