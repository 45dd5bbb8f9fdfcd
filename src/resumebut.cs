/*
 * resgame finds an escmenu on this object or a parent and calls its resume.
 */
using UnityEngine;

public class resumebut : MonoBehaviour
{
    public escmenu emen;
    public void resgame()
    {
        emen = GetComponentInParent(typeof(escmenu)) as escmenu;
        emen.resume();
    }
}
