using System;
using UnityEngine;
using LuaFramework;

/// <summary>
/// The view of the resource update: the facade hands it the update messages and it passes each
/// MessageDetails on to OnMessageEvents (the loading panel listens there).
/// </summary>
public class AppView
{
    public static event Action<MessageDetails> OnMessageEvents;

    public static void Register(AppFacade facade)
    {
        string[] messages = { "UpdateMessage", "UpdateExtract", "UpdateProgress", "UpdateEroor" };
        for (int i = 0; i < messages.Length; i++)
        {
            facade.RegisterMessage(messages[i], OnMessage);
        }
    }

    static void OnMessage(string name, object body)
    {
        MessageDetails msg = (MessageDetails)body;
        Debug.Log(string.Format("{0} [{1}] {2}", name, msg.msgType, msg.msg));
        if (OnMessageEvents != null)
        {
            OnMessageEvents(msg);
        }
    }
}

public class MessageDetails
{
    public string msg;
    public ResMsgType msgType;
    public float progress;
    /// <summary>
    /// The game (resource folder) the message is about, e.g. "Hall".
    /// </summary>
    public string name;

    public MessageDetails(string msg, ResMsgType msgType) : this(msg, msgType, 0f) { }

    public MessageDetails(string msg, ResMsgType msgType, float progress)
    {
        this.msg = msg;
        this.msgType = msgType;
        this.progress = progress;
    }
}

public enum ResMsgType
{
    Extract,
    Extracting,
    ExComplete,
    CheckUpdate,
    Updating,
    UpComplete,
    Error,
}
