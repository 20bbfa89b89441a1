using UnityEngine;

public class teach_pos : MonoBehaviour
{
    double posX;
    double posY;
    double posZ;
	Vector3 posSpindle;
    GameObject spindle;
    // Start is called before the first frame update
    void Start()
    {
        spindle = GameObject.Find("spindle");
        posSpindle = spindle.transform.localPosition;
        print("posSpindle" + posSpindle);
    }

    // Update is called once per frame
    void Update()
    {
        posSpindle = spindle.transform.localPosition;
		// Shows the spindle's local position to three decimals.
		GetComponent<TextMesh>().text = "X :" + posSpindle.x.ToString("f3") + "\nY :" + posSpindle.y.ToString("f3") + "\nZ :" + posSpindle.z.ToString("f3");
    }
}
