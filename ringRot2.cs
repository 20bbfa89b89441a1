using UnityEngine;

public class ringRot2 : MonoBehaviour
{
    public GameObject screw;
    public GameObject ring;
    GameObject head;
    Vector3 direction;
    Vector3 mainDir;


    // Start is called before the first frame update
    void Start()
    {
        head = GameObject.Find("spindle");
    }

    // Update is called once per frame
    void Update()
    {
        // With no ring assigned it faces along the spindle and rolls with the screw. Otherwise it
        // faces along the screw and rolls with the ring.
        if (!ring)
        {
            direction = screw.transform.forward;
            mainDir = head.transform.forward;
        }
        else
        {
            direction = ring.transform.right;
            mainDir = screw.transform.forward;
        }


        Quaternion rot = Quaternion.LookRotation(mainDir, direction);

        transform.rotation = rot;
    }
}
