using System.Collections.Generic;
using System.Xml;

namespace Ixtador.Spirit.DataStructures
{
  /// <summary>
  /// Interface to build the presentation level and resopnses presented for normalization
  /// </summary>
  public interface IPositioning
  {
    IEnumerable<double> Positions { get; }
    int Precision { get; }
    int Intervals { get; }
    /// <summary>
    /// Writes into an element the caller supplies. Reading back is not part of this interface.
    /// </summary>
    void Save(XmlElement element);
  }
}
