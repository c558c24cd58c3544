// Stand-in for the InControl input asset: one device, whose stick the start sets from the player's input.
namespace InControl {
	public static class InputManager {
		public static readonly InputDevice ActiveDevice = new InputDevice();
	}
	public class InputDevice {
		public readonly InputDirection Direction = new InputDirection();
	}
	public class InputDirection {
		public float Y;
	}
}
