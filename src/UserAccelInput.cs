/// <summary>
/// Tilt input reading: left, right or none, numbered 0 to 2.
/// </summary>
public enum UserAccelInput {
	Left = 0,
	Right = 1,
	NoInput = 2,
}
