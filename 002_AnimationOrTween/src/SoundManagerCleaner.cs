using UnityEngine;

public class SoundManagerCleaner : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Calls clean every 30 seconds, starting 30 seconds after Start.
        InvokeRepeating("clean", 30, 30);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void clean()
    {
        SoundManager.getInstance().clean();
    }
}
