using UnityEngine;

public class ring_Rotation : MonoBehaviour
{
    public GameObject focus;
    Vector3 projection;
    Vector3 direction;
    public Vector3 offset;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        Tracking();
    }
    void Tracking()
    {
        projection = focus.transform.position;
        // The target is flattened to this object's height, so it turns only about the vertical
        // axis. The offset is applied in local space after aligning local -x.
        projection.y = transform.position.y;
        direction = projection - transform.position;
        transform.rotation = Quaternion.FromToRotation(Vector3.left, direction);
        transform.Rotate(offset);
        
    }
}
