using UnityEngine;

/// <summary>
/// Moves its object along the waypoints in order at speed, which SliderController sets from the
/// throttle; it stops at the last one.
/// </summary>
public class WayPath : MonoBehaviour
{
    public float speed;
    public Transform[] waypoints;
    int Current_Point;

    void Update()
    {
        if (Current_Point >= waypoints.Length)
        {
            return;
        }
        transform.position = Vector3.MoveTowards(transform.position, waypoints[Current_Point].position, speed * Time.deltaTime);
        if (Vector3.Distance(transform.position, waypoints[Current_Point].position) == 0)
        {
            Current_Point++;
        }
    }
}
