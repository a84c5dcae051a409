/*
 * Debug IMGUI panel. While disconnected it shows a Connect button for a server on the local
 * machine at port 8000. Once connected it shows Disconnect and a Login button that sends a P10000
 * request.
 */
using UnityEngine;

public class NetTestMain : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnGUI(){
		if(!ClientControl.getInstance().isConnect){
			if(GUI.Button(new Rect(10,10,100,30),"Connect")){
				ClientControl.getInstance().initClient("127.0.0.1",8000);
			}
		}else{
			if(GUI.Button(new Rect(10,10,100,30),"Disconnect")){
				ClientControl.getInstance().close();
			}
			if(GUI.Button(new Rect(10,10 * 5,100,30),"Login")){	
				P10000 login = new P10000();
				login.account = "demo_user";
				login.versions = 100;
				ClientControl.getInstance().sendMessage(login);
			}
		}	
	}
}
