/*
 * Exposes the latest awakened handler as Instance, letting pages play one shared button-click
 * sound.
 */
using UnityEngine;

public class MenuPageHandler : MonoBehaviour
{
    public static MenuPageHandler Instance;

    public AudioSource buttonClickSound;

    void Awake()
    {
        Instance = this;
    }

    public void ButtonSFX()
    {
        buttonClickSound.Play();
    }
}
