/*
 * Kept across scene loads, this component drains ClientControl's receive queue each frame and
 * closes the connection when destroyed. Pressing Escape opens MessagePanel with a quit
 * confirmation. A coroutine wakes every 30 seconds, stamps ping_time_marked and sets
 * needWaitHeartPackage to mark a heartbeat as pending.
 */
using UnityEngine;
using System.Collections;

public class Net : MonoBehaviour {
    public static int accountid = 0;
    public static string account;
    public static string playerName;
    public static string passToken;

    private static OnButtonClick kx;

    void Start()
    {
		DontDestroyOnLoad(this);
        StartCoroutine(pingConnect());
		gameObject.AddComponent("XftFpsDisplay");
    }
	
	void OnDestroy() {
		ClientControl.getInstance().close();
	}
	
	public static bool needWaitHeartPackage = false;
	
	void Update(){
		ClientControl.getInstance().processReceiveQueue();
        // GetKey is true on every frame the key is held, so the panel request repeats while Escape
        // stays down.
        if (Input.GetKey(KeyCode.Escape))
        {
            MessagePanel.title = "是否确定退出游戏?";
            MessagePanel.delegateConfirmButtonClick = delegate()
            {
                Application.Quit();
            };
            UIManager.getInstance().activePanelAsync("MessagePanel"); 
        }
	}

    IEnumerator pingConnect()
    {
        while (true)
        {
            // A new ping time is stamped only while connected and after needWaitHeartPackage has
            // been cleared again.
            if (ClientControl.getInstance().isConnect && !needWaitHeartPackage)
            {
                ClientControl.getInstance().ping_time_marked = TimeUtil.getNowTicket(true);
                needWaitHeartPackage = true;
            }
            yield return new WaitForSeconds(30);
        }
    }
}
