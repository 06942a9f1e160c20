namespace ContinuityAppSharedLib;

/// <summary>
/// A request from the PC side to the web page: the query id, the JS method name and its
/// parameters as a JSON text.
/// </summary>
public class JsPcControlMessage {
  public long Id { get; set; }
  public string Method { get; set; }
  public string Params { get; set; }
}
