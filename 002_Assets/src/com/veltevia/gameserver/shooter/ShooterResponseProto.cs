// The lite umbrella class of ShooterResponse.proto: the messages' static constructors touch its Descriptor.
namespace com.veltevia.gameserver.shooter.Proto {
  public static partial class ShooterResponse {
    internal static readonly object Descriptor;
  }
}
