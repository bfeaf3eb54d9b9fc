/// <summary>
/// Selects whether an animation runs horizontally, vertically, or along both axes.
/// </summary>
public enum AnimationDirections
{
	Horizontal,
	Vertical,
	Both
}
