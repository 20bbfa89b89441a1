/*
 * Shows the Player_controller's speedHead as a row of block characters on this TextMesh, redrawing
 * only when the value changes. Speed 10 turns red and adds MAX; others show green.
 */
using UnityEngine;

public class teach_speed : MonoBehaviour
{   
    string speedBar = "";
    Player_controller script;
    int speed;
    string text;
    // Start is called before the first frame update
    void Start()
    {
        script = FindObjectOfType<Player_controller>();
    }

    // Update is called once per frame
    void Update()
    {
        speed = script.speedHead;
        // After each redraw the bar's length equals speed, so a mismatch means the speed changed.
        if (speedBar.Length != speed){
            speedBar = "";
            for(int i = 0; i < speed; i++){
                speedBar += "█";
            }

            text = "SPEED : " + speedBar;
            if (speed == 10) {
                GetComponent<TextMesh>().color = new Color(255f, 0f, 0f, 255f);
                text += "\nMAX";
            }
            else {
                GetComponent<TextMesh>().color = new Color(0f, 255f, 0f, 255f);
            }
            print(speed);
            GetComponent<TextMesh>().text = text;
            
        }
    }
}
