/// <summary>
/// Kinds of score point: Blue is 0 and Special is 1.
/// </summary>
public enum ScoreColorPointType {
	Blue,
	Special
}
