/// <summary>
/// Flags sit in bits 24 to 26, so they can be combined.
/// </summary>
[System.FlagsAttribute]
public enum tk2dTileFlags
{	
	/// Nothing
	None	= 0,
	/// Flips the sprite on its X axis
	FlipX	= (1<<24),
	/// Flips the sprite on its Y axis
	FlipY	= (1<<25),
	/// Flips the sprite by diagonally reflecting about a line at 45-degrees.
	Rot90	= (1<<26)
}
