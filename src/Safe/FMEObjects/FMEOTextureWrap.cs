namespace Safe.FMEObjects
{
	/**
	 * FMEOTextureWrap
	 *
	 * This interface enumerates the different wrapping modes that can be defined
	 * as part of an FMEOTexture object.
	 *
	 */	
	public enum FMEOTextureWrap
	{
		/// <summary>
		/// RepeatBoth is 0 and the others are single bits from 1 to 32. The two mixed clamp/repeat
		/// modes use separate bits, 2 and 4.
		/// </summary>
		FMEOTextureRepeatBoth = 0,
		FMEOTextureClampBoth = 1,
		FMEOTextureClampURepeatV = 2,
		FMEOTextureRepeatUClampV = 4,
		FMEOTextureMirror = 8, //Legacy - value to be overridden on Win64 platform.
		FMEOTextureBorderFill = 16, //Legacy - value to be overridden on Win64 platform.
		FMEOTextureNone = 32
	}
}
