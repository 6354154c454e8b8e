/*
 * Scrolls the renderer's main texture horizontally while StartAnimation is true, with the offset
 * growing as Time.time times AnimationSpeed. The direction is negated when ToLeft is set, and the
 * vertical offset is kept.
 */
using UnityEngine;

public class DirectionArrowPanelAnimation : MonoBehaviour
{
    public bool StartAnimation;
    public bool ToLeft;
    
    public float offset;

    public float AnimationSpeed = 1;

    void FixedUpdate()
    {
        if (StartAnimation)
        {
            offset = Time.time * AnimationSpeed;
            if (ToLeft)
                offset *= -1;

            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offset, GetComponent<Renderer>().material.mainTextureOffset.y);
            if (offset >= 10 || offset <= -10)
                offset = 0;
        }          
    }
}
