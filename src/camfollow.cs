using UnityEngine;

public class camfollow : MonoBehaviour
{
    // Start is called before the first frame update
    public Transform player;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Stays 10 units back on z with matching x and y, keeping the player in view.
        transform.position=new Vector3(player.position.x, player.position.y, player.position.z - 10);
    }
}
