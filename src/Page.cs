/// <summary>
/// Serializable menu page identifiers, with None as the zero default.
/// </summary>
[System.Serializable]
public enum Page {
	None = 0,
	Main = 1,
	Options = 2,
	Credits = 3,
	Help = 4,
}
