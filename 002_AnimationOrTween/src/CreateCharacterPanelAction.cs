using UnityEngine;
using Schemas;
public class CreateCharacterPanelAction : MonoBehaviour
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
    /// Dispatch is by the clicked object's name, so renaming a button in the prefab breaks it.
    /// </summary>
    void OnClick()
    {
        switch (transform.name)
        {
            case "CloseButton":
                CreateCharacterPanel.instance.closePanel();
                break;

            case "CreateButton":
                CreateCharacterPanel.instance.createCharacter();
                break;
        }
    }
}
