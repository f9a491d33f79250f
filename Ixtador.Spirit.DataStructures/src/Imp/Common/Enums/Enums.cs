namespace Ixtador.Imp.Common.Enums
{
  public enum PressureRange
  {
    Normal = 0,
    Wide = 1
  }

  /// <summary>
  /// Shares its name with the TestDirection class. Inside Ixtador.Spirit.DataStructures the class
  /// is found first.
  /// </summary>
  public enum TestDirection
  {
    Left = 0,
    Right = 1
  }

  public enum TestType
  {
    /// <summary>
    /// Values are explicit and 2 has no name, so renumbering changes what stored numbers mean.
    /// </summary>
    Undefined = -1,
    Tympanometry = 0,
    ReflexFixedIntensity = 1,
    ReflexGrowth = 3,
    ReflexDecay = 4,
    ReflexLatency = 5,
    EtfIntact = 6,
    EtfPerforated = 7,
    Etf3 = 8,
    SweptProbeTone = 9,
    MultiHz = 10,
    WideBandTympanometry = 11,
    WideBandAbsorbance = 12,
    WideBandReflex = 13,
    WideBandPredictors = 14,
    WideBandResearchMode = 15
  }
  
  public enum MessageType
  {
    Info,
    Error,
    Warning,
    None
  }

  public enum ProbeButtons
  {
    Left,
    Right,
    StartStop
  }
}
