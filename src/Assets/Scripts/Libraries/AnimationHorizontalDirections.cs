/// <summary>
/// Sets the horizontal direction: left to right only, right to left only, or Randomize.
/// </summary>
public enum AnimationHorizontalDirections
{
	LeftToRightOnly,
	RightToLeftOnly,
	Randomize
}
