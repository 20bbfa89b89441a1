using UnityEngine;

// naming complete buttons instead of only in the library
public class autoText : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The label always shows the parent's name, so renaming the parent relabels it.
        GetComponent<TextMesh>().text = transform.parent.name;
    }
}
