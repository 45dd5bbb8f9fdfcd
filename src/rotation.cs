/*
 * Tracks the left mouse button in attract, which attract components poll. Each frame it turns
 * playobj so its up axis points from this object toward the mouse, and stores that angle in rot.
 * Those components call attraction to apply force to playobj's rigidbody along the line to a
 * point.
 */
using UnityEngine;

public class rotation : MonoBehaviour
{
    // Start is called before the first frame update
    Vector3 mouseworldPosition;
    public Vector3 playerworldPosition;
    public float rot;
    private Transform player;
    public bool attract;
    private Rigidbody2D rigplay;
    public GameObject playobj;
    void Start()
    {
        player = playobj.GetComponent(typeof(Transform))as Transform;
        rigplay = playobj.GetComponent(typeof(Rigidbody2D))as Rigidbody2D;
    }
    /// <summary>
    /// The force runs along the unit vector toward attpoint and is scaled by 1/(d+1)^2. At distance
    /// 3 the factor is 1/16, and at distance 0 it stays 1 instead of dividing by zero.
    /// </summary>
    public void attraction(Vector3 attpoint, float force) {
        float xdiff = (attpoint.x - playerworldPosition.x);
        float ydiff = (attpoint.y - playerworldPosition.y);
        float dist = Mathf.Sqrt(xdiff * xdiff + ydiff * ydiff)+1;
        float falloff = 1/(dist*dist);
        float angle = Mathf.Atan2(xdiff, ydiff);
        float xdir = Mathf.Sin(angle) * force*falloff;
        float ydir = Mathf.Cos(angle) * force*falloff;
        Vector2 pull = new Vector2(xdir, ydir);
        rigplay.AddForce(pull);
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            attract = true;
        }
        if (Input.GetMouseButtonUp(0))
        {
            attract = false;
        }
        mouseworldPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        playerworldPosition = transform.position;
        float opp = playerworldPosition.x - mouseworldPosition.x;
        float adj = playerworldPosition.y - mouseworldPosition.y;
        rot = 180-Mathf.Rad2Deg*Mathf.Atan2(opp, adj);
        player.rotation = Quaternion.Euler(transform.rotation.x, transform.rotation.y, rot);
    }
}
