// The lite umbrella class of ShooterRequest.proto: the messages' static constructors touch its Descriptor.
namespace com.veltevia.gameserver.shooter.Proto {
  public static partial class ShooterRequest {
    /// <summary>
    /// Only the access matters: the touch compares the value with null and discards the result.
    /// </summary>
    internal static readonly object Descriptor;
  }
}
