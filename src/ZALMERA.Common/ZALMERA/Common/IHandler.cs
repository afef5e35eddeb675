namespace ZALMERA.Common
{
  /// <summary>
  /// Represents a Handler in a Chain of Responsibility
  /// </summary>
  public interface IHandler
  {
    /// <summary>
    /// Returns a handler, so SetNext calls can be chained to build the sequence.
    /// </summary>
    IHandler SetNext(IHandler handler);
    /// <summary>
    /// Passes the request along the chain until one handler deals with it.
    /// </summary>
    T Handle<T>(object request);
  }
}
