// Replacement for 2D Toolkit's camera and tile map, which can't be had here: components with no
// behaviour that the scripts call.
using UnityEngine;

public class tk2dCamera : MonoBehaviour { }

public class tk2dTileMap : MonoBehaviour { }
