namespace Ixtador.Spirit.DataStructures
{
  /// <summary>
  /// The types of possible default screens the user can select
  /// </summary>
  public enum DefaultScreens
  {
    /// <summary>
    /// No explicit values, so Tympanometry is 0 and is the enum's default.
    /// </summary>
    Tympanometry,
    Screener
  }
}
