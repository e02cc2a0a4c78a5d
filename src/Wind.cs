/*
 * Each frame random-walks a turning rate, adds it to a yaw angle, clamps both, and writes the
 * angle to the object's local Y rotation; setParams supplies the bounds and the starting angle.
 */
using UnityEngine;

public class Wind : MonoBehaviour {
    private float directionChange;

    private float max;

    private float min;

    private void Start() { }

    private float direction = 113f;
    
    /// <summary>
    /// Sets the upper bound, the current angle and the lower bound, in that argument order.
    /// </summary>
    public void setParams(float mx, float dir, float mn) {
        max = mx;
        direction = dir;
        min = mn;
        Debug.Log("max " + max + " min " + min + " dir " + direction);
    }

    // Update is called once per frame
    void Update()
    {
        // Delsimo įmanoma vėjo sukimosi greičio pokyčio diapazoną
        directionChange += Random.value * 0.2f - 0.1f;

        // Koreguojame vėjo sukimosi greitį su paprastai posūkio greičiui naudojamu pokyčio greičiu
        direction += directionChange;

        // Apribojame maksimalų vėjo sukimosi greitį
        if (directionChange < -0.4f)
        {
            // The rate is clamped only after it has been added, so one frame can move the angle by
            // 0.5: a rate of 0.4 plus a draw near 0.1 gives 0.5, which is then cut back to 0.4.
            directionChange = -0.4f;
        }
        if (directionChange > 0.4f)
        {
            directionChange = 0.4f;
        }

        if (direction < min)
        {
            // Hitting a bound pins the angle there and points the rate back inside at 0.2, so the
            // walk bounces off the bound instead of sticking to it.
            directionChange = 0.2f;
            direction = min;
        }
        
        if (direction > max)
        {
            direction = max;
            directionChange = -0.2f;
        }

        // Sukame vėją suderindami skaičiavimus
        transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,
        direction, transform.localEulerAngles.z);
    }
}
