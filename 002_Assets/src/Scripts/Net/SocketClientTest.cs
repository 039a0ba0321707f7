/*
 * Test MonoBehaviour that on Start connects a default-protocol client to the configured game
 * server host and port. It logs every state change, the sent bytes as UTF-8 text and the decoded
 * reply, then sends a hand-written HTTP GET request string. Connect blocks Start until it connects
 * or times out.
 */
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using Jalrinor.Net;
using Jalrinor.Net.Protocol;


public class SocketClientTest : MonoBehaviour {

    // Use this for initialization
    void Start() {
        ProtocolSocketClient client = new ProtocolSocketClient("key", GameServerSetting.HOST, GameServerSetting.PORT);
        client.onNetWorkStateChange += (Jalrinor.Net.SocketClient arg1, Jalrinor.Net.NetworkState arg2) => {
            Debug.Log("state:" + arg2);
        };


        client.postEncode += (arg1, arg2) => {
            Debug.Log("bytes:" + UTF8Encoding.UTF8.GetString(arg2));
        };

        client.postDecode += (arg1, arg2) => {
            Debug.Log("obj:" + arg2);
        };
        client.Connect();

        client.SendMessage("GET /register?id=application/vnd-fullphat.test&title=My%20Test%20App HTTP/1.1\r\nHost: " + GameServerSetting.HOST + ":" + GameServerSetting.PORT + "\r\nContent-Length: 0\r\n\r\n");
    }

}
