/// <summary>
/// Speed thresholds: minimums of 0.1 for jumping up and falling, 0.2 sideways, and 3 for death.
/// </summary>
[System.Serializable]
public class MinSpeed {
    public float jumpUp;
    public float fallDown;
    public float sideSpeed;
    public float deathSpeed;
    public MinSpeed() {
        jumpUp = 0.1f;
        fallDown = 0.1f;
        sideSpeed = 0.2f;
        deathSpeed = 3f;
    }
}
