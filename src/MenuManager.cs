using UnityEngine;

public class MenuManager : MonoBehaviour
{
    public static MenuManager Instance;

    // PlayerPrefs key that holds the index of the latest unlocked vehicle.
    public const string LatestVehicleUnlocked = "LatestVehicleUnlocked";

    // Half the menu canvas' width and height; the pages place their widgets from these.
    public float OffsetX = 640;
    public float OffsetY = 360;

    void Awake()
    {
        Instance = this;
    }
}
