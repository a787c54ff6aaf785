// Stand-in of Photon PUN classic (1.x API): one client in this process and a plain master server
// of rooms in memory. Callbacks come at the end of the next frame. Not Photon's code.
using System.Collections.Generic;
using UnityEngine;

public class PhotonPlayer
{
    public int ID { get; internal set; }
}

public class Room
{
    public string Name { get; internal set; }
    public int MaxPlayers { get; internal set; }
    public bool IsVisible { get; internal set; }
}

public class RoomOptions
{
    public bool IsVisible = true;
    public byte MaxPlayers;
}

public class TypedLobby
{
    public static readonly TypedLobby Default = new TypedLobby();
}

public class PhotonView : MonoBehaviour
{
    public int viewID;
    public int ownerId;

    /// <summary>A scene view (owner 0) or one of the local player's.</summary>
    public bool isMine { get { return ownerId == 0 || ownerId == PhotonNetwork.player.ID; } }
}

public static class PhotonNetwork
{
    /// <summary>The prefabs by name; the HOST fills it.</summary>
    public static readonly Dictionary<string, GameObject> PrefabCache = new Dictionary<string, GameObject>();
    static readonly Dictionary<string, Room> s_Rooms = new Dictionary<string, Room>();
    static int s_LastViewId;

    public static bool connected { get; private set; }
    public static Room room { get; private set; }

    /// <summary>The one client here is the room's first actor.</summary>
    public static PhotonPlayer player { get; } = new PhotonPlayer { ID = 1 };

    public static bool ConnectUsingSettings(string gameVersion)
    {
        Engine.Later(() =>
        {
            connected = true;
            Engine.Broadcast("OnConnectedToMaster");
        });
        return true;
    }

    public static bool JoinOrCreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
    {
        Room r;
        if (!s_Rooms.TryGetValue(roomName, out r))
            s_Rooms[roomName] = r = new Room { Name = roomName, MaxPlayers = roomOptions.MaxPlayers, IsVisible = roomOptions.IsVisible };
        room = r;
        Engine.Later(() => Engine.Broadcast("OnJoinedRoom"));
        return true;
    }

    public static void Disconnect()
    {
        Engine.Later(() =>
        {
            connected = false;
            room = null;
        });
    }

    /// <summary>A copy of PrefabCache[prefabName] owned by the local player, with a new view id.</summary>
    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group)
    {
        GameObject prefab;
        if (!PrefabCache.TryGetValue(prefabName, out prefab) || prefab.GetComponent<PhotonView>() == null)
        {
            Debug.LogError("Failed to Instantiate prefab: " + prefabName + ". It must be a prefab with a PhotonView.");
            return null;
        }
        GameObject go = Object.Instantiate(prefab, position, rotation);
        PhotonView view = go.GetComponent<PhotonView>();
        view.ownerId = player.ID;
        view.viewID = player.ID * 1000 + ++s_LastViewId;
        return go;
    }

    public static void Destroy(GameObject targetGo)
    {
        PhotonView view = targetGo.GetComponent<PhotonView>();
        if (view != null && view.isMine)
            Object.Destroy(targetGo);
        else
            Debug.LogError("Failed to network-remove " + targetGo.name + ": this client does not own it.");
    }

    internal static void Reset()
    {
        PrefabCache.Clear();
        s_Rooms.Clear();
        s_LastViewId = 0;
        connected = false;
        room = null;
    }
}

namespace ExitGames.Client.Photon
{
    public class Hashtable : Dictionary<object, object> { }
}
