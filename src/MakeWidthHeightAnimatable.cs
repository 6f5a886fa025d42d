/*
 * Keeps a sprite in step with values changed from outside. When its width or height differs from
 * the last frame it recalculates its size, and its color is set to mAnimateColor whenever the two
 * differ.
 */
using UnityEngine;

public class MakeWidthHeightAnimatable : MonoBehaviour 
{
    public SpriteRoot sprite;
    float prevWidth;
    float prevHeight;
    public Color mAnimateColor;

    void Update()
    {
        if (sprite != null)
        {
            if (prevWidth != sprite.width || prevHeight != sprite.height)
            {
                sprite.CalcSize();
            }
            prevWidth = sprite.width;
            prevHeight = sprite.height;

            if (sprite.Color != mAnimateColor)
            {
                sprite.Color = mAnimateColor;
            }
        }
    }
}
