/// <summary>
/// Serializable axis choice, stored as 0, 1 or 2 for X, Y, Z.
/// </summary>
[System.Serializable]
public enum ConstraintAxis {
	X = 0,
	Y = 1,
	Z = 2,
}
