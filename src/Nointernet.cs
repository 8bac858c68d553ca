/*
 * Hides its own game object when OK is called.
 */
using UnityEngine;
public class Nointernet : MonoBehaviour
{
    public void OK()
    {
        gameObject.SetActive(false);
    }
}
