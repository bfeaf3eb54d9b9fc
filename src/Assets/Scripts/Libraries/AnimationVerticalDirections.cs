/// <summary>
/// Sets the vertical direction: top to bottom only, bottom to top only, or Randomize.
/// </summary>
public enum AnimationVerticalDirections
{
	TopToBottomOnly,
	BottomToTopOnly,
	Randomize
}
