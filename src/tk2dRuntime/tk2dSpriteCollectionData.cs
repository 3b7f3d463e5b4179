using UnityEngine;
using System;

/// <summary>
/// The flags of a tile
/// </summary>
[Flags]
public enum tk2dTileFlags {
  /// <summary>
  /// The flags sit at bits 24 to 26, above the low bits, so they can be ORed into a packed tile
  /// value alongside other data.
  /// </summary>
  None = 0,
  /// <summary>
  /// Flip the tile horizontally
  /// </summary>
  FlipX = 1 << 24,
  /// <summary>
  /// Flip the tile vertically
  /// </summary>
  FlipY = 2 << 24,
  /// <summary>
  /// Rotate the tile 90 degrees
  /// </summary>
  Rot90 = 4 << 24,
};

namespace tk2dRuntime
{
  /// <summary>
  /// Lets objects that depend on a sprite collection report that dependency and rebuild on request.
  /// </summary>
  public interface ISpriteCollectionForceBuild
  {
    bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);
    void ForceBuild();
  }
}
