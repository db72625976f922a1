/*
 * Follows a tagged object. Start finds one tagged Zombie, or one tagged target when isfailed is
 * set, and each frame this object is placed 2 units off it on every axis and turned to face it.
 */
using UnityEngine;

public class LookAtEnemey : MonoBehaviour
{
    public GameObject zombie;
    public bool isfailed;
    // Start is called before the first frame update
    void Start()
    {
        if (isfailed == false)
        {
            // The search runs once at Start, so an object tagged later is not picked up.
            zombie = GameObject.FindGameObjectWithTag("Zombie");
        }
        else if (isfailed == true)
        {
            zombie = GameObject.FindGameObjectWithTag("target");
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (isfailed == false)
        {
            // Unity's null test also fails for a destroyed object, so following stops once it is
            // gone.
            if (zombie)
            {
                transform.position = new Vector3(zombie.transform.position.x + 2, zombie.transform.position.y + 2, zombie.transform.position.z + 2);
                transform.LookAt(zombie.transform);
            }
        }
        else if (isfailed == true)
        {
            if (zombie)
            {
                transform.position = new Vector3(zombie.transform.position.x + 2, zombie.transform.position.y + 2, zombie.transform.position.z + 2);
                transform.LookAt(zombie.transform);
            }
        }
    }
}
