/*
 * Handles clicks on the composition panel's controls by a substring match on the GameObject name.
 * The compose button composes, and the close button closes the panel.
 */
using UnityEngine;

public class CompositePanelAction : PanelBase
{
    void Start()
    {
    }
    // Update is called once per frame

    void Update()
    {
    }

    void OnClick()
    {
        Debug.Log("CompositePanelAction OnClick");
        string name = transform.name;
        if (name.Contains("CompositeBtn"))
        {
            CompositePanel.instance.clickForgeBtn();
        }
        else if (name.Contains("CloseButton"))
        {
            CompositePanel.closePanel();
        }
        else
        {
        }
    }


}
