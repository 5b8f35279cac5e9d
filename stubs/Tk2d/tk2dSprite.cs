// Stand-in for 2D Toolkit's tk2dSprite: a sprite whose colour the game sets (no art is drawn).
using UnityEngine;

public class tk2dSprite : Component
{
    public Color color = Color.white;
}
