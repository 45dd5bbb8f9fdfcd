/*
 * Moves a rigidbody at constant speed along the polyline through points, covering it once per
 * interval seconds and then starting over from the first point. Each segment's share of the cycle
 * equals its fraction of the total length.
 */
using UnityEngine;

public class mover : MonoBehaviour
{
    // Start is called before the first frame update
    private float z;
    private float[] share;
    private float delt;
    public float interval;
    public float offset;
    public Vector2[] points;
    private Rigidbody2D thisobj;
    void Start()
    {
        thisobj = gameObject.GetComponent(typeof(Rigidbody2D))as Rigidbody2D;
        // At least two points are needed, since these arrays hold one entry per segment.
        float[] dist = new float[points.Length - 1];
        share = new float[points.Length - 1];
        float totaldist = 0;
        z = transform.position.z;
        for (int i = 1; i < points.Length; i++) {
            dist[i - 1] = Mathf.Sqrt(Mathf.Pow(points[i].x - points[i - 1].x, 2) + Mathf.Pow(points[i].y - points[i - 1].y, 2));
            totaldist += dist[i - 1];
        }
        for (int i = 0; i < share.Length; i++)
        {
            share[i] = dist[i] / totaldist;
        }
        delt = offset;
    }
    // Update is called once per frame
    void Update()
    {
        if (delt >= interval)
        {
            delt = 0;
        }
        else
        {
            float fulltime = delt / interval;
            float curtime = 0;
            float segtime=0;
            int idx = 0;
            for (int i = 0; i < share.Length; i++)
            {
                // Example: segment lengths 3 and 1 give shares 0.75 and 0.25. At fulltime 0.8 the
                // second segment matches with segtime 0.05, so the position is 0.05/0.25 = 0.2 of
                // the way along it.
                if (curtime + share[i] > fulltime && fulltime >= curtime)
                {
                    segtime = fulltime - curtime;
                    idx = i;
                }
                curtime += share[i];
            }
            float xpos = points[idx].x + segtime * (points[idx + 1].x - points[idx].x) / share[idx];
            float ypos = points[idx].y + segtime * (points[idx + 1].y - points[idx].y) / share[idx];
            thisobj.MovePosition(new Vector3(xpos,ypos,z));
        }
        delt += Time.deltaTime;        
    }
}
