using UnityEngine;

[ExecuteInEditMode]
public class SceneAtom : MonoBehaviour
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
    /// Opens and closes a GL line batch without adding any vertices, so nothing is drawn.
    /// </summary>
    void OnRenderObject()
    {
        GL.Begin(GL.LINES);
        GL.Color(Color.blue);
        var pos = this.transform.position;
        GL.End();
    }
}

public class BossBornDead
{
    public int id;
    public long dead_time;
}
