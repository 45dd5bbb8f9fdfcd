/*
 * Cycles this object's attraction on and off with period interval. When on, it keeps the strength
 * read at start, a white sprite and the original z. When off, it zeroes strength, turns the sprite
 * black and sits 0.1 further back in z.
 */
using UnityEngine;

public class disabler : MonoBehaviour
{
    // Start is called before the first frame update
    private float delt;
    private attract att;
    public float interval;
    public float duty;
    public float offset;
    private float oldstr;
    private float oldz;
    private SpriteRenderer spr;
    void Start()
    {
        spr = gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer;
        att = gameObject.GetComponent(typeof(attract)) as attract;
        oldz = transform.position.z;
        delt = offset;
        oldstr = att.strength;
    }
    // Update is called once per frame
    void Update()
    {
        // With interval 2, duty 0.25 and offset 0, the object is on for the first 0.5 seconds of
        // every 2.
        if (delt<=interval*duty)
        {
            att.strength = oldstr;
            spr.color = new Color(1f, 1f, 1f, 1);
            transform.position = new Vector3(transform.position.x, transform.position.y, oldz);
        }
        else
        {
            att.strength = 0;
            spr.color = new Color(0f, 0f, 0f, 1);
            transform.position = new Vector3(transform.position.x, transform.position.y, oldz+0.1f);
        }
        delt += Time.deltaTime;
        if (delt>=interval)
        {
            delt = 0;
        }        
    }
}
