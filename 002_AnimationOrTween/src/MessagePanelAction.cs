using UnityEngine;


public class MessagePanelAction : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Routes by the GameObject name, so renaming the buttons breaks dispatch silently.
    /// </summary>
    void OnClick()
    {
        switch (transform.name)
        {
            case "YesButton":
                MessagePanel.instance.confirm();
                break;

            case "NoButton":
                MessagePanel.instance.cancel();
                break;
        }
    }
}
