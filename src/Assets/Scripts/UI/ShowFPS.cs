using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows frames per second on the Text of this GameObject by counting Update calls and, each time a
/// second passes, publishing the count and resetting it.
/// </summary>
public class ShowFPS : MonoBehaviour {

    // Use this for initialization
    void Start () {
        fpsText = this.GetComponent<Text>();

        nextCheck = Time.time + 1.0F;
    }

    private Text fpsText;

    int currentFPS;
    int fpscount;
    float nextCheck = 1.0F;

    // Update is called once per frame
    void Update () {

        // The text shows the previous second's count, and 0 during the first second.
        fpsText.text = "FPS: " + currentFPS.ToString();
        fpscount++;
        if (Time.time > nextCheck)
        {
            currentFPS = fpscount;
            fpscount = 0;
            nextCheck = nextCheck + 1.0F;
        }

    }
}
