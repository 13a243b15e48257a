/*
 * On Awake, stores the newest instance statically and creates an Android Java plugin object.
 */
using UnityEngine;

[System.Serializable]
public class PlayAdController : MonoBehaviour
{
    static PlayAdController	s_Controller;
    static AndroidJavaObject	jo;
    static int	iTime;

    public virtual void Awake()
    {
        // Each Awake overwrites this, so the last-awakened instance wins.
        s_Controller = this;
        jo = new AndroidJavaObject("com.example.googleplayplugin.playads");
    }
}
