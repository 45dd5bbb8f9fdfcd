using UnityEngine;

public class rotationaaa : MonoBehaviour
{
    // Start is called before the first frame update
    public float interval;
    public bool clockwise;
    private float rotation;
    private float dir;
    void Start()
    {
        rotation = transform.rotation.eulerAngles.z;
        if (clockwise)
        {
            dir = -1;
        }
        else
        {
            dir = 1;
        }
    }

    // Update is called once per frame
    void Update()
    {
        transform.rotation = Quaternion.Euler(transform.rotation.x, transform.rotation.y, rotation);
        // Interval is seconds per full turn, e.g. 4 gives 90 degrees per second; clockwise is
        // negative z.
        rotation += 360f / interval*dir*Time.deltaTime;
    }
}
