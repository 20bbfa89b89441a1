using UnityEngine;
using System.IO; // reading in text files 
using System.Globalization;

public class autoMode : MonoBehaviour
{

    public bool Start_aktiv;  // simulation startet
    public string Dateiname;  // Name der Datei inkl. Ordnerinformationen im Pfad
    public GameObject TCP;
    public static int Geschwindigkeit;
    public Material ohne_Highlight;
    public Material mit_Highlight;
    public static int Schritt = 0;
    public static float[] aktuelle_Koordinaten = new float[5];
    private double[,] Bewegung_float;
    private Vector3 Startposition;
    private Vector3 Startrotation;
    private int Laenge_Anim;
    public static float C_Rot;

    // Use this for initialization
    void Start()
    {
        //read in video 
        StreamReader reader = new StreamReader(Application.dataPath + "/StreamingAssets/" + Dateiname);
        string alles = reader.ReadToEnd();
        reader.Close();
        // Lines split on '\n' and fields on ';', with '.' as the decimal point. A line with more
        // than five fields makes parsing throw; a newline after the last row is dropped.
        string[] alleZeilen = alles.TrimEnd().Split('\n');
        Laenge_Anim = alleZeilen.Length;
        string[,] Bewegung_string = new string[alleZeilen.Length,5];
        Bewegung_float = new double[alleZeilen.Length, 5];
        for (int l = 0; l < alleZeilen.Length; l++)
        {
            string[] teileEinerZeile = alleZeilen[l].Split(';');
            for (int x = 0; x < teileEinerZeile.Length; x++)
            {
                Bewegung_string[l, x] = teileEinerZeile[x];
                Bewegung_float[l,x] = float.Parse(Bewegung_string[l, x], CultureInfo.InvariantCulture);
            }            
        }
        Startposition = new Vector3(0f, 1.65f, 0.18f);
        Startrotation = TCP.transform.eulerAngles;
        Geschwindigkeit = 10;
        print("fin start");

    }
    void Update()
    {
        // update tcp along video and run it along a given speed
        if (Start_aktiv == true)
        {
            Dat_abarbeiten(Schritt);
            // Advances 10 rows per frame, so a 1000-line file plays in 100 frames and speed
            // follows the frame rate.
            Schritt = Schritt + Geschwindigkeit;
            gameObject.GetComponent<MeshRenderer>().material = mit_Highlight;
            // Past the end the step returns to 0 and playback stops. Schritt is static and shared.
            if (Schritt >= Laenge_Anim || Schritt < 0)
            {
                Schritt = 0;
                Start_aktiv = false;
            }
        }
        else
        {
            gameObject.GetComponent<MeshRenderer>().material = ohne_Highlight;
        }
    }

    // convert the coordinates in video to coordinates in unity 
    // with the camera as 0,0
    void Dat_abarbeiten(int Zeitschritt)
    {
        if (Zeitschritt < Laenge_Anim)
        {
            // Columns 1 to 3 are divided by 1000 and added to the fixed start position.
            TCP.transform.position = new Vector3((float)Bewegung_float[Zeitschritt, 1] / 1000 + Startposition.x, (float)Bewegung_float[Zeitschritt, 2] / 1000 + Startposition.y, (float)Bewegung_float[Zeitschritt, 3] / 1000 + Startposition.z);
            // Rotation is reset each row so turns do not accumulate. Column 0 turns about world x,
            // and column 4 turns about world y, negated.
            TCP.transform.eulerAngles = Startrotation;
            // different rotation axis 
            TCP.transform.RotateAround(TCP.transform.position, Vector3.right, (float)Bewegung_float[Zeitschritt, 0]);
            TCP.transform.RotateAround(TCP.transform.position, Vector3.up, -(float)Bewegung_float[Zeitschritt, 4]);
            // The roll produced by the two turns is kept in C_Rot, then zeroed on the model.
            C_Rot = TCP.transform.localEulerAngles.z;
            TCP.transform.localEulerAngles = new Vector3(TCP.transform.localEulerAngles.x, TCP.transform.localEulerAngles.y, 0);
            for (int k = 0; k < 5; k++)
            {
                aktuelle_Koordinaten[k] = (float)Bewegung_float[Zeitschritt, k];
            }
        }
    }
}
