/*
 * Component exposing three Moon fields: a SpriteRenderer reference, an int and an ITestInterface
 * reference.
 */
using Moon;
using UnityEngine;

public class WelviNoCrossSceneTest : MonoBehaviour
{
    public MoonReference<SpriteRenderer> TestSprite;
    public MoonInt TestInt;
    public MoonReference<ITestInterface> TestInterfaceImplimentor;
}
