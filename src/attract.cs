/*
 * Pulls the player toward this object while the magnet's rotation script has attraction on, at
 * most once per 0.1 seconds of accumulated time.
 */
using UnityEngine;

public class attract : MonoBehaviour
{
    // Start is called before the first frame update
    private GameObject player;
    public float strength;
    private rotation playerscript;
    private bool attrdelta;
    private float delt;

    void Start()
    {
        player = GameObject.Find("magnet");
        delt = 0.0f;
        attrdelta = true;
        playerscript = player.GetComponent(typeof(rotation)) as rotation;
    }

    // Update is called once per frame
    void Update()
    {
        if (playerscript.attract && attrdelta)
        {
            // Aligned angles give a factor of 1, a 90 degree gap gives 0, and wider gaps go
            // negative, so the call pushes instead of pulls.
            float tempstr = Mathf.Cos((transform.rotation.eulerAngles.z - playerscript.rot) * Mathf.Deg2Rad);
            playerscript.attraction(transform.position, tempstr * strength);
            attrdelta = false;
            delt = 0.0f;
        }
        delt += Time.deltaTime;
        if (delt >= 0.1)
        {
            attrdelta = true;
        }



    }
}
