using UnityEngine;

public class teach_autoManu : MonoBehaviour
{
    Player_controller script;
    // Start is called before the first frame update
    void Start()
    {
        script = FindObjectOfType<Player_controller>();
    }

    // Update is called once per frame
    void Update()
    {
        
        if (script.auto)
        {
			// Color takes components from 0 to 1, so 255 just saturates them. If neither mode is
			// set, the display keeps its previous text.
			GetComponent<TextMesh>().color = new Color (0f, 255f, 0f, 255f);
            GetComponent<TextMesh>().text = "AUTOMATIC";
        }
		else if (script.manu)
		{
			GetComponent<TextMesh>().color = new Color (255f, 0f, 0f, 255f);
            GetComponent<TextMesh>().text = "MANUAL";
		}

    }
}
