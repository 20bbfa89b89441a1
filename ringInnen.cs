using UnityEngine;

public class ringInnen : MonoBehaviour
{
    public GameObject screw;
    Vector3 mainDir;

    // Start is called before the first frame update
    void Start()
    {
        // The forward direction is captured once, so the ring keeps its original facing and only
        // rolls with the screw.
        mainDir = transform.forward;
    }

    // Update is called once per frame
    void Update()
    {

        Vector3 direction = screw.transform.forward;
        Quaternion rot = Quaternion.LookRotation(mainDir, direction);
        transform.rotation = rot;
    }
}
