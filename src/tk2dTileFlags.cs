/*
 * Combinable flags in bits 24, 25 and 26 for flipping and rotating a tile.
 */
using UnityEngine;

[System.Flags]
public enum tk2dTileFlags
{
	None = 0,
	FlipX = (1 << 24),
	FlipY = (1 << 25),
	Rot90 = (1 << 26)
}
