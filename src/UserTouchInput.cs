/// <summary>
/// Touch input reading: nitro, shoot or none, numbered 0 to 2.
/// </summary>
public enum UserTouchInput {
	Nitro = 0,
	Shoot = 1,
	NoInput = 2,
}
