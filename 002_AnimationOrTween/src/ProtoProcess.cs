/*
 * Routes received payloads by protocol number to handlers registered in init. Numbers with no
 * handler are dropped without notice. A U10000 reply with code 0 makes the client send P10001; a
 * U10001 reply is only parsed.
 */
using System.Collections.Generic;
using UnityEngine;

public delegate void delegeMsgFunc(MsgPacket msg);

public class ProtoProcess {
    protected static ProtoProcess instance;
    private Dictionary<short, delegeMsgFunc> msgFuncMap = new Dictionary<short, delegeMsgFunc>();

    public ProtoProcess()
    {
        init();
    }

    public static ProtoProcess getInstance()
    {
        if (instance == null)
        {
            instance = new ProtoProcess();
        }
        return instance;
    }

    protected void init()
    {
		msgFuncMap[10000] = onU10000;
        msgFuncMap[10001] = onU10001;
    }
    
    public void process(short proto, List<byte> msg)
    {
        if (msgFuncMap.ContainsKey(proto))
        {
            // The MsgPacket reads the caller's list directly, starting at offset 0.
            MsgPacket msgPacket = new MsgPacket(msg);
            msgFuncMap[proto](msgPacket);
        }
    }
    
	//request login
    private void onU10000(MsgPacket msg)
    {
		U10000 reply = new U10000();
		reply.fill(msg);
		// Any nonzero code ends the login sequence here.
		if(reply.code == 0){
			P10001 login = new P10001();
			login.fill();
			ClientControl.getInstance().sendMessage(login);
		}

    }

	//login complete
    private void onU10001(MsgPacket msg)
    {
        U10001 reply = new U10001();
        reply.fill(msg);
    }
}
