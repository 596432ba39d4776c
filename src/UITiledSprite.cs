/*
 * Keeps all sliced-sprite behaviour but reports its type as Tiled.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UITiledSprite : UISlicedSprite
{
	override public Type type { get { return Type.Tiled; } }
}
