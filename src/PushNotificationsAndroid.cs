using UnityEngine;

/// <summary>
/// NetMath.Awake adds this component only on the Android player. It has no members.
/// </summary>
public class PushNotificationsAndroid : MonoBehaviour {

}
